// Stand-in for the phone's photo gallery (the Android picker the game calls through ExtendManager, not in
// the repository): the game's TakePhoto call gets a picture file as the photo the player picked, handed to
// the game as a texture in message 3004, as the platform's answer would be. Also the phone's local
// notifications: a ShowNotification call prints its title and text, as the phone shows them.
using System.IO;
using UnityEngine;

public static class Gallery
{
    /// <summary>The picture the player picks (Player option --photo FILE).</summary>
    public static string Photo = Path.Combine(Resources.RootPath, "..", "..", "stubs", "Player", "gallery.png");

    public static void Answer(string method, object[] args)
    {
        // ShowNotification(app name, title, text, seconds from now, repeat, id).
        if (method == ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION && args.Length > 3)
        {
            System.Console.WriteLine("notification in " + args[3] + " s: " + args[1] + ": " + args[2]);
            return;
        }
        if (method != ExtendManager.ANDROID_FUNC_SELECTE_PHOTO || !File.Exists(Photo)) return;
        Texture2D photo = new Texture2D(2, 2);
        photo.LoadImage(File.ReadAllBytes(Photo));
        Message.instance.Send(3004, photo);
    }
}
