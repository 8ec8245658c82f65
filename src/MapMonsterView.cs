/*
 * Shows a popup for the monster on one map tile, along with a countdown list of when the other
 * monster types next refresh. Enable takes the tile's X and Y. For a GreatDragon it hands off to
 * another view. Otherwise ShowInfo fills the labels, loads the 3D model and fills the pooled
 * reward grid, and ShowTime builds the sorted countdown rows. A one-second timer then updates
 * every row. Clear releases the model and reward items. Dormancy also unregisters the message and
 * timer, destroys the rows and collapses the list.
 */
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Pupop)]
public class MapMonsterView : View, IMessage {

    #region UI 声明

    #region 界面左 声明
    //Transform 游戏物体的位置坐标，角度，大小，层级
    //面板根节点Transform monsterUiPrefab 已经继承非兄弟节点View，所以此处不再声明
    private Transform monsterParent; //图片部分的Parent
    private UILabel mLabName; //名字
    private UILabel mLabDes; //描述
    private UILabel mLabTip; //提示文字
    private UILabel mLabPower; //推荐战力
    private UILabel mLabItemTitle; //物品展示的标题
    private UIScrollView mScroll; //滚动模板
    private UIPanel uiPanel;
    private UIGrid mGrid; //显示UIGridItem模板的容器
    private GameObject gainItem; //展示的物品的预制体
    private GameObject mBtnAttack; //攻打怪物的按钮
    private GameObject mBtnBuy; //购买次数按钮
    private UILabel mLabCost; //购买次数消耗
    private UISprite mSprBg; //背景
    #endregion

    #region 界面右 声明
    private GameObject obj;
    private GameObject panel;
    private UIGrid uiGrid;
    private UILabel refreshLab;
    private UISprite rotSprite;
    private GameObject monsterTimeItem; //怪兽时间列表的预制体
    #endregion

    #endregion

    #region 成员变量
    GameObject monsterModel;

    //怪物坐标
    int posX;
    int posY;
    //怪物名字
    string name;

    private Transform mPosTR; //怪物位置
    private UILabel mPosLable;
    /// <summary>
    /// Handle returned by TimerManager.Add in Enable and passed to TimerManager.Remove in Dormancy;
    /// -1 until the first Enable.
    /// </summary>
    private int tiemcode = -1;

    /// <summary>
    /// Collapse state of the countdown panel, read and flipped by RefreshCallback; Dormancy forces
    /// it back to collapsed.
    /// </summary>
    bool isClose;
    #endregion

    #region UI 调用

    /// <summary>
    /// Reward icons spawned from the pool for the current monster; Clear returns them to the pool,
    /// so it must run before ShowInfo fills the grid again.
    /// </summary>
    List<AccPropItem> gainItemList = new List<AccPropItem>();

    List<MonsterTimeItem> itemList;
    List<monsterdata> monsterList;
    MapMonsterData monsterData;
    #endregion

    public MapMonsterView() {

    }

