using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Jobs J047 to J050 and J058: the lord's equipment, forging at the smithy, its materials, dust and speed-ups.</summary>
public class EquipmentTests
{
    private const int Smithy = 9201;
    private const string Shop = "UIRoot/Default/EquipShopView/Top/";
    private const string Forge = "UIRoot/Default/EquipmentForgeView/";
    private const string Acc = "UIRoot/Pupop/ItemAccView/Center/";
    private const int Sword = 1100101;
    private const int Shard = 1200101;
    private const int Ingot = 1200102;

    /// <summary>
    /// J048 and J058: the smithy's Forge option lists the first quality of each equipment by slot,
    /// a piece on each of its six tabs (tab i: EquipmentType i); a recipe short of materials can't
    /// be forged (grey button); the Iron Sword is forged (its materials and dust spent), a 5-minute
    /// item takes 5 minutes off the forge (the popup stays open with the time left), diamonds (one a minute left, 5 for the 4:45 or so)
    /// finish it, and the server's 6027 hands the sword over; the lord's weapon slot lists it.
    /// </summary>
    [Fact]
    public void ForgingASwordWithASpeedUpAndDiamonds()
    {
        GameSession.LoggedIn();
        int shards = Materials(Shard);
        long dust = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.MagicDust);
        int items = BagAndShopTests.ServerCount(1010101);

        GameSession.SelectBuilding(Smithy);
        GameSession.ClickMenuOption("Forge");
        GameSession.Click(Shop + "Tabs/Tab" + (int)EquipmentType.weapon);
        string weapons = Scene.Screen();
        GameSession.Click(Shop + "Tabs/Tab4");
        string helmets = Scene.Screen();
        string[] others = new[] { 1, 2, 3, 5 }.Select(t =>
        {
            GameSession.Click(Shop + "Tabs/Tab" + t);
            return GameSession.Label(Shop + "ScrollView/Grid/EquipNewItem(Clone)/Lab_Name");
        }).ToArray();
        GameSession.Click(Shop + "Tabs/Tab" + (int)EquipmentType.weapon);
        GameSession.Click(Shop + "ScrollView/Grid/EquipNewItem(Clone)/Btn_Enter");
        string recipe = Scene.Screen();
        GameSession.Click(Forge + "Top/QualityQueue/QualityIcon2");
        bool steelGrey = Scene.Find(Forge + "Bottom/BtnForgeGrey") != null && Scene.Find(Forge + "Bottom/BtnForge") == null;
        GameSession.Click(Forge + "Top/QualityQueue/QualityIcon1");
        GameSession.Click(Forge + "Bottom/BtnForge");
        bool forging = GameSession.Frames(() => DatabaseManager.EquipmentDatabase.endTimer > DatabaseManager.SysTime);
        int end = (int)GameSession.Server.State["forge_info"]["time"];

        GameSession.SelectBuilding(Smithy);
        GameSession.ClickMenuOption("Speed Up");
        GameSession.Click(Acc + "Slider_bg/Slider_Bar/Btn_Cut");
        GameSession.Click(Acc + "Btn_Use");
        bool used = GameSession.Frames(() => DatabaseManager.ItemDatabase.GetItem(1010101).Number == items - 1);
        int endAfter = (int)GameSession.Server.State["forge_info"]["time"];
        // The popup stays open with the new time left (4:5x of the 10 minutes); its close button leaves it.
        Assert.True(GameSession.Frames(() => GameSession.Label(Acc + "Slider_buildTime/Lab_ShowReTime")?.StartsWith("00:04:") == true), Scene.Screen());
        GameSession.Click(Acc + "Btn_Back");
        Assert.True(GameSession.AtHome() && !UIManager.Instance.IsShowView("ItemAccView"), Scene.Screen());
        long diamonds = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        GameSession.SelectBuilding(Smithy);
        GameSession.ClickMenuOption("Speed Up");
        GameSession.Click(Acc + "Btn_UseDiamond");
        bool done = GameSession.Frames(() => DatabaseManager.EquipmentDatabase.GetAllNewEquipList().Any(e => e.cigid == Sword && e.status == 0));
        CitySteps.TipsFade();
        Assert.True(GameSession.AtHome(), Scene.Screen());
        GameSession.Click("UIRoot/Default/MainUIView/TopLeft/Btn_Attributes");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Center/Equips/Equip" + (int)EquipmentType.weapon);
        string slot = Scene.Screen();
        GameSession.Click("UIRoot/Default/EquipmentView/Top/Btn_Back");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Top/Btn_Back");

