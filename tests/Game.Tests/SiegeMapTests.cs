using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>J121: a siege weapon deployed on the world map against a castle, as the player reaches it.</summary>
public class SiegeMapTests
{
    private const string Menu = "UIRoot/Pupop/MapOperateView/Frame/";
    private const string Siege = "UIRoot/Default/BattleSiegeView/";
    private const string Row = "UIRoot/Default/BattleQueueView/Top/Scroll View/BattleQueueItem/";

    /// <summary>
    /// J121: Deploy siege on a free tile three tiles from Iron Wolf's castle: BattleSiegeView has the weapon
    /// (1 held, 1 stone; known from the login) and 100 warriors, its rows showing no count held after the march screen was
    /// opened; the march (sped up from the queue) stands there under its name. After a new login, tapping the castle, Siege attack: the weapon attacks, without an exception each frame; tapping the
    /// weapon, Stop attack: it stands idle; Recall: it leaves the tile and comes home with the warriors.
    /// </summary>
    [Fact]
    public void ASiegeWeaponIsDeployedAttacksAStopsAndIsRecalled()
    {
        GameSession.LoggedIn();
        MarchQueueTests.FreeQueue();
        int warriors = DatabaseManager.ArmyDatabase.GetArmyNum(eArmyType.Warrior);
        WorldMapTests.EnterMap();
        try
        {
            // The march screen opened and left first: its rows go back to the pool the siege set-up takes them from.
            GameSession.TapTile(296, 397);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(Menu + "Btn_Attack");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BattleView")));
            GameSession.Click("UIRoot/Default/BattleView/Top/BackBtn");
            // Deploying needs the weapons held, which the login asks for (the lord's core tent), the siege square not opened.
            (int x, int y) = DeployTile(296, 397);
            GameSession.TapTile(x, y);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(Menu + "Btn_DeploySiege");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("BattleSiegeView")), Scene.Screen());
            // The troops' rows as fresh ones: no count held, no march screen's row name.
            Assert.DoesNotMatch("ArmyGrid/(Army|[^/]+/Have \"[^\"])", Scene.Screen());
            Assert.Equal("Siege weapon:1/1", GameSession.Label(Siege + "Top/TopSiege/Label"));
            Assert.Equal("1/1", GameSession.Label(Siege + "Top/SiegeScroll/ArmyGrid/BattleSiegeItem(Clone)/Lab_Num"));
            GameSession.Click(Siege + "Bottom/QuickSelectBtn");
            GameSession.Type(WarriorRow() + "Num", "100");
            // The troops a weapon takes: the march limit and a fifth more (strengthening 2501).
            Assert.Equal("Troops:100/1200", GameSession.Label(Siege + "Top/TopArmy/Label"));
            GameSession.Click(Siege + "Bottom/BattleBtn");
            if (UIManager.Instance.IsShowView("DialogView")) GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => Weapon() != null || March(BattleEvent.SiegeBattle_Go) != null));
            Assert.True(GameSession.Frames(() => DatabaseManager.ArmyDatabase.GetArmyNum(eArmyType.Warrior) == warriors - 100));
            Assert.True(GameSession.Frames(() => !UIManager.Instance.IsShowView("BattleSiegeView")));
            for (int i = 0; i < 8 && Weapon() == null; i++) SpeedUp(x, y);
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.GetMapData(x, y, false)?.type == eMapType.SiegeWeapon));
            // The weapon stands on its tile under its name plate.
            Assert.True(GameSession.Frames(() => Scene.Screen().Contains("/Label \"" + LanguageManager.Instance.GetLanguage("MyCommonSiege") + "\"")), Scene.Screen());

            // A new login tells the weapon in place again, the march queue not opened: the castle in reach, Siege attack.
            LordSteps.LogInAs(GameSession.Account);
            WorldMapTests.EnterMap();
            GameSession.TapTile(296, 397);
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
            GameSession.Click(Menu + "Btn_SiegeAttackCastle");
            if (UIManager.Instance.IsShowView("DialogView")) GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.GetMapData(x, y, false).mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_Attack));
            Assert.Equal(296, (int)Weapon()["attackTarge"]["x"]);
            // Attacking, it throws frame after frame without an exception.
            int exceptions = EngineLoop.Exceptions.Count;
            GameSession.Frames(() => false, 1);
            Assert.Equal(exceptions, EngineLoop.Exceptions.Count);

            // The weapon: Stop attack, then Recall.
            TapWeapon(x, y);
            GameSession.Click(Menu + "Btn_SiegeStopAttack");
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.GetMapData(x, y, false).mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_Idle));
            TapWeapon(x, y);
            Assert.True(Scene.Find(Menu + "Btn_SiegeSupplement") != null);
            GameSession.Click(Menu + "Btn_SiegeGoBack");
            GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
            Assert.True(GameSession.Frames(() => Weapon() == null && March(BattleEvent.SiegeBattle_Back) != null));
            Assert.True(GameSession.Frames(() => DatabaseManager.MapDatabase.GetMapData(x, y, false)?.type != eMapType.SiegeWeapon));
            Assert.True(GameSession.Frames(() => March(BattleEvent.SiegeBattle_Back) == null, 30));
            Assert.Equal(warriors, Held(201));
            Assert.True(GameSession.Frames(() => DatabaseManager.ArmyDatabase.GetArmyNum(eArmyType.Warrior) == warriors));
            Assert.Equal(1, Held(401));
            WayHome.Go();
            Assert.True(GameSession.AtHome(), Scene.Screen());
        }
        finally
        {
            // The waits for the march ran the client's clock minutes ahead of the server's; a new login sets it again.
            LordSteps.LogInAs(GameSession.Account);
        }
    }

    /// <summary>The free tile nearest the castle that has the target on its weapon's ring (BattleData.CaculateAttackGrid).</summary>
    private static (int, int) DeployTile(int tx, int ty)
    {
        BattleData probe = new BattleData();
        return Enumerable.Range(tx - 4, 9).SelectMany(x => Enumerable.Range(ty - 4, 9).Select(y => (x, y)))
            .Where(p => DatabaseManager.MapDatabase.GetMapData(p.x, p.y, false) == null && Reaches(probe, p.x, p.y, tx, ty))
            .OrderBy(p => MathUtil.GetMapDistance(300, 400, p.x, p.y)).First();
    }

    private static bool Reaches(BattleData probe, int x, int y, int tx, int ty)
    {
        probe.endX = x;
        probe.endY = y;
        probe.CaculateAttackGrid();
        return probe.siegeAttackGrid.Contains(new SMapPos(tx, ty, 0));
    }

    /// <summary>The warriors' row of the troops (rows come from a pool BattleView shares, so names vary).</summary>
    private static string WarriorRow()
    {
        string grid = Siege + "Top/ArmyScroll/ArmyGrid/";
        Transform rows = Scene.Find(grid.TrimEnd('/')).transform;
        Dictionary<string, int> seen = new Dictionary<string, int>();
        for (int i = 0; i < rows.childCount; i++)
        {
            GameObject row = rows.GetChild(i).gameObject;
            if (!row.activeSelf) continue;
            seen[row.name] = seen.GetValueOrDefault(row.name) + 1;
            if (row.transform.Find("Info").GetComponent<UILabel>().text.Contains("Warrior")) return grid + row.name + "#" + seen[row.name] + "/";
        }
        return grid;
    }

    private static void TapWeapon(int x, int y)
    {
        GameSession.TapTile(x, y);
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("MapOperateView")));
    }

    /// <summary>The march queue's Speed up on the weapon's march to x, y (each leaves a third of its way;
    /// another march, e.g. a gathering coming home, may stand first in the queue).</summary>
    private static void SpeedUp(int x, int y)
    {
        GameSession.Click("UIRoot/Default/MainUIView/BottomLeft/Lbl_Queue");
        Assert.True(GameSession.Frames(() => Scene.Find(Row + "Lab_time/Spr_AddSpeed") != null));
        GameSession.Click(MarchQueueTests.RowOf("X:" + x + " Y:" + y) + "Lab_time/Spr_AddSpeed");
        GameSession.Click("UIRoot/Pupop/BattleAccView/Center/AccBtn");
        GameSession.Frames(() => Weapon() != null, 1);
        WayHome.CloseScreens();
    }

    /// <summary>The soldiers of a type the server keeps for the account.</summary>
    private static int Held(int type)
    {
        return (int)GameSession.Server.State["soldiers"].AsArray().First(s => (int)s["soldier_id"] == type)["soldier_num"];
    }

    private static JsonNode Weapon()
    {
        return GameSession.Server.State["map_weapons"]?.AsArray().FirstOrDefault();
    }

    private static JsonNode March(BattleEvent ev)
    {
        return GameSession.Server.State["marches"]?.AsArray().FirstOrDefault(m => (int)m["eventType"] == (int)ev);
    }
}