    /// <summary>
    /// Caches every widget by its path under the prefab and wires the click handlers; it must run
    /// before Enable, because Enable and ShowInfo use these fields directly.
    /// </summary>
    protected override void Start() {
        #region UI 获取

        monsterParent = GetChild("Center/Bg1/monsterModel").transform;
        mLabName = GetChild("Center/Bg2/Lab_Name").GetComponent<UILabel>();
        mLabDes = GetChild("Center/Bg2/Lab_Des").GetComponent<UILabel>();
        mLabTip = GetChild("Center/Bg2/Lab_Tip").GetComponent<UILabel>();
        mLabPower = GetChild("Center/Bg2/Lab_Power").GetComponent<UILabel>();
        mLabItemTitle = GetChild("Center/Bg2/Lab_Gain").GetComponent<UILabel>();
        mScroll = GetChild("Center/Bg2/UIScrollView").GetComponent<UIScrollView>();
        uiPanel = GetChild("Center/Bg2/UIScrollView").GetComponent<UIPanel>();
        mGrid = mScroll.transform.Find("UIGrid").GetComponent<UIGrid>();
        gainItem = mScroll.transform.Find("GainItem").gameObject;
        // The GainItem child is only a template cloned by PoolManager into mGrid, so it is hidden
        // here.
        gainItem.SetActive(false);
        mBtnAttack = GetChild("Center/Btn_Attack");
        UIEventListener.Get(mBtnAttack).onClick = OnClickAttack;
        mBtnBuy = GetChild("Center/Btn_Buy");
        UIEventListener.Get(mBtnBuy).onClick = OnClickBuy;
        mLabCost = GetChild("Center/Btn_Buy/Lab_cost").GetComponent<UILabel>();
        mSprBg = GetChild("Center/Bg1").GetComponent<UISprite>();
        GameObject obj = GetChild("Center/Mask");
        UIEventListener.Get(obj).onClick = OnClickBack;

        UILabel txt = GetChild("Center/Btn_Attack/Lab_Attack").GetComponent<UILabel>();
        txt.text = LanguageManager.Instance.GetLanguage("Attack");

        mPosTR = GetChild("Center/Position").GetComponent<Transform>();
        mPosLable = GetChild("Center/Position/Label").GetComponent<UILabel>();
        GameObject tgo = GetChild("Center/Position/Btn_Pos");
        UIEventListener.Get(tgo).onClick = ThrowMonsterPos;

        //右侧时间列表
        refreshLab = GetChild("Center/Bg1/Panel/Btn_ON/Label").GetComponent<UILabel>();
        rotSprite = GetChild("Center/Bg1/Panel/Btn_ON/Sprite").GetComponent<UISprite>();
        uiGrid = GetChild("Center/Bg1/Panel/Sprite/Grid").GetComponent<UIGrid>();
        monsterTimeItem = GetChild("Center/MonsterTimeItem").gameObject;
        this.obj = GetChild("Center/Bg1/Panel/Btn_ON").gameObject;
        UIEventListener.Get(this.obj).onClick = RefreshCallback;
        panel = GetChild("Center/Bg1/Panel/Sprite").gameObject;
        itemList = new List<MonsterTimeItem>();
        monsterList = new List<monsterdata>();
        rotSprite.spriteName = "ico_xia";

        #endregion
    }

    /// <summary>
    /// Toggles the countdown panel: collapsed shows the "ico_xia" sprite and hides the panel, open
    /// shows "ico_shang" and the panel. The second check reads isClose before it is flipped, so
    /// only one branch runs per call.
    /// </summary>
    private void RefreshCallback(GameObject go) {
        if (isClose == true) {
            rotSprite.spriteName = "ico_xia";
            panel.SetActive(false);
        }
        if (isClose == false) {
            rotSprite.spriteName = "ico_shang";
            panel.SetActive(true);
        }
        isClose = !isClose;
    }

    /// <summary>
    /// 显示时间轴方法
    /// </summary>
    private void ShowTime() {
        // Rebuilds the rows from scratch. It covers monster types 1 to 5 and skips the type being
        // viewed, so four rows appear when that type is in the range.
        monsterList.Clear();
        for (int i = 1; i < 6; i++) {
            if (monsterData != null && i == (int)monsterData.type) {
                continue;
            }
            int restTime = DatabaseManager.MapDatabase.GetTimeByMonsterType(i);

            // The NpcRefreshTime parameter is taken off each database refresh time; the result is
            // the timestamp the row counts down to.
            int delta = System.Convert.ToInt32(LanguageManager.Instance.GetParameter("NpcRefreshTime"));
            restTime = restTime - delta;

            MonsterConfig config = DatabaseManager.MapDatabase.GetMonCfgBytype(i);
            monsterdata data = new monsterdata(config, restTime);
            monsterList.Add(data);
        }
        // Ascending by time, so the soonest refresh is listed first.
        monsterList.Sort(Time);
        for (int i = 0; i < monsterList.Count; i++) {
            GameObject go = PoolManager.Instance.GetGo(monsterTimeItem, uiGrid.transform);
            MonsterTimeItem obj = new MonsterTimeItem(go);
            obj.SetData(monsterList[i]);
            itemList.Add(obj);
        }
        refreshLab.text = LanguageManager.Instance.GetLanguage("RefreshOrder");
        uiGrid.repositionNow = true;
    }

