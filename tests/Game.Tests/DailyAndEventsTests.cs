using UnityEngine;
using Xunit;

/// <summary>
/// Daily tasks, bounty missions, the development assistant, the six-day and Sunday events, the task
/// finger and the common popups (J065-J067, J070, J071, J130, J131).
/// </summary>
public class DailyAndEventsTests
{
    private const string Help = "UIRoot/TipAndWraning/HelpView/Center/";

    /// <summary>
    /// J131: the help popup titles itself "Help" when given no title, puts a bullet before each
    /// paragraph of the text, and a tap on its mask closes it.
    /// </summary>
    [Fact]
    public void HelpPopupBulletsEachParagraphAndClosesOnTheMask()
    {
        GameSession.LoggedIn();
        // What the help button of the city-select market screen does.
        UIManager.HelpViewShow("Pick a city<br>Trade with it", string.Empty);
        string title = Label(Help + "TitleBg/Lbl_Title");
        string text = Label(Help + "Scroll View/Lbl_Msg");

        GameSession.Click(Help + "Mask");

        Assert.Equal("Help", title);
        Assert.Equal("■Pick a city\n\n■Trade with it", text);
        Assert.False(UIManager.Instance.IsShowView("HelpView"));
        Assert.True(UIManager.Instance.IsShowView("MainUIView"));
    }

    private static string Label(string path)
    {
        GameObject go = Scene.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }
}