        Assert.Contains("Tabs/Tab" + (int)EquipmentType.weapon + "/Label \"Weapon\"", weapons);
        Assert.Contains("EquipNewItem(Clone)/Lab_Name \"Iron Sword\"", weapons);
        Assert.Contains("EquipNewItem(Clone)/Lab_Des \"Lord level 1[Weapon]\"", weapons);
        Assert.Contains("EquipNewItem(Clone)/Lab_Name \"Iron Helmet\"", helmets);
        Assert.DoesNotContain("\"Iron Sword\"", helmets);
        Assert.Equal(new[] { "Iron Breastplate", "Iron Boots", "Iron Gauntlets", "Iron Pauldrons" }, others);
        Assert.Contains("MaterialList/Material1/num \"[F7DEA2]" + shards + "[F7DEA2]/2\"", recipe);
        Assert.Contains("ItemNeedShowed/LabelValue \"[F7DEA2]" + dust + "[F7DEA2]/10\"", recipe);
        Assert.Contains("Bottom/LabTime \"00:10:00\"", recipe);
        Assert.True(steelGrey);
        Assert.True(forging);
        Assert.Equal(shards - 2, Materials(Shard));
        Assert.Equal(dust - 10, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.MagicDust));
        Assert.True(used);
        Assert.Equal(end - 300, endAfter);
        Assert.Equal(items - 1, BagAndShopTests.ServerCount(1010101));
        Assert.True(done);
        Assert.Equal(diamonds - 5, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        Assert.Equal(diamonds - 5, (long)GameSession.Server.State["resources"]["5"]);
        Assert.Equal(0, DatabaseManager.EquipmentDatabase.endTimer);
        JsonObject state = GameSession.Server.State;
        Assert.Null(state["forge_info"]);
        Assert.Contains(state["equipment"].AsArray(), e => (int)e["cigid"] == Sword && (int)e["status"] == 0);
        Assert.Contains("EquipmentView/Top/Title \"Weapon\"", slot);
        Assert.Contains("EquipmentItem/Bg/name \"Iron Sword\"", slot);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J048: a forge cancelled from its screen gives back its materials and dust, and leaves
    /// nothing in the forge, on the screen's database and on the server.
    /// </summary>
    [Fact]
    public void CancellingAForgeGivesItsCostBack()
    {
        GameSession.LoggedIn();
        int shards = Materials(Shard);
        int ingots = Materials(Ingot);
        long dust = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.MagicDust);

        GameSession.SelectBuilding(Smithy);
        GameSession.ClickMenuOption("Forge");
        GameSession.Click(Shop + "Tabs/Tab4");
        GameSession.Click(Shop + "ScrollView/Grid/EquipNewItem(Clone)/Btn_Enter");
        GameSession.Click(Forge + "Bottom/BtnForge");
        bool forging = GameSession.Frames(() => DatabaseManager.EquipmentDatabase.endTimer > DatabaseManager.SysTime);
        bool spent = Materials(Ingot) == ingots - 1 && Materials(Shard) == shards - 1;
        GameSession.SelectBuilding(Smithy);
        GameSession.ClickMenuOption("Forge");
        GameSession.Click(Shop + "ScrollView/Grid/EquipNewItem(Clone)/Btn_Enter");
        GameSession.Click(Forge + "Bottom/BtnCancle");
        GameSession.Click("UIRoot/TipAndWraning/DialogView/Center/Button0");
        bool cancelled = GameSession.Frames(() => DatabaseManager.EquipmentDatabase.endTimer == 0);
        string screen = Scene.Screen();
        GameSession.Click(Forge + "Top/Btn_Back");
        GameSession.Click(Shop + "Btn_Back");

        Assert.True(forging);
        Assert.True(spent);
        Assert.True(cancelled);
        Assert.Contains("EquipmentForgeView/Bottom/BtnForge/Label \"Forge\"", screen);
        Assert.Equal(shards, Materials(Shard));
        Assert.Equal(ingots, Materials(Ingot));
        Assert.Equal(dust, DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.MagicDust));
        Assert.DoesNotContain(DatabaseManager.EquipmentDatabase.GetAllNewEquipList(), e => e.status == 2);
        JsonObject state = GameSession.Server.State;
        Assert.Null(state["forge_info"]);
        Assert.DoesNotContain(state["equipment"].AsArray(), e => (int)e["status"] == 2);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J050: a material of the forge screen opens MaterialCombineView on its tier line; four iron
    /// shards combine into an ingot and an ingot splits back into four shards (on the screen, in
    /// the material list and on the server); the steel tier, held at none, offers neither; the
    /// fourth tier shows its purple frame without a fault.
    /// </summary>
    [Fact]
    public void MaterialsCombineAndSplitAlongTheirTiers()
    {
        const string Mat = "UIRoot/Pupop/MaterialCombineView/Center/";
        GameSession.LoggedIn();
        int shards = Materials(Shard);
        int ingots = Materials(Ingot);
        int exceptions = EngineLoop.Exceptions.Count;

        GameSession.SelectBuilding(Smithy);
        GameSession.ClickMenuOption("Forge");
        GameSession.Click(Shop + "ScrollView/Grid/EquipNewItem(Clone)/Btn_Enter");
        GameSession.Click(Forge + "Center/CenterObjPos/MaterialList/Material1");
        string opened = Scene.Screen();
        GameSession.Click(Mat + "Btn_Combine");
        bool combined = GameSession.Frames(() => Materials(Ingot) == ingots + 1);
        string afterCombine = Scene.Screen();
        GameSession.Click(Mat + "QualityQueue/QualityIcon2");
        string ingotTier = Scene.Screen();
        GameSession.Click(Mat + "Btn_Decompose");
        bool split = GameSession.Frames(() => Materials(Ingot) == ingots);
        GameSession.Click(Mat + "QualityQueue/QualityIcon3");
        string steelTier = Scene.Screen();
        GameSession.Click(Mat + "QualityQueue/QualityIcon4");
        string fourthTier = Scene.Screen();
        GameSession.Click(Mat + "Btn_Back");
        GameSession.Click(Forge + "Top/Btn_Back");
        GameSession.Click(Shop + "Btn_Back");

        Assert.Contains("MaterialCombineView/Center/LabSource \"Iron shard\"", opened);
        Assert.Contains("QualityIcon1/LabNum \"" + shards + "\"", opened);
        Assert.Contains("MaterialCombineView/Center/Btn_Combine [sprite] Btn_green", opened);
        Assert.Contains("MaterialCombineView/Center/Btn_Decompose [sprite] Btn_gray", opened);
        Assert.True(combined);
        Assert.Contains("QualityIcon1/LabNum \"" + (shards - 4) + "\"", afterCombine);
        Assert.Contains("QualityIcon2/LabNum \"" + (ingots + 1) + "\"", afterCombine);
        Assert.Contains("MaterialCombineView/Center/Btn_Decompose [sprite] Btn_green", ingotTier);
        Assert.True(split);
        Assert.Equal(shards, Materials(Shard));
        Assert.Equal(shards, BagAndShopTests.ServerCount(Shard));
        Assert.Equal(ingots, BagAndShopTests.ServerCount(Ingot));
        Assert.Contains("MaterialCombineView/Center/Btn_Combine [sprite] Btn_gray", steelTier);
        Assert.Contains("MaterialCombineView/Center/Btn_Decompose [sprite] Btn_gray", steelTier);
        Assert.Contains("QualityIcon4/qualityColor [sprite] good_bg_pur", fourthTier);
        Assert.Empty(EngineLoop.Exceptions.Skip(exceptions));
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J049: the Steel Sword needs more dust than the player holds, so its dust opens
    /// EquipmentDecomposeView: the old pieces not worn are listed; Decompose with none picked is
    /// refused; a picked Rusty Dagger shows its 15 dust and, taken apart, is gone and its dust is
    /// the player's (on the screen's database and on the server).
    /// </summary>
    [Fact]
    public void TakingApartADaggerGivesItsDust()
    {
        const string Dec = "UIRoot/Default/EquipmentDecomposeView/";
        GameSession.LoggedIn();
        Assert.True(GameSession.Frames(() => DatabaseManager.EquipmentDatabase.GetEquipListByType(0).Count > 0));
        int daggers = DatabaseManager.EquipmentDatabase.GetEquipListByType(0).Count(e => e.id == 10201101);
        long dust = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.MagicDust);

        GameSession.SelectBuilding(Smithy);
        GameSession.ClickMenuOption("Forge");
        GameSession.Click(Shop + "Tabs/Tab" + (int)EquipmentType.weapon);
        GameSession.Click(Shop + "ScrollView/Grid/EquipNewItem(Clone)/Btn_Enter");
        GameSession.Click(Forge + "Top/QualityQueue/QualityIcon2");
        GameSession.Click(Forge + "Bottom/PropBg/ItemNeedShowed");
        string list = Scene.Screen();
        GameSession.Click(Dec + "Bottom/Btn_Decompose");
        string refused = Scene.Screen();
        GameSession.Click(Dec + "Center/ScrollView/Grid/DecomposeEquipItem(Clone)");
        string picked = GameSession.Label(Dec + "Bottom/Lab_Dust");
        GameSession.Click(Dec + "Bottom/Btn_Decompose");
        bool done = GameSession.Frames(() => DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.MagicDust) == dust + 15);
        string after = GameSession.Label(Dec + "Bottom/Lab_Dust");
        CitySteps.TipsFade();
        GameSession.Click(Dec + "Top/Btn_Back");
        GameSession.Click(Forge + "Top/Btn_Back");
        GameSession.Click(Shop + "Btn_Back");

        Assert.Equal(daggers, list.Split('\n').Count(l => l.EndsWith("DecomposeEquipItem(Clone) [button]")));
        Assert.Contains("TipView/Center/Move/Sprite/Label \"Pick the pieces to take apart.\"", refused);
        Assert.Equal("Dust from the pieces picked: 15", picked);
        Assert.True(done);
        Assert.Equal("Dust from the pieces picked: 0", after);
        Assert.Equal(daggers - 1, DatabaseManager.EquipmentDatabase.GetEquipListByType(0).Count(e => e.id == 10201101));
        Assert.Equal(daggers - 1, GameSession.Server.State["old_equipment"].AsArray().Count(e => (int)e["id"] == 10201101));
        Assert.Equal(dust + 15, (long)GameSession.Server.State["resources"]["10"]);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J047: the lord's head slot opens EquipmentView with the helmets held; Equip puts the Iron
    /// Helmet on (worn on the server and in the database) and goes back to the lord's screen, whose
    /// head slot shows its icon; the helmet's row then offers Take off, which takes it off (the slot
    /// empty) again. The worn boots are in the feet slot, not among the weapons.
    /// </summary>
    [Fact]
    public void TheLordPutsOnAHelmetAndTakesItOff()
    {
        const string List = "UIRoot/Default/EquipmentView/Top/";
        const string Row = List + "ScrollView/EquipmentItem/Bg/";
        const int Helmet = 1400101;
        string icon = "UIRoot/Default/ThaneDetailView/Center/Equips/Equip" + (int)EquipmentType.head + "/Icon";
        GameSession.LoggedIn();
        Assert.True(GameSession.Frames(() => DatabaseManager.EquipmentDatabase.GetAllNewEquipList().Any(e => e.cigid == Helmet)));

        GameSession.Click("UIRoot/Default/MainUIView/TopLeft/Btn_Attributes");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Center/Equips/Equip" + (int)EquipmentType.head);
        string heads = Scene.Screen();
        GameSession.Click(Row + "BtnEquip");
        bool worn = GameSession.Frames(() => DatabaseManager.EquipmentDatabase.GetAllNewEquipList().Any(e => e.cigid == Helmet && e.status == 1));
        bool back = GameSession.Frames(() => UIManager.Instance.IsShowView("ThaneDetailView") && !UIManager.Instance.IsShowView("EquipmentView"));
        bool stored = GameSession.Server.State["equipment"].AsArray().Any(e => (int)e["cigid"] == Helmet && (int)e["status"] == 1);
        bool shown = Scene.Find(icon) != null;
        GameSession.Click("UIRoot/Default/ThaneDetailView/Center/Equips/Equip" + (int)EquipmentType.head);
        string wornRow = GameSession.Label(Row + "BtnEquip/Label");
        GameSession.Click(Row + "BtnEquip");
        bool off = GameSession.Frames(() => DatabaseManager.EquipmentDatabase.GetAllNewEquipList().Any(e => e.cigid == Helmet && e.status == 0));
        // The feet slot holds the worn boots (EquipmentConfig type 2), which the weapon slot does not.
        bool backAgain = GameSession.Frames(() => UIManager.Instance.IsShowView("ThaneDetailView") && !UIManager.Instance.IsShowView("EquipmentView"));
        bool gone = Scene.Find(icon) == null;
        GameSession.Click("UIRoot/Default/ThaneDetailView/Center/Equips/Equip" + (int)EquipmentType.foot);
        string feet = Scene.Screen();
        GameSession.Click(List + "Btn_Back");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Center/Equips/Equip" + (int)EquipmentType.weapon);
        string weapons = Scene.Screen();
        GameSession.Click(List + "Btn_Back");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Top/Btn_Back");

        Assert.Contains("EquipmentView/Top/Title \"Head\"", heads);
        Assert.Contains("EquipmentItem/Bg/name \"Iron Helmet\"", heads);
        Assert.Contains("EquipmentItem/Bg/BtnEquip/Label \"Equip\"", heads);
        Assert.True(worn);
        Assert.True(back);
        Assert.True(stored);
        Assert.True(shown);
        Assert.Equal("Take off", wornRow);
        Assert.True(off);
        Assert.True(backAgain);
        Assert.True(gone);
        Assert.Contains("EquipmentItem/Bg/name \"Worn Boots\"", feet);
        Assert.Contains("EquipmentItem/Bg/BtnEquip/Label \"Take off\"", feet);
        Assert.DoesNotContain("\"Worn Boots\"", weapons);
        Assert.Contains(GameSession.Server.State["equipment"].AsArray(), e => (int)e["cigid"] == Helmet && (int)e["status"] == 0);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J047, J052 and J051: the blacksmith's Storage button opens the storage box with a tile for
    /// each piece the lord holds, the worn boots first; the Iron Helmet's details show its Defence with
    /// the defence icon (parameterInfo "def"); the boots' details, opened after the helmet's, show
    /// their level and exp (Lv.1, 0/100) and their three sockets;
    /// the red socket lists the rubies held, and Set puts a Ruby Lv.1 into it (6003: one ruby less,
    /// the socket holds it on the server and on the details); the socket then shows the ruby with
    /// Take off, which gives it back. The helmet's red socket (no gem list) lists the rubies too; nothing
    /// throws. Each screen is left by its own Back / close. An Iron Breastplate
    /// in the forge shows in the box marked as forging; its tile opens the forge on it, forging, whose Back returns
    /// to the box; finished and worn, it is marked as worn, as the boots are.
    /// </summary>
    [Fact]
    public void AGemIsSetIntoTheBootsFromTheStorageBoxAndTakenOut()
    {
        const string Box = "UIRoot/Default/StorageBoxView/Top/";
        const string Detail = "UIRoot/Pupop/EquipmentDetailView/Center/";
        const string Gems = "UIRoot/Default/ChangeGemstoneView/Top/";
        const int Boots = 10301101, Ruby = 1034101;
        GameSession.LoggedIn();
        Assert.True(GameSession.Frames(() => DatabaseManager.EquipmentDatabase.GetEquipListByType(0).Count > 0));
        int pieces = GameSession.Server.State["old_equipment"].AsArray().Count + GameSession.Server.State["equipment"].AsArray().Count;
        int rubies = DatabaseManager.ItemDatabase.GetItem(Ruby).Number;
        int exceptions = EngineLoop.Exceptions.Count;

        GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_BlacksmithView");
        GameSession.Click("UIRoot/Default/BlacksmithView/Bottom/Grid/Btn_StorageBox");
        string box = Scene.Screen();
        GameSession.Click(Box + "ScrollView/EquipBarItem#1/Grid/EquipItem(Clone)#2");
        string helmet = Scene.Screen();
        GameSession.Click(Detail + "Panel/Mask");
        GameSession.Click(Box + "ScrollView/EquipBarItem#1/Grid/EquipItem(Clone)#1");
        string boots = GameSession.Label(Detail + "Panel/Bg/nameLabel");
        string bootsLevel = GameSession.Label(Detail + "Panel/Bg/lvLabel") + " " + GameSession.Label(Detail + "Panel/Bg/ProgressBar/Label");
        GameSession.Click(Detail + "Panel2/Container2/Spr_Attack");
        string offered = Scene.Screen();
        GameSession.ClickObject(GemRow("Ruby Lv.1"));
        bool set = GameSession.Frames(() => (int)Socket(Boots)["id"] == Ruby && UIManager.Instance.IsShowView("EquipmentDetailView"));
        int held = DatabaseManager.ItemDatabase.GetItem(Ruby).Number;
        string shown = Scene.Screen();
        GameSession.Click(Detail + "Panel2/Container2/Spr_Attack");
        string inSocket = GameSession.Label(Gems + "GemstoneItem/Lab_Name") + ": " + GameSession.Label(Gems + "GemstoneItem/Spr_Btn/Label");
        GameSession.Click(Gems + "GemstoneItem/Spr_Btn");
        bool taken = GameSession.Frames(() => (int)Socket(Boots)["id"] == 0 && UIManager.Instance.IsShowView("EquipmentDetailView"));
        string emptied = Scene.Screen();
        GameSession.Click(Detail + "Panel/Mask");
        // The helmet's red socket (the new piece holds no gem list) opens the gem list too.
        GameSession.Click(Box + "ScrollView/EquipBarItem/Grid/EquipItem(Clone)#2");
        string helmetAgain = GameSession.Label(Detail + "Panel/Bg/nameLabel");
        GameSession.Click(Detail + "Panel2/Container2/Spr_Attack");
        string helmetGems = Scene.Screen();
        GameSession.Click(Gems + "Btn_Back");
        GameSession.Click(Detail + "Panel/Mask");
        GameSession.Click(Box + "Btn_Back");
        GameSession.Click("UIRoot/Default/BlacksmithView/Top/Btn_Back");
        // The Iron Breastplate goes into the forge, is finished for diamonds and put on, then taken off.
        GameSession.SelectBuilding(Smithy);
        GameSession.ClickMenuOption("Forge");
        GameSession.Click(Shop + "Tabs/Tab" + (int)EquipmentType.chest);
        GameSession.Click(Shop + "ScrollView/Grid/EquipNewItem(Clone)/Btn_Enter");
        GameSession.Click(Forge + "Bottom/BtnForge");
        GameSession.Frames(() => DatabaseManager.EquipmentDatabase.GetAllNewEquipList().Any(e => e.status == 2));
        string forging = StorageBoxMarks();
        GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_BlacksmithView");
        GameSession.Click("UIRoot/Default/BlacksmithView/Bottom/Grid/Btn_StorageBox");
        GameSession.Click(Box + "ScrollView/EquipBarItem/Grid/EquipItem(Clone)#2");
        string tapped = Scene.Screen();
        GameSession.Click(Forge + "Top/Btn_Back");
        string backInBox = GameSession.Label(Box + "Lbl_Title");
        GameSession.Click(Box + "Btn_Back");
        GameSession.Click("UIRoot/Default/BlacksmithView/Top/Btn_Back");
        GameSession.SelectBuilding(Smithy);
        GameSession.ClickMenuOption("Speed Up");
        GameSession.Click(Acc + "Btn_UseDiamond");
        GameSession.Frames(() => DatabaseManager.EquipmentDatabase.GetAllNewEquipList().All(e => e.status != 2));
        CitySteps.TipsFade();
        ToggleChest();
        string worn = StorageBoxMarks();
        ToggleChest();

        Assert.Equal(pieces, box.Split('\n').Count(l => l.EndsWith("EquipItem(Clone) [button]")));
        Assert.Contains("EquipItem(Clone)/Spr_bg [sprite] good_bg_grn", box);
        Assert.Contains("Bg/nameLabel \"Iron Helmet\"", helmet);
        Assert.Contains("Container/skill1 [sprite] ico_shuxing_shengmingzhi", helmet);
        Assert.Equal("Worn Boots", boots);
        Assert.Equal("Lv.1 0/100", bootsLevel);
        Assert.Contains("GemstoneItem/Lab_Count \"Held: " + rubies + "\"", offered);
        Assert.True(set);
        Assert.Equal(rubies - 1, held);
        Assert.Contains("EquipmentDetailView/Center/Panel/Bg/Spr_red/Spr_redIcon", shown);
        Assert.Equal("Ruby Lv.1: Take off", inSocket);
        Assert.True(taken);
        Assert.DoesNotContain("Spr_red/Spr_redIcon", emptied);
        Assert.Equal(rubies, DatabaseManager.ItemDatabase.GetItem(Ruby).Number);
        Assert.Equal(rubies, BagAndShopTests.ServerCount(Ruby));
        Assert.Equal(0, (int)Socket(Boots)["type"]);
        Assert.Equal("Iron Helmet", helmetAgain);
        Assert.Contains("GemstoneItem/Lab_Count \"Held: " + rubies + "\"", helmetGems);
        Assert.Equal((pieces + 1) + " tiles, marks WF--", forging);
        Assert.Contains("EquipmentForgeView/Top/Title/Label \"Iron Breastplate\"", tapped);
        Assert.Contains("EquipmentForgeView/Bottom/BtnSpeed/Label \"Speed Up\"", tapped);
        Assert.Equal("Storage", backInBox);
        Assert.Equal((pieces + 1) + " tiles, marks WW--", worn);
        Assert.Equal(exceptions, EngineLoop.Exceptions.Count);
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// Menu, Blacksmith, Storage: the box's tiles, and the mark on each:
    /// W worn, F in the forge, - neither; then back home.
    /// </summary>
    private static string StorageBoxMarks()
    {
        const string Tile = "UIRoot/Default/StorageBoxView/Top/ScrollView/EquipBarItem/Grid/EquipItem(Clone)#";
        GameSession.Click("UIRoot/Default/MainUIView/Menu/Grid/Btn_BlacksmithView");
        GameSession.Click("UIRoot/Default/BlacksmithView/Bottom/Grid/Btn_StorageBox");
        string marks = Scene.Screen().Split('\n').Count(l => l.EndsWith("EquipItem(Clone) [button]")) + " tiles, marks ";
        for (int i = 1; Scene.Find(Tile + i) != null; i++)
        {
            marks += Scene.Find(Tile + i + "/Spr_IsEquip") != null ? "W" : Scene.Find(Tile + i + "/Spr_IsForging") != null ? "F" : "-";
        }
        GameSession.Click("UIRoot/Default/StorageBoxView/Top/Btn_Back");
        GameSession.Click("UIRoot/Default/BlacksmithView/Top/Btn_Back");
        return marks;
    }

    /// <summary>The lord's screen: the chest slot's piece is put on (or taken off, when worn).</summary>
    private static void ToggleChest()
    {
        GameSession.Click("UIRoot/Default/MainUIView/TopLeft/Btn_Attributes");
        GameSession.Click("UIRoot/Default/ThaneDetailView/Center/Equips/Equip" + (int)EquipmentType.chest);
        GameSession.Click("UIRoot/Default/EquipmentView/Top/ScrollView/EquipmentItem/Bg/BtnEquip");
        Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("ThaneDetailView") && !UIManager.Instance.IsShowView("EquipmentView")));
        GameSession.Click("UIRoot/Default/ThaneDetailView/Top/Btn_Back");
    }

    /// <summary>The socket 0 of an old piece on the server.</summary>
    private static JsonNode Socket(int piece)
    {
        return GameSession.Server.State["old_equipment"].AsArray().First(e => (int)e["id"] == piece)["gemstonelist"][0];
    }

    /// <summary>The row of ChangeGemstoneView's gem list with the given name.</summary>
    private static GameObject GemRow(string name)
    {
        foreach (GemstoneItem row in Object.FindObjectsOfType<GemstoneItem>())
        {
            if (row.gameObject.activeInHierarchy && row.transform.Find("Lab_Name").GetComponent<UILabel>().text == name)
            {
                return row.transform.Find("Spr_Btn").gameObject;
            }
        }
        throw new Xunit.Sdk.XunitException("no gem row " + name + " in\n" + Scene.Screen());
    }

    /// <summary>How many of a forge material the player holds (the 6020 answer after the login has come).</summary>
    private static int Materials(int id)
    {
        Assert.True(GameSession.Frames(() => DatabaseManager.EquipmentDatabase.mMaterial.Count > 0));
        return DatabaseManager.EquipmentDatabase.GetForgeMaterialData(id);
    }
}