    /// <summary>
    /// 排序方法
    /// </summary>
    /// <param name="data1"></param>
    /// <param name="data2"></param>
    /// <returns></returns>
    private int Time(monsterdata data1, monsterdata data2) {
        if (data1.time > data2.time) {
            return 1;
        }
        else if (data1.time < data2.time) {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// 回掉倒计时物体刷新时间的方法
    /// </summary>
    /// <param name="value"></param>
    void callBack(int value) {
        if (itemList == null) {
            return;
        }
        for (int i = 0; i < itemList.Count; i++) {
            itemList[i].RefreshTime();
        }
    }

    /// <summary>
    /// Shares the monster's position in chat: it builds "Name X:.. Y:.." from posX/posY, closes
    /// this popup, opens ChatView and sends the text with ChangeShowItem. Nothing happens if the
    /// tile has no monster.
    /// </summary>
    private void ThrowMonsterPos(GameObject obj) {
        MapDatabase MonsterPos = DatabaseManager.MapDatabase;
        MapData data = MonsterPos.GetMapData(posX, posY, false);
        if (data != null) {
            monsterData = data.mapMonster;
            if (monsterData != null) {
                string str = " X:" + posX + " Y:" + posY;
                string args = monsterData.Name + str;
                UIManager.Instance.HideView("MapMonsterView");
                UIManager.Instance.RemoveLinkContentByName("MapMonsterView");
                UIManager.Instance.ShowView("ChatView");
                Message.instance.Send((int)MessageID.ChangeShowItem, args);
            }
        }
    }

    /// <summary>
    /// Listens only while the view is enabled. After an attack completes it rebuilds the info
    /// panel; a RemoveMapViewTouch message closes the view.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data) {

        if (cmd == MessageID.MapAttackMonsterComplete) {
            RefreshView();
        }
        else if (cmd == (int)MessageID.RemoveMapViewTouch) {
            UIManager.Instance.HideView("MapMonsterView");
        }
    }

    #region Cache MapMonsterViewLogic

    /// <summary>
    /// data[0] and data[1] must be the tile's X and Y as boxed ints, or the casts throw.
    /// </summary>
    protected override void Enable(params object[] data) {

        posX = (int)data[0];
        posY = (int)data[1];

        // A GreatDragon tile opens its own view and returns early, so no messages, timer or rows
        // are set up on that path.
        if (IsGreatDragon()) {
            UIManager.Instance.ShowView("MapGreatDragonView", posX, posY);
            UIManager.Instance.HideView("MapMonsterView");
            UIManager.Instance.RemoveLinkContentByName("MapMonsterView");
            return;
        }

#region 播放怪物声音
        // ShowInfo fills the panel and returns the monster type, which picks the sound; an empty
        // tile returns None and plays clip 0.
        PlaySound(ShowInfo());
#endregion

        Message.instance.Add(MessageID.MapAttackMonsterComplete, this);
        Message.instance.Add((int)MessageID.RemoveMapViewTouch, this);
        // Resets the scroll view's position and clip offset so the reward list always opens at its
        // top.
        mScroll.transform.localPosition = new Vector3(0, -110, 0);
        uiPanel.clipOffset = new Vector2(0f, 0f);
        ShowTime();
        tiemcode = TimerManager.instance.Add(callBack, 1f, int.MaxValue, true);
    }

    /// <summary>
    /// Undoes Enable: it releases the model and rewards, unregisters both messages, stops the
    /// countdown timer and destroys the rows.
    /// </summary>
    protected override void Dormancy() {

        Clear();

        Message.instance.Remove(MessageID.MapAttackMonsterComplete, this);
        Message.instance.Remove((int)MessageID.RemoveMapViewTouch, this);
        TimerManager.instance.Remove(tiemcode);
        for (int i = 0; i < itemList.Count; i++) {
            itemList[i].Clear();
        }
        itemList.Clear();
        //改变伸缩
        isClose = true;
        RefreshCallback(null);
    }

    #endregion

    #region 监听回调

    /// <summary>
    /// Clear comes first so the old model and reward items are released before ShowInfo creates new
    /// ones.
    /// </summary>
    void RefreshView() {
        Clear();
        ShowInfo();
    }

    /// <summary>
    /// Also stores the tile's monster in monsterData as a side effect, which ShowTime later uses to
    /// skip that type.
    /// </summary>
    bool IsGreatDragon() {
        MapDatabase MonsterPos = DatabaseManager.MapDatabase;
        MapData data = MonsterPos.GetMapData(posX, posY, false);
        if (data != null) {
            monsterData = data.mapMonster;
            if (monsterData != null && monsterData.type == eMonsterType.GreatDragon) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Looks the tile up again and rebuilds the whole left panel. There are four cases:
    /// cross-server (normal rewards, no attack); attackable (normal rewards); first kill
    /// (first-kill rewards); locked (first-kill rewards plus a tip naming the monster and level to
    /// beat first, when GetLastConfig finds one).
    /// </summary>
    eMonsterType ShowInfo() {
        MapDatabase MonsterPos = DatabaseManager.MapDatabase;
        MapData data = MonsterPos.GetMapData(posX, posY, false);
        if (data != null) {
            monsterData = data.mapMonster;
            if (monsterData != null) {
                mLabName.text = monsterData.Name;
                name = monsterData.Name;
                mLabDes.text = monsterData.Des;

                SetMonsterModel(monsterData);

                List<List<int>> dropItems;
                string itemTitle = string.Empty;
                string tipMsg = string.Empty;
                int remainAtkCount = MonsterPos.remainAttackNum;
                bool isAttack = false;
                if (DatabaseManager.WorldMapDatabase.isCrossServer) {
                    tipMsg = string.Format(LanguageManager.Instance.GetLanguage("AttackMonsterTip"));
                    itemTitle = LanguageManager.Instance.GetLanguage("AttackReward");
                    dropItems = new List<List<int>>(monsterData.config.reward.Values);
                    isAttack = false;
                }
                else if (MonsterPos.IsCanAttack(monsterData.type, monsterData.config.id)) { //可以攻击
                    tipMsg = string.Format(LanguageManager.Instance.GetLanguage("RemainAttackCount"), remainAtkCount);
                    itemTitle = LanguageManager.Instance.GetLanguage("AttackReward");
                    dropItems = new List<List<int>>(monsterData.config.reward.Values);

                    isAttack = true;
                }
                else if (MonsterPos.IsFristMonster(monsterData.type, monsterData.config.id)) {//首杀
                    tipMsg = string.Format(LanguageManager.Instance.GetLanguage("RemainAttackCount"), remainAtkCount);
                    itemTitle = LanguageManager.Instance.GetLanguage("FirstAttackReward");
                    dropItems = new List<List<int>>(monsterData.config.firstKillReward.Values);
                    isAttack = true;
                }
                else {
                    //说明不能攻击
                    MonsterConfig lastConfig = MonsterPos.GetLastConfig(monsterData.config.id);
                    if (lastConfig != null) {
                        string monsterName = string.Format(LanguageManager.Instance.GetLanguage(lastConfig.name.ToString()), lastConfig.level);
                        tipMsg = string.Format(LanguageManager.Instance.GetLanguage("NeedAttackMonsterLevel"), monsterName);
                    }

                    itemTitle = LanguageManager.Instance.GetLanguage("FirstAttackReward");
                    dropItems = new List<List<int>>(monsterData.config.firstKillReward.Values);
                    isAttack = false;
                }

                MonsterConfig tConfig = MonsterPos.GetMonsterConfig(monsterData.config.id);
                // The recommended-power line is blank when the config's fightValue is zero or
                // negative.
                if (tConfig.fightValue > 0) {
                    mLabPower.text = string.Format(LanguageManager.Instance.GetLanguage("RecommendPower"), MathUtil.SetDiamondNum(tConfig.fightValue));
                }
                else {
                    mLabPower.text = "";
                }

                mLabItemTitle.text = itemTitle;

                mLabTip.text = tipMsg;
                // The tip is gold while attacks remain and red when none are left, whichever
                // branch produced it.
                if (remainAtkCount > 0) {
                    mLabTip.color = new Color(210 / 255f, 165 / 255f, 78 / 255f);
                }
                else {
                    mLabTip.color = new Color(230 / 255f, 24 / 255f, 54 / 255f);
                }
                for (int i = 0; i < dropItems.Count; i++) {
                    GameObject go = PoolManager.Instance.GetGo(gainItem, mGrid.transform);
                    AccPropItem t = new AccPropItem(go);
                    // Each reward entry is read as [0], [1], [2] and passed to SetItem in the
                    // order [1], [2], [0].
                    t.SetItem(dropItems[i][1], dropItems[i][2], dropItems[i][0]);
                    gainItemList.Add(t);
                }
                SetDropShowItem(monsterData);
                mGrid.Reposition();

                bool isHasAttckCount = false;
                if (remainAtkCount > 0) {
                    isHasAttckCount = true;
                }
                else {
                    isHasAttckCount = false;
                }
                mPosLable.text = "X:" + posX + " Y:" + posY;
                // The attack and buy buttons only show when attacking is allowed. Attack appears
                // if the remaining count is above 0 and Buy if it is 0, so at most one is visible,
                // and the background is taller (560 vs 470) to make room for them.
                mSprBg.height = isAttack ? 560 : 470;
                mBtnAttack.SetActive(isAttack && isHasAttckCount);
                mBtnBuy.SetActive(isAttack && !isHasAttckCount);
                mLabCost.text = MathUtil.SetDiamondNum(GetBuyAttackCost());
                if (!DatabaseManager.WorldMapDatabase.isCrossServer) {
                    mPosTR.gameObject.SetActive(true);
                }
                else {
                    mPosTR.gameObject.SetActive(false);
                }
                // The position row sits lower (-250) when the buttons are shown and higher (-145)
                // otherwise; on cross-server maps it is hidden.
                if (isAttack) {
                    mPosTR.localPosition = new Vector2(0, -250);
                }
                else {
                    mPosTR.localPosition = new Vector2(0, -145);
                }
                return monsterData.type;
            }
        }
        return eMonsterType.None;
    }

    /// <summary>
    /// 显示怪兽掉落和食物的地方
    /// </summary>
    /// <param name="monsterData"></param>
    private void SetDropShowItem(MapMonsterData monsterData) {
        int dropShowCount = monsterData.config.dropShow.Count;
        for (int i = 0; i < dropShowCount; i++) {
            GameObject go = PoolManager.Instance.GetGo(gainItem, mGrid.transform);
            AccPropItem t = new AccPropItem(go);
            t.SetItem(monsterData.config.dropShow[i], 1, 0);
            gainItemList.Add(t);
        }
        mGrid.Reposition();
    }

    /// <summary>
    /// Picks the model scale by type: 600 for Knight, 400 for Magician, 500 for the rest. It loads
    /// Prefabs/Monster/{prefabName}, parents it under monsterParent and puts the root and its
    /// direct children on layer 5, Unity's built-in UI layer; deeper descendants keep their own
    /// layers.
    /// </summary>
    private void SetMonsterModel(MapMonsterData monsterData) {
        int monsterbg = 500;
        if (monsterData.type == eMonsterType.Knight) {
            monsterbg = 600;
        }
        else if (monsterData.type == eMonsterType.Magician) {
            monsterbg = 400;
        }
        monsterParent.localScale = Vector3.one * monsterbg;
        string path = string.Format("Prefabs/Monster/{0}", monsterData.prefabName);
        monsterModel = Object.Instantiate(Resources.Load(path)) as GameObject;
        TransformUtil.Reset(monsterModel.transform, monsterParent);
        monsterModel.layer = 5;
        for (int i = 0; i < monsterModel.transform.childCount; i++) {
            monsterModel.transform.GetChild(i).gameObject.layer = 5;
        }
    }

    /// <summary>
    /// 播放怪物音效
    /// </summary>
    /// <param name="type"></param>
    private void PlaySound(eMonsterType type) {
        int AudioClip = 0;
        switch (type) {
            case eMonsterType.Warrior:
                AudioClip = (int)SoundIdType.LION;
                break;
            case eMonsterType.FaerieDragon:
                AudioClip = (int)SoundIdType.FAIRY_CROW;
                break;
            case eMonsterType.Knight:
                AudioClip = (int)SoundIdType.BULL;
                break;
            case eMonsterType.SiegeBeast:
                AudioClip = (int)SoundIdType.BEAR;
                break;
            case eMonsterType.Magician:
                AudioClip = (int)SoundIdType.OCTOPUS;
                break;
        }
        SoundManager.instance.Play(AudioClip, null);
    }
    #endregion

    #region 装配界面数据

    //获得购买攻击怪物的次数消费的魔石数
    int GetBuyAttackCost() {
        // The diamond cost depends on how many attacks have been bought today (buyAttackCount).
        return LanguageManager.Instance.GetBuyMonsterDailyNum(DatabaseManager.MapDatabase.buyAttackCount);
    }

    void OnClickAttack(GameObject go) {
        //需要知道要攻打的怪物的类型
        //要知道怪物在地图上的位置
        UIManager.Instance.ShowView("BattleView", posX, posY, name, BattleType.Battle);
    }

    void OnClickBuy(GameObject go) {
        //购买可挑战次数
        Client.Instance.ClientSender.SendBuyNpcAttack();
    }

    void OnClickBack(GameObject go) {
        UIManager.Instance.HideView("MapMonsterView");
    }

    #endregion

    /// <summary>
    /// Destroys the instantiated model and returns every reward item to the pool, leaving
    /// gainItemList empty; the countdown rows are handled separately in Dormancy.
    /// </summary>
    void Clear() {
        if (monsterModel != null) {
            Object.Destroy(monsterModel);
            monsterModel = null;
        }
        for (int i = 0; i < gainItemList.Count; i++) {
            PoolManager.Instance.PoolGo(gainItemList[i].gameObject);
        }
        gainItemList.Clear();
    }
}

/// <summary>
/// Pairs a monster config with the timestamp its next refresh is counted down to; sorted by time in
/// ShowTime.
/// </summary>
public class monsterdata {
    public MonsterConfig cfg;  //怪物配置
    public int time;        //刷新时间

    public monsterdata(MonsterConfig config, int time) {
        this.cfg = config;
        this.time = time;
    }
}

/// <summary>
/// Wraps one pooled countdown row and finds its icon and time label by child name.
/// </summary>
public class MonsterTimeItem {
    private UISprite mSprIcon;
    private UILabel timeLabel;
    public GameObject gameObject {
        get;
        private set;
    }

    public Transform transform {
        get;
        private set;
    }

    private int type;
    private int time;

    public MonsterTimeItem(GameObject gameObject) {
        this.gameObject = gameObject;
        this.transform = gameObject.transform;
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        timeLabel = transform.Find("Lab_time").GetComponent<UILabel>();
    }

    //设置数据
    public void SetData(monsterdata data) {
        this.type = data.cfg.type;
        this.time = data.time;

        //获取时间轴的图片
        ArtsConfig config = (ArtsConfig)ConfigManager.Instance.GetConfig<ArtsConfig>(data.cfg.icon2);
        if (config != null) {
            mSprIcon.spriteName = config.pathWithName;
        }
    }

    /// <summary>
    /// 刷新时间
    /// </summary>
    public void RefreshTime() {
        // Shows the seconds left until the stored time, measured against DatabaseManager.SysTime,
        // and is called every second.
        timeLabel.text = TimerUtil.SecondsToFormatTime(this.time - DatabaseManager.SysTime);
    }
    public void Clear() {
        GameObject.Destroy(this.gameObject);
    }

}
