using LuaInterface;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void MainUIViewShowsWithItsButtons()
    {
        GameSession.LoggedIn();
        UIManager.Instance.ShowView("MainUIView");
        EngineLoop.Tick(0.02f);

        GameObject view = GameObject.Find("UIRoot/Default/MainUIView");
        Assert.NotNull(view.transform.Find("Bottom/Btn_Task").GetComponent<BoxCollider>());
        Assert.NotNull(view.transform.Find("Menu/Grid/Btn_VIPView").GetComponent<BoxCollider>());
    }

    [Fact]
    public void LuaReadsAWordDataKeyThroughItsWrap()
    {
        LuaState lua = LuaManager.instance.Lua;
        lua.DoString("nextLevelKey = WordData.NEXTLEVEL");

        Assert.Equal(WordData.NEXTLEVEL, lua["nextLevelKey"]);
    }
}
