/*
 * Holds the client state that the rest of the code reads statically: one lazily built instance of
 * each database, the login flag, the chosen map version and two server clocks. Each database
 * property builds its object on the first read and returns that same object afterwards, so objects
 * are built in the order the code first uses them, not in field order. The clocks are anchored
 * once and then worked out on every read from Unity's real time, so no per-frame update is needed.
 * Clear ends the login and empties the databases that already exist, keeping the objects
 * themselves for the next login.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Static access to every database. Each is made on first use (their constructors read the
/// config tables, so not before loading has finished) and then kept for the whole run: Clear
/// empties them in place, so a reference kept elsewhere stays valid.
/// SysTime is the server time in seconds: set from the login answer, it then runs on with real
/// time. SysTimeMS is the same clock with fractions of a second. ServerTime is the server's date,
/// moved on a second at a time once StartUpdateServerTime has run.
/// </summary>
public class DatabaseManager
{
    /// <summary>
    /// True between a successful login answer and the next Clear; before it, Client sends only
    /// the login messages.
    /// </summary>
    public static bool IsLoginSuccess = false;

    /// <summary>
    /// The map in use: 1 the old 600 x 600 map (table MapConfig_old), 2 the new 300 x 300 map
    /// (table MapConfig). It reads 0 until the login has succeeded, so MapConfig cannot be read
    /// before then.
    /// </summary>
    public static int MapVersion
    {
        // The stored value is gated on the login flag. After MapVersion = 1 is set before login,
        // the getter still reports 0, and it reports 1 once IsLoginSuccess turns true. Clear turns
        // the flag false again, so after a logout the getter reads 0 even though the stored value
        // is kept.
        get { return IsLoginSuccess ? mapVersion : 0; }
        // Stores the value at any time, logged in or not; nothing here checks that it is 1 or 2.
        set { mapVersion = value; }
    }
    /// <summary>
    /// Starts as 2 and is never reset by Clear, so a later login that does not set MapVersion
    /// reports whatever the previous session stored.
    /// </summary>
    private static int mapVersion = 2;

    /// <summary>
    /// Server seconds as last assigned through SysTime. This is only the anchor, so readers must
    /// use SysTime or SysTimeMS to get the current value.
    /// </summary>
    private static int sysTime;
    /// <summary>
    /// Real time since startup at the moment sysTime was assigned. Both fields are written together
    /// only in the SysTime setter. Before any assignment both are zero, so until then SysTime reads
    /// as plain seconds since startup.
    /// </summary>
    private static float sysTimeSetAt;

    /// <summary>
    /// Built on realtimeSinceStartup, which Time.timeScale does not affect, so slowing or pausing
    /// the game does not slow this clock.
    /// </summary>
    public static int SysTime
    {
        // Adds the whole elapsed seconds to the anchor, and the cast truncates. After SysTime =
        // 1000 at real time 50.0, a read at 52.7 gives 1002, and a read at 50.9 still gives 1000.
        get { return sysTime + (int)(Time.realtimeSinceStartup - sysTimeSetAt); }
        set
        {
            // The anchor and its time stamp are taken in the same call, so the elapsed part
            // restarts from zero. A later assignment replaces the old anchor, and any difference
            // built up since then is discarded.
            sysTime = value;
            sysTimeSetAt = Time.realtimeSinceStartup;
        }
    }

    public static double SysTimeMS
    {
        // Same sum without truncation: in the example above, a read at 52.7 gives about 1002.7, to
        // float precision. There is no setter; this value moves only with real time and when
        // SysTime is assigned.
        get { return sysTime + (double)(Time.realtimeSinceStartup - sysTimeSetAt); }
    }

    /// <summary>
    /// A public field, so any code may assign it directly, and it holds default(DateTime) until
    /// first assigned. Unlike SysTime it does not follow real time by itself; it advances only
    /// through the timer started in StartUpdateServerTime.
    /// </summary>
    public static DateTime ServerTime;
    /// <summary>
    /// Id returned by TimerManager.Add for the timer that advances ServerTime; -1 means no timer
    /// has been started yet.
    /// </summary>
    private static int serverTimeTimer = -1;

    /// <summary>
    /// Starts moving ServerTime on by a second every second; a second call restarts the one clock.
    /// </summary>
    public static void StartUpdateServerTime()
    {
        // Removes the timer from any earlier call before adding the new one, so only the newest
        // timer adds seconds; on the first call the id is still -1.
        TimerManager.instance.Remove(serverTimeTimer);
        // Keeps the new id so the next call can remove this timer; the int passed to the callback
        // is not used.
        serverTimeTimer = TimerManager.instance.Add(delegate(int value)
        {
            // DateTime is immutable, so each tick reassigns the field with a value one second
            // later.
            ServerTime = ServerTime.AddSeconds(1);
        }, 1f, int.MaxValue);
    }

    private static PlayerDatabase playerDatabase;
    public static PlayerDatabase PlayerDatabase
    {
        get
        {
            // The first read constructs the database, and later reads return that same instance,
            // which Clear empties in place rather than replacing. Every database property below
            // repeats this pattern.
            if (playerDatabase == null)
            {
                playerDatabase = new PlayerDatabase();
            }
            return playerDatabase;
        }
    }

    private static BuildingDatabase buildingDatabase;
    public static BuildingDatabase BuildingDatabase
    {
        get
        {
            if (buildingDatabase == null)
            {
                buildingDatabase = new BuildingDatabase();
            }
            return buildingDatabase;
        }
    }

    private static ArmyDatabase armyDatabase;
    public static ArmyDatabase ArmyDatabase
    {
        get
        {
            if (armyDatabase == null)
            {
                armyDatabase = new ArmyDatabase();
            }
            return armyDatabase;
        }
    }

    private static EquipmentDatabase equipmentDatabase;
    public static EquipmentDatabase EquipmentDatabase
    {
        get
        {
            if (equipmentDatabase == null)
            {
                equipmentDatabase = new EquipmentDatabase();
            }
            return equipmentDatabase;
        }
    }

    private static ItemDatabase itemDatabase;
    public static ItemDatabase ItemDatabase
    {
        get
        {
            if (itemDatabase == null)
            {
                itemDatabase = new ItemDatabase();
            }
            return itemDatabase;
        }
    }

    private static TechnologyDatabase technologyDatabase;
    public static TechnologyDatabase TechnologyDatabase
    {
        get
        {
            if (technologyDatabase == null)
            {
                technologyDatabase = new TechnologyDatabase();
            }
            return technologyDatabase;
        }
    }

    private static MapDatabase mapDatabase;
    public static MapDatabase MapDatabase
    {
        get
        {
            if (mapDatabase == null)
            {
                mapDatabase = new MapDatabase();
            }
            return mapDatabase;
        }
    }

    private static WorldMapDatabase worldMapDatabase;
    public static WorldMapDatabase WorldMapDatabase
    {
        get
        {
            if (worldMapDatabase == null)
            {
                worldMapDatabase = new WorldMapDatabase();
            }
            return worldMapDatabase;
        }
    }

    private static InformationDatabase informationDatabase;
    public static InformationDatabase InformationDatabase
    {
        get
        {
            if (informationDatabase == null)
            {
                informationDatabase = new InformationDatabase();
            }
            return informationDatabase;
        }
    }

    private static SiegeDataBase siegeDataBase;
    public static SiegeDataBase SiegeDataBase
    {
        get
        {
            if (siegeDataBase == null)
            {
                siegeDataBase = new SiegeDataBase();
            }
            return siegeDataBase;
        }
    }

    private static ChatDatabase chatDatabase;
    public static ChatDatabase ChatDatabase
    {
        get
        {
            if (chatDatabase == null)
            {
                chatDatabase = new ChatDatabase();
            }
            return chatDatabase;
        }
    }

    private static SixdayDatabase sixdayDatabase;
    public static SixdayDatabase SixdayDatabase
    {
        get
        {
            if (sixdayDatabase == null)
            {
                sixdayDatabase = new SixdayDatabase();
            }
            return sixdayDatabase;
        }
    }

    private static AllianceDatabase allianceDatabase;
    public static AllianceDatabase AllianceDatabase
    {
        get
        {
            if (allianceDatabase == null)
            {
                allianceDatabase = new AllianceDatabase();
            }
            return allianceDatabase;
        }
    }

    private static TalentDatabase talentDatabase;
    public static TalentDatabase TalentDatabase
    {
        get
        {
            if (talentDatabase == null)
            {
                talentDatabase = new TalentDatabase();
            }
            return talentDatabase;
        }
    }

    private static WarInfoDatabase warInfoDatabase;
    public static WarInfoDatabase WarInfoDatabase
    {
        get
        {
            if (warInfoDatabase == null)
            {
                warInfoDatabase = new WarInfoDatabase();
            }
            return warInfoDatabase;
        }
    }

    private static TrackPointDatabase trackPointDatabase;
    public static TrackPointDatabase TrackPointDatabase
    {
        get
        {
            if (trackPointDatabase == null)
            {
                trackPointDatabase = new TrackPointDatabase();
            }
            return trackPointDatabase;
        }
    }

    private static BattleDatabase battleDatabase;
    public static BattleDatabase BattleDatabase
    {
        get
        {
            if (battleDatabase == null)
            {
                battleDatabase = new BattleDatabase();
            }
            return battleDatabase;
        }
    }

    private static DragonCliffDatabase dragonCliffDatabase;
    public static DragonCliffDatabase DragonCliffDatabase
    {
        get
        {
            if (dragonCliffDatabase == null)
            {
                dragonCliffDatabase = new DragonCliffDatabase();
            }
            return dragonCliffDatabase;
        }
    }

    private static MarketDatabase marketDatabase;
    public static MarketDatabase MarketDatabase
    {
        get
        {
            if (marketDatabase == null)
            {
                marketDatabase = new MarketDatabase();
            }
            return marketDatabase;
        }
    }

    private static AllianceBuildDatabase allianceBuildDatabase;
    public static AllianceBuildDatabase AllianceBuildDatabase
    {
        get
        {
            if (allianceBuildDatabase == null)
            {
                allianceBuildDatabase = new AllianceBuildDatabase();
            }
            return allianceBuildDatabase;
        }
    }

    private static MissionDatabase missionDatabase;
    public static MissionDatabase MissionDatabase
    {
        get
        {
            if (missionDatabase == null)
            {
                missionDatabase = new MissionDatabase();
            }
            return missionDatabase;
        }
    }

    private static ActivityDatabase activityDatabase;
    public static ActivityDatabase ActivityDatabase
    {
        get
        {
            if (activityDatabase == null)
            {
                activityDatabase = new ActivityDatabase();
            }
            return activityDatabase;
        }
    }

    private static RechargeDatabase rechargeDatabase;
    public static RechargeDatabase RechargeDatabase
    {
        get
        {
            if (rechargeDatabase == null)
            {
                rechargeDatabase = new RechargeDatabase();
            }
            return rechargeDatabase;
        }
    }

    private static FarmerDatabase farmerDatabase;
    public static FarmerDatabase FarmerDatabase
    {
        get
        {
            if (farmerDatabase == null)
            {
                farmerDatabase = new FarmerDatabase();
            }
            return farmerDatabase;
        }
    }

    private static MilitaryDatabase militaryDatabase;
    public static MilitaryDatabase MilitaryDatabase
    {
        get
        {
            if (militaryDatabase == null)
            {
                militaryDatabase = new MilitaryDatabase();
            }
            return militaryDatabase;
        }
    }

    private static AllianceTechnologyDatabase allianceTechnologyDatabase;
    public static AllianceTechnologyDatabase AllianceTechnologyDatabase
    {
        get
        {
            if (allianceTechnologyDatabase == null)
            {
                allianceTechnologyDatabase = new AllianceTechnologyDatabase();
            }
            return allianceTechnologyDatabase;
        }
    }

    private static BuildQueueDatabase buildQueueDatabase;
    public static BuildQueueDatabase BuildQueueDatabase
    {
        get
        {
            if (buildQueueDatabase == null)
            {
                buildQueueDatabase = new BuildQueueDatabase();
            }
            return buildQueueDatabase;
        }
    }

    private static TaskDataBase taskDataBase;
    public static TaskDataBase TaskDataBase
    {
        get
        {
            if (taskDataBase == null)
            {
                taskDataBase = new TaskDataBase();
            }
            return taskDataBase;
        }
    }

    private static VIPDatabase vIPDatabase;
    public static VIPDatabase VIPDatabase
    {
        get
        {
            if (vIPDatabase == null)
            {
                // The only database handed data by the manager. It receives the VIPConfig list
                // from ConfigManager.Instance at this first read, so the configs must be loaded
                // before VIPDatabase is first touched.
                vIPDatabase = new VIPDatabase(ConfigManager.Instance.GetConfigs<VIPConfig>());
            }
            return vIPDatabase;
        }
    }

    private static GuardDatabase guardDatabase;
    public static GuardDatabase GuardDatabase
    {
        get
        {
            if (guardDatabase == null)
            {
                guardDatabase = new GuardDatabase();
            }
            return guardDatabase;
        }
    }

    private static LanguageDatabase languageDatabase;
    public static LanguageDatabase LanguageDatabase
    {
        get
        {
            if (languageDatabase == null)
            {
                languageDatabase = new LanguageDatabase();
            }
            return languageDatabase;
        }
    }

    private static FriendDatabase friendDatabase;
    public static FriendDatabase FriendDatabase
    {
        get
        {
            if (friendDatabase == null)
            {
                friendDatabase = new FriendDatabase();
            }
            return friendDatabase;
        }
    }

    private static EmbassyDatabase embassyDatabase;
    public static EmbassyDatabase EmbassyDatabase
    {
        get
        {
            if (embassyDatabase == null)
            {
                embassyDatabase = new EmbassyDatabase();
            }
            return embassyDatabase;
        }
    }

    private static ShopItemDataBase shopItemDataBase;
    public static ShopItemDataBase ShopItemDataBase
    {
        get
        {
            if (shopItemDataBase == null)
            {
                shopItemDataBase = new ShopItemDataBase();
            }
            return shopItemDataBase;
        }
    }

    private static HospitalDatabase hospitalDatabase;
    public static HospitalDatabase HospitalDatabase
    {
        get
        {
            if (hospitalDatabase == null)
            {
                hospitalDatabase = new HospitalDatabase();
            }
            return hospitalDatabase;
        }
    }

    private static PVEDataBase pVEDataBase;
    public static PVEDataBase PVEDataBase
    {
        get
        {
            if (pVEDataBase == null)
            {
                pVEDataBase = new PVEDataBase();
            }
            return pVEDataBase;
        }
    }

    private static GiftDatabase giftDatabase;
    public static GiftDatabase GiftDatabase
    {
        get
        {
            if (giftDatabase == null)
            {
                giftDatabase = new GiftDatabase();
            }
            return giftDatabase;
        }
    }

    private static TextTipsDatabase textTipDataBase;
    public static TextTipsDatabase TextTipDataBase
    {
        get
        {
            if (textTipDataBase == null)
            {
                textTipDataBase = new TextTipsDatabase();
            }
            return textTipDataBase;
        }
    }

    private static MassDatabase massDatabase;
    public static MassDatabase MassDatabase
    {
        get
        {
            if (massDatabase == null)
            {
                massDatabase = new MassDatabase();
            }
            return massDatabase;
        }
    }

    /// <summary>
    /// Empties every database made so far that can be emptied, and ends the login.
    /// </summary>
    public static void Clear()
    {
        // Turned off first, so MapVersion reads 0 from here on, even while the databases below are
        // still being emptied. If any Clear call below throws, the login stays ended but the
        // databases after it keep their data.
        IsLoginSuccess = false;
        // Each check skips a database that was never read, so Clear never builds one just to empty
        // it and never runs a constructor that reads config tables. Databases with no line here
        // keep their contents across Clear: sixday, talent, mission, recharge, farmer, military,
        // VIP, guard, language, shop item, hospital, PVE and text tip.
        if (playerDatabase != null)
        {
            playerDatabase.Clear();
        }
        if (buildingDatabase != null)
        {
            buildingDatabase.Clear();
        }
        if (armyDatabase != null)
        {
            armyDatabase.Clear();
        }
        if (equipmentDatabase != null)
        {
            equipmentDatabase.Clear();
        }
        if (itemDatabase != null)
        {
            itemDatabase.Clear();
        }
        if (technologyDatabase != null)
        {
            technologyDatabase.Clear();
        }
        if (mapDatabase != null)
        {
            mapDatabase.Clear();
        }
        if (worldMapDatabase != null)
        {
            worldMapDatabase.Clear();
        }
        if (informationDatabase != null)
        {
            informationDatabase.Clear();
        }
        if (siegeDataBase != null)
        {
            siegeDataBase.Clear();
        }
        if (chatDatabase != null)
        {
            chatDatabase.Clear();
        }
        if (allianceDatabase != null)
        {
            allianceDatabase.Clear();
        }
        if (warInfoDatabase != null)
        {
            warInfoDatabase.Clear();
        }
        if (trackPointDatabase != null)
        {
            trackPointDatabase.Clear();
        }
        if (battleDatabase != null)
        {
            battleDatabase.Clear();
        }
        if (dragonCliffDatabase != null)
        {
            dragonCliffDatabase.Clear();
        }
        if (marketDatabase != null)
        {
            marketDatabase.Clear();
        }
        if (allianceBuildDatabase != null)
        {
            allianceBuildDatabase.Clear();
        }
        if (activityDatabase != null)
        {
            activityDatabase.Clear();
        }
        if (allianceTechnologyDatabase != null)
        {
            allianceTechnologyDatabase.Clear();
        }
        if (buildQueueDatabase != null)
        {
            buildQueueDatabase.Clear();
        }
        if (taskDataBase != null)
        {
            taskDataBase.Clear();
        }
        if (friendDatabase != null)
        {
            friendDatabase.Clear();
        }
        if (embassyDatabase != null)
        {
            embassyDatabase.Clear();
        }
        if (giftDatabase != null)
        {
            giftDatabase.Clear();
        }
        if (massDatabase != null)
        {
            // Last one emptied. SysTime, ServerTime and the timer from StartUpdateServerTime are
            // left untouched, so both clocks keep their anchors and ServerTime keeps advancing
            // after Clear.
            massDatabase.Clear();
        }
    }
}
