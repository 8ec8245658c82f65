// Stand-in for the phone's photo gallery (the Android picker the game calls through ExtendManager, not in
// the repository): the game's TakePhoto call gets a picture file as the photo the player picked, handed to
// the game as a texture in message 3004, as the platform's answer would be.
using System.IO;
using UnityEngine;

public static class Gallery
{
    /// <summary>The picture the player picks (Player option --photo FILE).</summary>
    public static string Photo = Path.Combine(Resources.RootPath, "..", "..", "stubs", "Player", "gallery.png");

    public static void Answer(string method, object[] args)
    {
        if (method != ExtendManager.ANDROID_FUNC_SELECTE_PHOTO || !File.Exists(Photo)) return;
        Texture2D photo = new Texture2D(2, 2);
        photo.LoadImage(File.ReadAllBytes(Photo));
        Message.instance.Send(3004, photo);
    }
}
