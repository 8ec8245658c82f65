using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// Silver Hawks' lord and buildings on the map: reinforcing an ally (J092) — Hawk Lord, at 303,402, has an
/// embassy; the alliance warehouse (J097) at 297,402.
/// </summary>
public class ReinforceTests
{
    private const string Send = "UIRoot/Pupop/SendReinforcementView/Center/";
    private const string Embassy = "UIRoot/Default/EmbassyView/";
    private const string Info = "UIRoot/Secondary/ReinforceInfoView/";

    /// <summary>
    /// J092, J079: the alliance's home screen lists the allies reinforcing the city (Talon's 200 in Silver
    /// Hawks; none in Iron Wolves, whose lord he is not); a member of Silver Hawks taps Hawk Lord's castle: Embassy lists who stands in it, Reinforce shows that
    /// and its room; the soldiers set in BattleView march there as a reinforcement, and no second one is
    /// offered. Sped up from the march queue, it stands in the embassy, still once the arrival it had before the
    /// last speed-up has passed; called home from the queue, it leaves the embassy and turns home (ArmyHelp_Back).
    /// </summary>
    [Fact]
    public void SoldiersAreSentToReinforceAnAllyAndRecalled()
    {
        GameSession.LoggedIn();
        AllianceSteps.EnsureAlliance();
        GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
        GameSession.Click("UIRoot/Default/AllianceView/Center/BtnReinforce");
        Assert.True(GameSession.Frames(() => GameSession.Label(Info + "Top/Lab_Count") == "0/3,000"), Scene.Screen());
        Assert.Null(Scene.Find(Info + "Center/ScrollView/Grid/ReinforceItem(Clone)"));
        WayHome.Close("ReinforceInfoView", Info + "Top/Btn_Back");
        WayHome.Close("AllianceView", "UIRoot/Default/AllianceView/Top/TitleInfo/Btn_Back");
        AllianceSteps.JoinSilverHawks();
        try
        {
            GameSession.Click("UIRoot/Default/MainUIView/Bottom/Btn_League");
            GameSession.Click("UIRoot/Default/AllianceView/Center/BtnReinforce");
            Assert.True(GameSession.Frames(() => GameSession.Label(Info + "Top/Lab_Count") == "200/3,000"));
            Assert.Equal("(SHK)Talon", GameSession.Label(Info + "Center/ScrollView/Grid/ReinforceItem(Clone)/Lab_Name"));
            WayHome.Close("ReinforceInfoView", Info + "Top/Btn_Back");
            WayHome.Close("AllianceView", "UIRoot/Default/AllianceView/Top/TitleInfo/Btn_Back");
            WorldMapTests.EnterMap();
            GameSession.TapTile(303, 402);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_ArmyHelpDetails");
            Assert.True(GameSession.Frames(() => GameSession.Label(Embassy + "Top/Lab_Count") == "300/5,000"));
            Assert.Equal("(SHK)Talon", GameSession.Label(Embassy + "Center/ScrollView/Grid/EmbassyItem(Clone)/Lab_Name"));
            Assert.Equal("300", GameSession.Label(Embassy + "Center/ScrollView/Grid/EmbassyItem(Clone)/Lab_Num"));
            WayHome.Close("EmbassyView", Embassy + "Top/Btn_Back");
            GameSession.TapTile(303, 402);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_ArmyHelp");
            // Talon's 300 soldiers already stand in the embassy.
            Assert.True(GameSession.Frames(() => GameSession.Label(Send + "BackGround/ReinforcementProgress/Lbl_Progress") == "300/5000"));
            GameSession.Click(Send + "BackGround/Btn_Send");
            Assert.True(UIManager.Instance.IsShowView("BattleView"));
            GameSession.Type("UIRoot/Default/BattleView/Top/ArmyScroll/ArmyGrid/Army201/Num", "100");
            GameSession.Type("UIRoot/Default/BattleView/Top/ArmyScroll/ArmyGrid/Army203/Num", "0");
            GameSession.Click("UIRoot/Default/BattleView/Bottom/BattleBtn");

            Assert.True(GameSession.Frames(() => Marches("eventType", (int)BattleEvent.ArmyHelp_Go) != null));
            Assert.Equal(100, (int)Marches("eventType", (int)BattleEvent.ArmyHelp_Go)["army"][0]["armyNum"]);
            // On its way, the march is the player's reinforcement there: no second one is offered.
            Assert.True(GameSession.Frames(() => !DatabaseManager.BattleDatabase.IsArmyHelp(303, 402)));
            if (UIManager.Instance.IsShowView("SendReinforcementView")) WayHome.Close("SendReinforcementView", Send + "Btn_Back");
            GameSession.TapTile(303, 402);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            Assert.Null(Scene.Find("UIRoot/Pupop/MapOperateView/Frame/Btn_ArmyHelp"));

            // Sped up from the march queue, it arrives and stands in the embassy.
            GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
            long due = 0;
            for (int i = 0; i < 8 && Marches("eventType", (int)BattleEvent.ArmyHelp) == null; i++)
            {
                if (!UIManager.Instance.IsShowView("BattleAccView")) GameSession.Click(MarchQueueTests.RowOf("X:303 Y:402") + "Lab_time/Spr_AddSpeed");
                if (UIManager.Instance.IsShowView("BattleAccView"))
                {
                    // The arrival the march had before this speed-up (the server's clock).
                    JsonNode going = Marches("eventType", (int)BattleEvent.ArmyHelp_Go);
                    due = going == null ? due : (long)going["begin"] + (long)going["need"];
                    GameSession.Click("UIRoot/Pupop/BattleAccView/Center/AccBtn");
                }
                GameSession.Frames(() => Marches("eventType", (int)BattleEvent.ArmyHelp) != null, 3);
            }
            Assert.True(GameSession.Frames(() => Marches("eventType", (int)BattleEvent.ArmyHelp) != null, 20));
            // It still stands there when the arrival it had before the last speed-up has passed.
            Assert.False(GameSession.Frames(() => Marches("eventType", (int)BattleEvent.ArmyHelp) == null, due - System.DateTimeOffset.Now.ToUnixTimeSeconds() + 1.5));
            Assert.Equal(2, HawkLord()["assists"].AsArray().Count);
            if (UIManager.Instance.IsShowView("BattleAccView")) GameSession.Click("UIRoot/Pupop/BattleAccView/Center/Mask");

            // Called home from the queue (3103), it leaves the embassy and marches home.
            Assert.True(GameSession.Frames(() => DatabaseManager.BattleDatabase.GetQueues().Any(q => q.eventType == BattleEvent.ArmyHelp)));
            GameSession.Click(MarchQueueTests.RowOf("X:303 Y:402") + "Spr_Call");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => Marches("eventType", (int)BattleEvent.ArmyHelp_Back) != null), Scene.Screen());
            Assert.Single(HawkLord()["assists"].AsArray());
            Assert.True(GameSession.Frames(() => (GameSession.Label(MarchQueueTests.RowOf("X:303 Y:402") + "Lab_Name") ?? "").StartsWith("Return")), Scene.Screen());
            WayHome.Close("BattleQueueView", "UIRoot/Default/BattleQueueView/Top/Btn_Back");
            GameSession.TapTile(303, 402);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click("UIRoot/Pupop/MapOperateView/Frame/Btn_ArmyHelpDetails");
            Assert.True(GameSession.Frames(() => GameSession.Label(Embassy + "Top/Lab_Count") == "300/5,000"));
            WayHome.Close("EmbassyView", Embassy + "Top/Btn_Back");
            WayHome.Go();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            WayHome.Go();
            AllianceSteps.Leave();
        }
    }

    /// <summary>
    /// J097: Silver Hawks' warehouse at 297,402: its details name the alliance and the player's 5,000 gold
    /// kept there; storing 1,000 gold more shows the room left (all and today) and sends a march that
    /// takes the gold from the city; the store then counts it as stored today.
    /// </summary>
    [Fact]
    public void GoldIsStoredInTheAlliancesWarehouse()
    {
        const string menu = "UIRoot/Pupop/MapOperateView/Frame/";
        const string store = "UIRoot/Default/WarehouseOperateView/";
        GameSession.LoggedIn();
        AllianceSteps.JoinSilverHawks();
        WorldMapTests.EnterMap();
        try
        {
            long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
            GameSession.TapTile(297, 402);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(menu + "Btn_BuildDetails");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("AllianceWarehouseView")));
            Assert.Equal("Silver Hawks", GameSession.Label("UIRoot/Default/AllianceWarehouseView/Top/BuildDesGroup/Label_guildName"));
            Assert.Equal("1", GameSession.Label("UIRoot/Default/AllianceWarehouseView/Top/BuildDesGroup/Label_PeopleNum"));
            Assert.Equal("5,000", GameSession.Label("UIRoot/Default/AllianceWarehouseView/Top/BuildDesGroup/Label_AllStoreNum"));
            Assert.Equal("Alliance Warehouse", GameSession.Label("UIRoot/Default/AllianceWarehouseView/Top/Lab_Title"));
            WayHome.Close("AllianceWarehouseView", "UIRoot/Default/AllianceWarehouseView/Top/Btn_Back");
            GameSession.TapTile(297, 402);
            GameSession.Click(menu + "Btn_WarehouseStore");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("WarehouseOperateView")));
            Assert.Equal("5,000/200,000", GameSession.Label(store + "Top/ResState/Value_AllCount"));
            Assert.Equal("0/50,000", GameSession.Label(store + "Top/ResState/Value_TadayCount"));

            GameSession.Type(store + "Top/Info2/UIScrollView/UIGrid/WarehouseOperateItem(Clone)#1/Inp_Value", "1000");
            GameSession.Click(store + "Bottom/Btn");

            Assert.True(GameSession.Frames(() => Marches("eventType", (int)BattleEvent.AllianceWarehouse_Go) != null));
            Assert.Equal(1000, (int)Marches("eventType", (int)BattleEvent.AllianceWarehouse_Go)["carry"]["1"]);
            Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold - 1000));
            Assert.False(UIManager.Instance.IsShowView("WarehouseOperateView"));

            // Opened again, the store counts the 1,000 stored today (the march still on its way).
            GameSession.TapTile(297, 402);
            GameSession.Click(menu + "Btn_WarehouseStore");
            Assert.True(GameSession.Frames(() => GameSession.Label(store + "Top/ResState/Value_TadayCount") == "1,000/50,000"), Scene.Screen());
            WayHome.Close("WarehouseOperateView", "UIRoot/Secondary/ResourceTitleView/Top/Back_Button");
            WayHome.Go();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            WayHome.Go();
            AllianceSteps.Leave();
        }
    }

    /// <summary>
    /// J097: the day's interest on the 5,000 gold kept in the warehouse (2%) waits with the keeper in the
    /// city; taking it adds 100 gold, once.
    /// </summary>
    [Fact]
    public void WarehouseInterestIsTakenFromTheKeeperInTheCity()
    {
        const string view = "UIRoot/Pupop/WarehouseInterestView/Center/";
        GameSession.LoggedIn();
        long gold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        GameObject keeper = null;
        // The keeper's bubble comes up a few frames after the login.
        Assert.True(GameSession.Frames(() =>
        {
            foreach (BuildingViewPao pao in Object.FindObjectsOfType<BuildingViewPao>())
            {
                if (pao.gameObject.activeInHierarchy && pao.transform.Find("Background").GetComponent<UISprite>().spriteName == "shou-qu-") keeper = pao.transform.Find("Background").gameObject;
            }
            return keeper != null;
        }, 5), Scene.Screen());
        AllianceSteps.Tap(keeper);

        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("WarehouseInterestView")));
        Assert.Equal("100", GameSession.Label(view + "Infos/interest(Clone)/num"));
        GameSession.Click(view + "Btn_Draw");
        Assert.True(GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) == gold + 100));
        Assert.False(UIManager.Instance.IsShowView("WarehouseInterestView"));
        Assert.Equal("Interest collected.", GameSession.Label("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label"));
        Assert.False(DatabaseManager.BuildingDatabase.isWarehouseInterest);
        Assert.True(GameSession.Frames(() => Scene.Find("UIRoot/TipAndWraning/TipView/Center/Move/Sprite/Label") == null, 10));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    private static JsonNode HawkLord()
    {
        return GameSession.Server.State["lords"].AsArray().First(l => (string)l["nickname"] == "Hawk Lord");
    }

    private static JsonNode Marches(string key, int value)
    {
        foreach (JsonNode march in GameSession.Server.State["marches"]?.AsArray() ?? new JsonArray())
        {
            if ((int)march[key] == value) return march;
        }
        return null;
    }
}
