/*
 * Lets the player split a capped shipment of four resources (coin, wood, stone, steel) across
 * sliders and send it to another player. Enable takes a TransportInfoRes, and ShowInfo fills the
 * labels, records the tax and target, and pulls four pooled rows bound to ResourceTransportItem
 * wrappers that Start creates once. Each slider change clamps its row against the remaining
 * allowance from GetAddNum, then calls OnChange, which re-sums every row into the per-resource
 * transport fields and refreshes the button colour. TransportCallBack sends those fields with the
 * target uid, and Dormancy returns the rows to the pool and empties resourcesList so the next
 * ShowInfo starts fresh.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Dragon;

/// <summary>
/// 资源运输界面
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class ResourceTransportView : View
{
    UILabel glodNum;//金币
    UILabel woodNum;//木头
    UILabel stoneNum;//石头
    UILabel ironNum;//钢铁
    UILabel NeedTime;//需要时间
    UILabel TaxRate;//税率
    UIGrid grid;

    GameObject Btn_Transport, Btn_Back;//开始运送,返回
    GameObject meIcon, OtherIcon;//自己头像，对方头像
    GameObject Spr_ChangeIcon;//置换

    /// <summary>
    /// The tax is added on top of the server cap: max_quantity × (100 + tax_rate) / 100, so a cap
    /// of 1000 at 10% tax allows 1100 across the sliders.
    /// </summary>
    private long AllResourcesNum;//最大可运送总量，排除税率
    /// <summary>
    /// OnChange recomputes this as the same sum of all rows as AllnowNum; GetAddNum compares it
    /// with AllResourcesNum once the cap is reached.
    /// </summary>
    private long ChangeMaxNum;//资源置换最大可获得量
    /// <summary>
    /// Rows with an index below this value are unlocked; CheckResourcesNum sets it to 2, 3 or 4.
    /// </summary>
    private int resourcesCount;//可解锁几种
    /// <summary>
    /// ShowInfo fills this in a fixed order, so list index equals row index and icon index, and
    /// each row reads its cap from its own index.
    /// </summary>
    private List<int> resourcesList;//拥有的资源上限总量排序 金币 木头 石头 钢铁
    /// <summary>
    /// This is a percentage from the server info. It inflates the cap and lets each row show its
    /// pre-tax amount.
    /// </summary>
    public int tax_rate;
    private List<ResourceTransportItem> ItemList;
    /// <summary>
    /// Wraps one pooled slider row for a single resource, tracks how much of it is allocated, and
    /// reports every change back to the owning view.
    /// </summary>
    class ResourceTransportItem
    {
        ResourceTransportView ResourceTransportView;
        GameObject obj;

        UISlider progress;
        UISprite barBgSp;
        GameObject lockBg;
        GameObject Collider;
        UILabel numLeft, numRight;

        private int AllNum;//此处资源运输上限
        private int index;//0 1 2 3
        /// <summary>
        /// Holds the allocated amount for this row; ResetSliderValue turns it back into a slider
        /// fraction of AllNum.
        /// </summary>
        private long useNum;//此处运输用了多少
        private bool isShowGray;//是否显示灰色，资源过了就不显示灰色了

        public ResourceTransportItem(ResourceTransportView ResourceTransportView)
        {
            this.ResourceTransportView = ResourceTransportView;
        }

        /// <summary>
        /// Binds the row to a freshly pooled object, looks up its child widgets, resets the
        /// allocation and slider to zero, and hooks ProgressChange; unlockNum is the view's
        /// resourcesCount.
        /// </summary>
        public void SetItem(GameObject obj, int index, int allNum, int unlockNum)
        {
            this.obj = obj;
            this.AllNum = allNum;
            useNum = 0;
            this.index = index;
            Transform _transform = obj.transform;
            UISprite icon = _transform.Find("PropItem/Spr_Icon").GetComponent<UISprite>();
            icon.spriteName = GetIcon(index);
            progress = _transform.Find("Progress").GetComponent<UISlider>();
            barBgSp = _transform.Find("Progress/BarBg").GetComponent<UISprite>();

            lockBg = _transform.Find("PropItem/grey").gameObject;
            Collider = _transform.Find("Collider").gameObject;

            numLeft = _transform.Find("NumLeft/Label").GetComponent<UILabel>();
            numRight = _transform.Find("NumRight/Label").GetComponent<UILabel>();

            barBgSp.width = 0;
            progress.value = 0;
            EventDelegate.Add(progress.onChange, ProgressChange);

            GameObject Subtract = _transform.Find("Progress/Subtract").gameObject;
            UIEventListener.Get(Subtract).onClick = SetCutUseNum;
            GameObject Plus = _transform.Find("Progress/Plus").gameObject;
            UIEventListener.Get(Plus).onClick = SetAddUseNum;

            // Rows past the unlocked count show the grey lock overlay and activate Collider.
            // Unlocked rows hide the overlay but still activate Collider when the player owns none
            // of that resource.
            if (index < unlockNum)
            {
                lockBg.SetActive(false);
                Collider.SetActive(false);
                if (AllNum == 0)
                {
                    Collider.SetActive(true);
                }
                else
                {
                    Collider.SetActive(false);
                }
            }
            else
            {
                lockBg.SetActive(true);
                Collider.SetActive(true);
            }
        }

        /// <summary>
        /// Maps row index 0–3 to its sprite name; any other index yields an empty name.
        /// </summary>
        private string GetIcon(int index)
        {
            string IconName = string.Empty;
            if (index == 0)
            {
                IconName = "item_gold";
            }
            else if (index == 1)
            {
                IconName = "item_wood";
            }
            else if (index == 2)
            {
                IconName = "item_stone";
            }
            else if (index == 3)
            {
                IconName = "item_iorn";
            }
            return IconName;
        }


        /// <summary>
        /// The plus button asks the slider for one more unit. The new amount is applied only by
        /// ProgressChange, through the slider's change event, so the allowance clamp still holds.
        /// </summary>
        private void SetAddUseNum(GameObject go)
        {
            ResetSliderValue(useNum + 1);
        }

        /// <summary>
        /// The minus button steps down by one, except that a result of 1 snaps to 0, so 5 goes to 4
        /// but 2 goes straight to 0.
        /// </summary>
        private void SetCutUseNum(GameObject go)
        {
            long num = 0;
            num = useNum - 1;
            num = num == 1 ? 0 : num;
            ResetSliderValue(num);
        }

        /// <summary>
        /// Converts an amount to a 0..1 slider fraction; with AllNum 1000, an amount of 250 becomes
        /// 0.25.
        /// </summary>
        private void ResetSliderValue(long Num)
        {
            progress.value = ((float)Num / AllNum);
        }

        public long GetNum()
        {
            return useNum;
        }

        /// <summary>
        /// ProgressChange is unhooked before the slider is zeroed, so the reset does not call back
        /// into this row or the view. The unhook also stops a reused pooled slider from collecting
        /// a second handler at the next SetItem.
        /// </summary>
        public void Clear()
        {
            useNum = 0;
            numLeft.text = MathUtil.SetDiamondNum(0);
            numRight.text = MathUtil.SetDiamondNum(0);

            if (obj != null)
            {
                PoolManager.Instance.AddToPool("ResourceTransportItem", obj);
                if (progress != null)
                {
                    EventDelegate.Remove(progress.onChange, ProgressChange);
                    progress.value = 0;
                    progress = null;
                }
                barBgSp = null;
                obj = null;
            }
        }

        /// <summary>
        /// Caps the requested increase over the current allocation by the view's remaining
        /// allowance. Example: AllNum 1000, useNum 200, allowance 100, slider dragged to 0.5 asks
        /// for 300 more, so the slider is pulled back to 0.3 and useNum becomes 300. Decreases and
        /// moves within the allowance take the rounded slider amount directly.
        /// </summary>
        private void ProgressChange()
        {
            long MaxNum = ResourceTransportView.GetAddNum();
            long Width = Mathf.RoundToInt(progress.value * AllNum) - useNum;
            if (Width > MaxNum)
            {
                progress.value = (float)(MaxNum + useNum) / AllNum;
                useNum += MaxNum;
            }
            else
            {
                useNum = Mathf.RoundToInt(progress.value * AllNum);
            }

            // The left label shows the amount before tax, useNum / (1 + tax/100), so 110 at 10%
            // tax shows 100; the right label shows the taxed amount itself.
            long fNum = Convert.ToInt64(useNum / ((100 + ResourceTransportView.tax_rate) * 0.01));
            numLeft.text = MathUtil.SetDiamondNum(fNum);
            numRight.text = MathUtil.SetDiamondNum(useNum);
            // The coloured bar width follows the slider, from 0 at value 0 to 320 at value 1.
            barBgSp.width = (int)(progress.value * 320);
            // GetAddNum was read above before this row's new amount counted; the view now re-sums
            // all rows with it included.
            ResourceTransportView.OnChange();
        }
    }

    /// <summary>
    /// nowNum is scratch for the current row in OnChange, while AllnowNum is the allocated sum
    /// across all rows.
    /// </summary>
    long nowNum;
    long AllnowNum;
    /// <summary>
    /// OnChange rebuilds these per-resource amounts, and TransportCallBack sends them as they
    /// stand.
    /// </summary>
    long transportCoin;
    long transportWood;
    long transportStone;
    long transportIron;
    long target_uid;
    /// <summary>
    /// Runs once: caches the widgets, wires the three buttons, and creates four row wrappers, one
    /// per resource, reused on every Enable.
    /// </summary>
    protected override void Start()
    {
        UILabel title = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("ResourceTransport");

        title = GetChild("Top/Spr_BgTop/Spr_Left/Label").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("Transporter");

        title = GetChild("Top/Spr_BgTop/Spr_Right/Label").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("Receiver");

        title = GetChild("Bottom/Btn_Transport/Label").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("Transport");

        glodNum = GetChild("Top/Spr_BgBottom/Sprite/Lab_Coin").GetComponent<UILabel>();
        woodNum = GetChild("Top/Spr_BgBottom/Sprite/Lab_Wood").GetComponent<UILabel>();
        stoneNum = GetChild("Top/Spr_BgBottom/Sprite/Lab_Stone").GetComponent<UILabel>();
        ironNum = GetChild("Top/Spr_BgBottom/Sprite/Lab_Iron").GetComponent<UILabel>();
        NeedTime = GetChild("Top/Lab_NeedTime").GetComponent<UILabel>();
        TaxRate = GetChild("Top/Lab_Shuilv").GetComponent<UILabel>();

        grid = GetChild("Top/Scroll View/Grid").GetComponent<UIGrid>();
        meIcon = GetChild("Top/Spr_BgTop/Me_icon").gameObject;
        OtherIcon = GetChild("Top/Spr_BgTop/Other_icon").gameObject;
        Btn_Transport = GetChild("Bottom/Btn_Transport").gameObject;
        Spr_ChangeIcon = GetChild("Top/Spr_ChangeIcon").gameObject;
        UIEventListener.Get(Btn_Transport).onClick = TransportCallBack;

        Btn_Back = GetChild("Top/Btn_Back").gameObject;
        UIEventListener.Get(Btn_Back).onClick = BackCallBack;
        UIEventListener.Get(Spr_ChangeIcon).onClick = ChangeIconCallBack;

        resourcesList = new List<int>();
        ItemList = new List<ResourceTransportItem>();
        for (int i = 0; i < 4; i++)
        {
            ItemList.Add(new ResourceTransportItem(this));
        }
        base.Start();
    }

    /// <summary>
    /// Expects data[0] to be a TransportInfoRes. Zeroing the amounts before CheckResource greys the
    /// send button before any row is shown.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        transportCoin = 0;
        transportWood = 0;
        transportStone = 0;
        transportIron = 0;
        CheckResource();
        ShowInfo((TransportInfoRes)data[0]);
        base.Enable(data);
    }

    /// <summary>
    /// ShowInfo appends four entries on each opening, so without this clear, indices 0..3 would
    /// still hold the previous opening's stock.
    /// </summary>
    protected override void Dormancy()
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            ItemList[i].Clear();
        }
        resourcesList.Clear();
        target_uid = 0;
        base.Dormancy();
    }

    /// <summary>
    /// Sends only when at least 2 units are allocated in total, IsBattle() is true, and each
    /// non-zero resource is at least 2. A lone resource at 1 or a failed battle check raises its
    /// own alert; a total under 2 that passes both checks does nothing.
    /// </summary>
    private void TransportCallBack(GameObject go)
    {
        long allNum = transportCoin + transportWood + transportStone + transportIron;
        if (allNum >= 2 && DatabaseManager.BattleDatabase.IsBattle() && NumIfHave())
        {
            DatabaseManager.MarketDatabase.isBackToLastUI = false;
            // The amounts are narrowed to uint for the request.
            Client.Instance.ClientSender.TransportReq(target_uid, (uint)transportCoin, (uint)transportWood,
                (uint)transportStone, (uint)transportIron);
            UIManager.Instance.HideView("BattleQueueView");
            UIManager.Instance.ShowView("MainUIView");            
        }
        else if (!NumIfHave())
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ResourceTransportTip1"), 260);
        }
        else if (!DatabaseManager.BattleDatabase.IsBattle())
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MapBattleLimit"), 260);
        }
    }

    /// <summary>
    /// Returns false when any resource is allocated at exactly 1 (above 0 but below 2); a resource
    /// at zero is left out and passes.
    /// </summary>
    private bool NumIfHave()
    {
        if (transportCoin > 0 && transportCoin < 2)
        {
            return false;
        }
        if (transportWood > 0 && transportWood < 2)
        {
            return false;
        }
        if (transportStone > 0 && transportStone < 2)
        {
            return false;
        }
        if (transportIron > 0 && transportIron < 2)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Requests the alliance member list, the same call BackCallBack makes when isBackToLastUI is
    /// set.
    /// </summary>
    private void ChangeIconCallBack(GameObject go)
    {
        Client.Instance.ClientSender.AllianceMembersListReq(GameUtils.StringToBytes(string.Empty));
    }
    
    private void BackCallBack(GameObject go)
    {
        // When the market flag is set, it is cleared and the alliance member list is requested
        // instead of closing straight to the main UI.
        if(DatabaseManager.MarketDatabase.isBackToLastUI)
        {
            DatabaseManager.MarketDatabase.isBackToLastUI = false;
            Client.Instance.ClientSender.AllianceMembersListReq(GameUtils.StringToBytes(string.Empty));
        }
        else
        {
            UIManager.Instance.HideView("ResourceTransportView");
            UIManager.Instance.ShowView("MainUIView");
        }
    }

    /// <summary>
    /// 显示运输信息
    /// </summary>
    private void ShowInfo(TransportInfoRes info)
    {
        //自己头像
        int iconid = DatabaseManager.PlayerDatabase.Player.icon;
        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        GameUtils.SetHead(iconid, uid, meIcon, 80, true, 80, 0, false);
        // The other head uses the target's icon and uid from the response instead of the local
        // player data.
        GameUtils.SetHead((int)info.target_icon, info.target_uid, OtherIcon, 80, true, 80, 0, false);

        NeedTime.text = string.Format(LanguageManager.Instance.GetLanguage("AllNeedTime"), TimerUtil.SecondsToFormatDayTime( info.need_time));
        TaxRate.text = string.Format(LanguageManager.Instance.GetLanguage("TaxRate"), info.tax_rate);
        // Stored before AllResourcesNum is computed below and before the rows read it in
        // ProgressChange.
        tax_rate = info.tax_rate;
        target_uid = info.target_uid;
        //资源数量
        resourcesList.Add(info.own_coin);
        resourcesList.Add(info.own_wood);
        resourcesList.Add(info.own_stone);
        resourcesList.Add(info.own_steel);
        //资源上限总量
        glodNum.text = string.Format("{0}/{1}", 0, MathUtil.ResourceCountConversion(info.own_coin));
        woodNum.text = string.Format("{0}/{1}", 0, MathUtil.ResourceCountConversion(info.own_wood));
        stoneNum.text = string.Format("{0}/{1}", 0, MathUtil.ResourceCountConversion(info.own_stone));
        ironNum.text = string.Format("{0}/{1}", 0, MathUtil.ResourceCountConversion(info.own_steel));
        // Example: max_quantity 1000 and tax_rate 20 give 1200.
        AllResourcesNum = Convert.ToInt64(info.max_quantity * (float)(100 + tax_rate) / 100.0f);
        
        // The lower of the player's Market level and the target level decides how many resources
        // unlock.
        BuildingData data = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Market);
        CheckResourcesNum(data.Level, (int)info.target_level);
        SetResourceItem();
    }

    /// <summary>
    /// 根据双方繁荣度等级，决定几种资源解锁
    /// </summary>
    private void CheckResourcesNum(int own_level, int target_level)
    {
        // Uses the smaller level: below 10 unlocks 2 resources, 10 to 14 unlocks 3, and 15 or more
        // unlocks 4, so levels 12 and 18 give 3.
        int a = own_level > target_level ? target_level : own_level;
        if (a < 10)
        {
            resourcesCount = 2;
        }
        else if (a >= 10 && a < 15)
        {
            resourcesCount = 3;
        }
        else if (a >= 15)
        {
            resourcesCount = 4;
        }
    }

    //设置资源项目
    private void SetResourceItem()
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            // Each row takes a pooled object under the grid, and row i gets resourcesList[i] as
            // its cap, so ShowInfo must fill the list first.
            GameObject AchievementItem = PoolManager.Instance.GetAtPool("View", "ResourceTransportItem", grid.transform);
            Transform _transform = AchievementItem.transform;
            ItemList[i].SetItem(AchievementItem, i, resourcesList[i], resourcesCount);
            grid.AddChild(_transform);
        }
    }

    /// <summary>
    /// 获取可添加的总量
    /// </summary>
    private long GetAddNum()
    {
        // While the allocated sum is below the cap, the remainder is returned, so a cap of 1100
        // with 800 allocated leaves 300. Once the sum reaches the cap, ChangeMaxNum holds that
        // same sum, so the result is how far the sum exceeds the cap, or 0 when they are equal.
        if (AllnowNum < AllResourcesNum)
        {
            return AllResourcesNum - AllnowNum;
        }
        else if (ChangeMaxNum > AllResourcesNum)
        {
            return ChangeMaxNum - AllResourcesNum;
        }
        return 0;
    }

    /// <summary>
    /// 获取目前的总量
    /// </summary>
    private long GetnowNum()
    {
        return AllnowNum;
    }

    //当某项发生改变，计算局部总和
    private void OnChange()
    {
        long num = 0;
        transportCoin = 0;
        transportWood = 0;
        transportStone = 0;
        transportIron = 0;
        AllnowNum = 0;
        ChangeMaxNum = 0;

        // nowNum is reset per row, so it equals that row's amount, which goes to its label and its
        // transport field. AllnowNum and ChangeMaxNum accumulate across all rows.
        for (int i = 0, imax = ItemList.Count; i < imax; i++)
        {
            nowNum = 0;
            ResourceTransportItem item = ItemList[i];
            num = item.GetNum(); nowNum += num; ChangeMaxNum += num; AllnowNum += num;
            if (i == 0) { glodNum.text = string.Format("{0}/{1}", MathUtil.ResourceCountConversion(nowNum), MathUtil.ResourceCountConversion(resourcesList[i])); transportCoin = nowNum; }
            if (i == 1) { woodNum.text = string.Format("{0}/{1}", MathUtil.ResourceCountConversion(nowNum), MathUtil.ResourceCountConversion(resourcesList[i])); transportWood = nowNum; }
            if (i == 2) { stoneNum.text = string.Format("{0}/{1}", MathUtil.ResourceCountConversion(nowNum), MathUtil.ResourceCountConversion(resourcesList[i])); transportStone = nowNum; }
            if (i == 3) { ironNum.text = string.Format("{0}/{1}", MathUtil.ResourceCountConversion(nowNum), MathUtil.ResourceCountConversion(resourcesList[i])); transportIron = nowNum; }
        }
        // Refreshes the button colour with the new sums, then redraws the default layer.
        CheckResource();

        UIManager.Instance.ReDraw(UILayer.Default);
    }

    /// <summary>
    /// Turns the send button blue under the same three conditions that TransportCallBack checks,
    /// and grey otherwise.
    /// </summary>
    private void CheckResource()
    {
        long allNum = transportCoin + transportWood + transportStone + transportIron;
        if (allNum >= 2 && NumIfHave() && DatabaseManager.BattleDatabase.IsBattle())
        {
            GetChild("Bottom/Btn_Transport").GetComponent<UISprite>().spriteName = "Btn_blue";
        }
        else
        {
            GetChild("Bottom/Btn_Transport").GetComponent<UISprite>().spriteName = "Btn_gray";
        }
    }
}
