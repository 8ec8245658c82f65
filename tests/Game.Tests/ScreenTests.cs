/*
 * Checks two engine paths from the home city: dragging the bag's scroll view moves its rows, and a
 * Lua chunk reads a C# WordData constant through its wrap. The bag test closes the bag again so
 * that the session ends at home.
 */
using LuaInterface;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void DraggingTheBagScrollsItsRows()
    {
        GameSession.LoggedIn();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_Item");
        ScrollController bag = GameObject.Find("UIRoot/Default/BackageView/Top/UIScrollView").GetComponent<ScrollController>();
        // Dragging from y 200 to y 600 must lower rect.y from this starting value.
        float top = bag.rect.y;

        GameSession.Drag(300, 200, 300, 600, "UIRoot/Default/BackageView/Top/UIScrollView");

        Assert.True(bag.rect.y < top);
        GameSession.Click("UIRoot/Default/BackageView/Top/Btn_Back");
        Assert.False(UIManager.Instance.IsShowView("BackageView"));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    [Fact]
    public void LuaReadsAWordDataKeyThroughItsWrap()
    {
        LuaState lua = LuaManager.instance.Lua;
        lua.DoString("nextLevelKey = WordData.NEXTLEVEL");

        // The Lua global must hold the same value as the C# constant.
        Assert.Equal(WordData.NEXTLEVEL, lua["nextLevelKey"]);
    }
}
