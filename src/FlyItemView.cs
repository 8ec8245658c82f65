/*
 * Animates reward pickups. Each reward passed to Enable is split into up to five pooled pieces
 * that fly along Bezier paths to the matching HUD target. New pieces wait in mReadyList, and a
 * repeating 0.2 second timer moves one at a time into mMoveList and starts its flight. When a
 * piece lands, OnFinishCallBack shakes the target, adds the piece's amount to the animated counter
 * and returns the piece to the pool. Once mMoveList is empty, a one-shot one second timer hides
 * the view if nothing is still flying, and Dormancy stops the timer and pools every remaining
 * piece.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One reward to animate: item type, config id and total amount. Type 1 with ids 100 to 104, 109 or
/// 110 is routed to specific HUD targets below; any other type goes to the item button.
/// </summary>
struct SFlyItem
{
    public int itemType;
    public long configId;
    public long num;
    public SFlyItem(int type, long id, long itemNum)
    {
        itemType = type;
        configId = id;
        num = itemNum;
    }

}


[UIAttribute(Layer = UILayer.Pupop)]
public class FlyItemView : View, IMessage
{
    private GameObject Obj_Gold;
    private GameObject Obj_Wood;
    private GameObject Obj_Stone;
    private GameObject Obj_Iron;
    private GameObject Obj_Diamond;
    private GameObject Obj_GoldIcon;
    private GameObject Obj_WoodIcon;
    private GameObject Obj_StoneIcon;
    private GameObject Obj_IronIcon;
    private GameObject Obj_DiamondIcon;

    private LabelAutoIncrease lab_GoldNum;
    private LabelAutoIncrease lab_WoodNum;
    private LabelAutoIncrease lab_StoneNum;
    private LabelAutoIncrease lab_IronNum;
    private LabelAutoIncrease lab_DiamondNum;

    /// <summary>
    /// Pieces created but not yet launched; OnReadyCallBack takes them from the front.
    /// </summary>
    public List<BezierExtension> mReadyList = new List<BezierExtension>();
    /// <summary>
    /// Pieces in flight; OnFinishCallBack removes them, and an empty list triggers the delayed
    /// close.
    /// </summary>
    public List<BezierExtension> mMoveList = new List<BezierExtension>();


    private GameObject ItemObj;
    private GameObject LeagueObj;


    /// <summary>
    /// Handle of the repeating launch timer, or -1 when none is registered; Enable adds the timer
    /// only while this is -1.
    /// </summary>
    public int timer_Key = -1;
    /// <summary>
    /// Handle of the pending close timer, or -1 when none; this stops a second close from being
    /// scheduled while one is waiting.
    /// </summary>
    public int timer_Delay_Key = -1;

    private Transform flyContainer;

    private GameObject Obj_Resours;

    private UIWidget Obj_ResoursPanel;
    private UIWidget Obj_DiamondPanel;
    private UIWidget Obj_ItemPanel;
    private UIWidget Obj_LeaguePanel;

    private UILabel _LabBag;
    private UILabel _LabAll;

    private ParticleEntity effect;

    protected override void Start()
    {
        Obj_GoldIcon = this.GetChild("Top/Resources/Gold/Icon");
        Obj_WoodIcon = this.GetChild("Top/Resources/Wood/Icon");
        Obj_StoneIcon = this.GetChild("Top/Resources/Stone/Icon");
        Obj_IronIcon = this.GetChild("Top/Resources/Iron/Icon");
        Obj_DiamondIcon = this.GetChild("Top/Btn_Diamond/Icon");

        Obj_Gold = this.GetChild("Top/Resources/Gold");
        Obj_Wood = this.GetChild("Top/Resources/Wood");
        Obj_Stone = this.GetChild("Top/Resources/Stone");
        Obj_Iron = this.GetChild("Top/Resources/Iron");
        Obj_Diamond = this.GetChild("Top/Btn_Diamond");

        ItemObj = this.GetChild("Bottom/Btn_Item");
        LeagueObj = GetChild("Bottom/Btn_League");


        Obj_Resours = this.GetChild("Top/Resources");

        _LabBag = GetChild("Bottom/Btn_Item/Label_Item").GetComponent<UILabel>();
        _LabAll = GetChild("Bottom/Btn_League/Label_League").GetComponent<UILabel>();
        _LabBag.text = LanguageManager.Instance.GetLanguage("BackPackName");
        _LabAll.text = LanguageManager.Instance.GetLanguage("ALLIANCE");

        lab_GoldNum = this.GetChild("Top/Resources/Gold/Label").GetComponent<LabelAutoIncrease>();
        lab_WoodNum = this.GetChild("Top/Resources/Wood/Label").GetComponent<LabelAutoIncrease>();
        lab_StoneNum = this.GetChild("Top/Resources/Stone/Label").GetComponent<LabelAutoIncrease>();
        lab_IronNum = this.GetChild("Top/Resources/Iron/Label").GetComponent<LabelAutoIncrease>();
        lab_DiamondNum = this.GetChild("Top/Btn_Diamond/Label").GetComponent<LabelAutoIncrease>();


        flyContainer = this.GetChild("FlyContainer").GetComponent<Transform>();

        Obj_ResoursPanel = Obj_Resours.GetComponent<UIWidget>();
        Obj_DiamondPanel = Obj_Diamond.GetComponent<UIWidget>();
        Obj_ItemPanel = ItemObj.GetComponent<UIWidget>();
        Obj_LeaguePanel = LeagueObj.GetComponent<UIWidget>();

        base.Start();
    }

    protected override void Enable(params object[] data)
    {
        // data[0] must be a List<SFlyItem>; the cast throws on other types.
        List<SFlyItem> itemList = (List<SFlyItem>)data[0];
        if (this.effect == null)
        {
            // The effect is created once and kept across repeated Enable calls until Dormancy
            // removes it.
            effect = ParticleManager.instance.Add("Prefabs/Effect", "Effects_RayLight_yellowOne_Tex", 0, this.jr, true, true);
            effect.transform.localScale = Vector3.one;
            effect.transform.localPosition = Vector3.zero;
        }

        // Panels are hidden and counters reset to the player's current values only when no piece
        // is waiting or flying. A call during a running animation leaves the counters alone, so
        // the new pieces add on top.
        if (this.mReadyList.Count == 0 && this.mMoveList.Count == 0)
        {
            Obj_ResoursPanel.alpha = 0;
            Obj_DiamondPanel.alpha = 0;
            Obj_ItemPanel.alpha = 0;
            Obj_LeaguePanel.alpha = 0;
            long num;
            Player player = DatabaseManager.PlayerDatabase.Player;
            num = player.GetPropertyValue(eProperty.Gold);
            this.lab_GoldNum.InitValue(false, num, 1f);
            num = player.GetPropertyValue(eProperty.Wood);
            this.lab_WoodNum.InitValue(false, num, 1f);
            num = player.GetPropertyValue(eProperty.Stone);
            this.lab_StoneNum.InitValue(false, num, 1f);
            num = player.GetPropertyValue(eProperty.IronOre);
            this.lab_IronNum.InitValue(false, num, 1f);
            num = player.GetPropertyValue(eProperty.Currency);
            this.lab_DiamondNum.InitValue(true, num, 1f);
        }

        if (timer_Key == -1)
        {
            // Repeats up to int.MaxValue times and launches one piece per 0.2 s tick until
            // Dormancy removes it.
            timer_Key = TimerManager.instance.Add(OnReadyCallBack, 0.2f, int.MaxValue, false);
        }
        //是否打开钻石，资源面板
        ShowResourceAndDianmod(itemList);
        long residue = 1;
        long returnNum = 0;
        // Splits each reward into pieces. For type 1 the piece count comes from an amount band,
        // each piece carries num / count, and the last piece also gets the remainder. Example:
        // 2501 of config 101 gives 2 pieces of 1250 and 1251; 150 of config 100 gives 2 pieces of
        // 75.
        for (int i = 0; i < itemList.Count; i++)
        {
            long maxReloveNum = itemList[i].num;

            if (itemList[i].itemType == 1)
            {
                if (itemList[i].configId == 100)
                {
                    maxReloveNum = GetDiamondNum(itemList[i].num);
                }
                else if (itemList[i].configId == 101 || itemList[i].configId == 102 || itemList[i].configId == 104 || itemList[i].configId == 103)
                {
                    maxReloveNum = GetResourceNum(itemList[i].num);
                }
                else if (itemList[i].configId == 110)
                {
                    maxReloveNum = GetDiamondNum(itemList[i].num);
                }

                residue = itemList[i].num / maxReloveNum;
                returnNum = itemList[i].num % maxReloveNum;
            }

            // Caps the count at five pieces per reward, whatever value was computed above.
            if (maxReloveNum > 5)
            {
                maxReloveNum = 5;
            }
            for (int j = 0; j < maxReloveNum; j++)
            {

                // The last piece takes the remainder, so when the count was not capped the pieces
                // add up to the whole amount.
                if (j == maxReloveNum - 1)
                {
                    CreatFlyItem(itemList[i].itemType, itemList[i].configId, residue + returnNum);
                }
                else
                {
                    CreatFlyItem(itemList[i].itemType, itemList[i].configId, residue);
                }
            }
        }

    }

    /// <summary>
    /// Stops the launch timer, then clears each ready and flying piece, detaches it and returns it
    /// to the BezierItem pool. The next Enable therefore starts with empty lists and resets the
    /// counters.
    /// </summary>
    protected override void Dormancy()
    {
        if (this.timer_Key != -1)
        {
            TimerManager.instance.Remove(this.timer_Key);
        }
        this.timer_Key = -1;

        for (int i = 0; i < mReadyList.Count; i++)
        {
            mReadyList[i].Clear();
            mReadyList[i].gameObject.transform.parent = null;
            PoolManager.Instance.AddToPool("BezierItem", mReadyList[i].gameObject);
        }
        this.mReadyList.Clear();
        for (int i = 0; i < mMoveList.Count; i++)
        {
            mMoveList[i].Clear();
            mMoveList[i].gameObject.transform.parent = null;
            PoolManager.Instance.AddToPool("BezierItem", mMoveList[i].gameObject);
        }
        this.mMoveList.Clear();
        if (this.effect != null)
        {
            ParticleManager.instance.Remove(effect);
            effect = null;
        }
    }

    /// <summary>
    /// 要奖励，是否要打开面板，用于出现动画
    /// </summary>
    void ShowResourceAndDianmod(List<SFlyItem> flyItems)
    {
        TweenAlpha tweenAlpha = null;

        // One pass over the list: config 100 marks the diamond panel, and 101 to 104 mark the
        // resource panel.
        bool isResours = false;
        bool isDomand = false;

        for (int i = 0; i < flyItems.Count; i++)
        {
            if (flyItems[i].itemType == 1)
            {
                if (flyItems[i].configId == 100)
                {
                    isDomand = true;
                    continue;
                }
                if (flyItems[i].configId == 101 || flyItems[i].configId == 102 || flyItems[i].configId == 104 || flyItems[i].configId == 103)
                {
                    isResours = true;
                }
            }
        }
        if (isResours)
        {
            // The fade starts only when the panel is fully transparent, so a panel already shown
            // by an earlier reward is not restarted.
            if (Obj_ResoursPanel.alpha == 0)
            {
                tweenAlpha = Obj_ResoursPanel.gameObject.GetComponent<TweenAlpha>();
                tweenAlpha.enabled = true;
                tweenAlpha.ResetToBeginning();
                tweenAlpha.PlayForward();
            }
        }
        if (isDomand)
        {
            if (Obj_DiamondPanel.alpha == 0)
            {
                tweenAlpha = Obj_DiamondPanel.gameObject.GetComponent<TweenAlpha>();
                tweenAlpha.enabled = true;
                tweenAlpha.ResetToBeginning();
                tweenAlpha.PlayForward();
            }
        }
    }

    #region CallBack

    /// <summary>
    /// Launch tick: moves the oldest ready piece to mMoveList and starts its flight; when the ready
    /// list is empty the tick does nothing.
    /// </summary>
    public void OnReadyCallBack(int key)
    {
        if (this.mReadyList.Count > 0)
        {
            var item = this.mReadyList[0];
            this.mReadyList.Remove(item);
            this.mMoveList.Add(item);
            item.Move();
        }
    }

    /// <summary>
    /// Called by a piece during flight to fade in the panel it lands on if that panel is still
    /// hidden. This also covers config 110 and non-type-1 items, which the opening fade in
    /// ShowResourceAndDianmod skips.
    /// </summary>
    public void OnShowCallBack(BezierExtension obj)//飞行显示 资源面板，钻石面板
    {
        int itemType = obj.ItemType;
        long configId = obj.ConfigID;
        TweenAlpha tweenAlpha = null;
        if (itemType == 1)
        {
            if (configId == 100)
            {
                if (Obj_DiamondPanel.alpha == 0)
                {
                    tweenAlpha = Obj_DiamondPanel.gameObject.GetComponent<TweenAlpha>();
                    tweenAlpha.enabled = true;
                    tweenAlpha.ResetToBeginning();
                    tweenAlpha.PlayForward();
                }
            }
            else if (configId == 101 || configId == 102 || configId == 104 || configId == 103)
            {
                if (Obj_ResoursPanel.alpha == 0)
                {
                    tweenAlpha = Obj_ResoursPanel.gameObject.GetComponent<TweenAlpha>();
                    tweenAlpha.enabled = true;
                    tweenAlpha.ResetToBeginning();
                    tweenAlpha.PlayForward();
                }
            }
            else if (configId == 110)
            {
                if (Obj_LeaguePanel.alpha == 0)
                {
                    tweenAlpha = Obj_LeaguePanel.gameObject.GetComponent<TweenAlpha>();
                    tweenAlpha.enabled = true;
                    tweenAlpha.ResetToBeginning();
                    tweenAlpha.PlayForward();
                }
            }
        }
        else
        {
            if (Obj_ItemPanel.alpha == 0)
            {
                tweenAlpha = Obj_ItemPanel.gameObject.GetComponent<TweenAlpha>();
                tweenAlpha.enabled = true;
                tweenAlpha.ResetToBeginning();
                tweenAlpha.PlayForward();
            }
        }
    }

    public void OnFinishCallBack(BezierExtension obj)
    {
        // The shake and count-up run before the piece is pooled, while the piece still holds its
        // data.
        Shake(obj.ItemType, obj.ConfigID);
        IncreateNum(obj.ItemType, obj.ConfigID, obj.Num);
        // The Contains check means a piece that is not in mMoveList is not added to the pool
        // again.
        if (this.mMoveList.Contains(obj))
        {
            obj.Clear();
            obj.transform.parent = null;
            PoolManager.Instance.AddToPool("BezierItem", obj.gameObject);
            this.mMoveList.Remove(obj);
        }

        // When the last flying piece lands and no close is pending, the view closes one second
        // later.
        if (mMoveList.Count == 0 && timer_Delay_Key == -1)
        {
            timer_Delay_Key = TimerManager.instance.Add(this.OnCloseCallBack, 1f, 1, false);
        }
    }

    /// <summary>
    /// Adds the piece's amount to the matching counter; config 109, config 110 and non-type-1 items
    /// have no counter here.
    /// </summary>
    private void IncreateNum(int itemType, long configid, long num)
    {
        if (itemType == 1)
        {
            if (configid == 100)
            {
                this.lab_DiamondNum.IncreaceNum(num);
            }
            else if (configid == 101)
            {
                this.lab_GoldNum.IncreaceNum(num);
            }
            else if (configid == 102)
            {
                this.lab_WoodNum.IncreaceNum(num);
            }
            else if (configid == 104)
            {
                this.lab_IronNum.IncreaceNum(num);
            }
            else if (configid == 103)
            {
                this.lab_StoneNum.IncreaceNum(num);
            }
        }
    }

    /// <summary>
    /// Plays the scale tween on the landing target: the resource or diamond icon, the league button
    /// for 109 and 110, or the item button for other types. Any other type-1 id gets no shake.
    /// </summary>
    private void Shake(int itemType, long configid)
    {
        TweenScale scale = null;
        if (itemType == 1)
        {
            if (configid == 100)
            {
                scale = this.Obj_DiamondIcon.GetComponent<TweenScale>();
            }
            else if (configid == 101)
            {
                scale = this.Obj_GoldIcon.GetComponent<TweenScale>();
            }
            else if (configid == 102)
            {
                scale = this.Obj_WoodIcon.GetComponent<TweenScale>();
            }
            else if (configid == 104)
            {
                scale = this.Obj_IronIcon.GetComponent<TweenScale>();
            }
            else if (configid == 103)
            {
                scale = this.Obj_StoneIcon.GetComponent<TweenScale>();
            }
            else if (configid == 110 || configid == 109)
            {
                scale = this.LeagueObj.GetComponent<TweenScale>();
            }
        }
        else
        {
            scale = this.ItemObj.GetComponent<TweenScale>();
        }
        if (scale != null)
        {
            scale.enabled = true;
            scale.ResetToBeginning();
            scale.PlayForward();
        }
    }

    private void OnCloseCallBack(int key)
    {
        // Re-checks mMoveList, since pieces may have launched during the wait; the handle is reset
        // either way so a later landing can schedule a new close.
        if (this.mMoveList.Count == 0)
        {
            UIManager.Instance.HideView("FlyItemView");
        }
        timer_Delay_Key = -1;
    }

    public void RecvMsg(int cmd, params object[] data)
    {

    }

    #endregion

    #region Private
    private int GetLeagueNum(long num)
    {
        int count = 1;
        if (num >= 1 && num <= 5)
        {
            count = 1;
        }
        else if (num >= 6 && num <= 10)
        {
            count = 2;
        }
        else if (num >= 11 && num <= 20)
        {
            count = 3;
        }
        else if (num >= 21 && num <= 50)
        {
            count = 4;
        }
        else if (num >= 51)
        {
            count = 5;
        }
        return count;
    }

    /// <summary>
    /// Maps an amount to a piece count by bands: 1–100 gives 1, 101–200 gives 2, 201–500 gives 3,
    /// 501–1000 gives 4, and 1001 or more gives 5. Zero or negative amounts keep the starting value
    /// 1.
    /// </summary>
    private int GetDiamondNum(long num)
    {
        int count = 1;
        if (num >= 1 && num <= 100)
        {
            count = 1;
        }
        else if (num >= 101 && num <= 200)
        {
            count = 2;
        }
        else if (num >= 201 && num <= 500)
        {
            count = 3;
        }
        else if (num >= 501 && num <= 1000)
        {
            count = 4;
        }
        else if (num >= 1001)
        {
            count = 5;
        }
        return count;
    }

    /// <summary>
    /// Same banding with bounds 1000, 5000, 20000 and 50000; for example, 30000 falls in
    /// 20001–50000 and yields 4 pieces.
    /// </summary>
    private int GetResourceNum(long num)
    {
        int count = 1;
        if (num >= 1 && num <= 1000)
        {
            count = 1;
        }
        else if (num >= 1001 && num <= 5000)
        {
            count = 2;
        }
        else if (num >= 5001 && num <= 20000)
        {
            count = 3;
        }
        else if (num >= 20001 && num <= 50000)
        {
            count = 4;
        }
        else if (num >= 50001)
        {
            count = 5;
        }
        return count;
    }

    /// <summary>
    /// Takes a piece from the pool, queues it in mReadyList and sets up its path; without a
    /// matching type-1 id, the piece flies to the item button.
    /// </summary>
    private void CreatFlyItem(int itemType, long configid, long num)
    {
        GameObject go = PoolManager.Instance.GetAtPool("View", "BezierItem", flyContainer);
        BezierExtension bezierExtension = go.GetComponent<BezierExtension>();
        mReadyList.Add(bezierExtension);
        GameObject endTarget = ItemObj;
        // The centerPos handed to the piece depends on the target: (-100, -100) for gold and wood,
        // (100, -100) for diamond, iron and stone, and (100, 100) for the item and league buttons.
        Vector3 centerPos = new Vector3(100, 100, 0);
        GameObject containerTarget = ItemObj;
        if (itemType == 1)
        {
            if (configid == 100)
            {
                endTarget = Obj_DiamondIcon;
                centerPos = new Vector3(100, -100, 0);
                containerTarget = Obj_Diamond;
            }
            else if (configid == 101)
            {
                endTarget = Obj_GoldIcon;
                centerPos = new Vector3(-100, -100, 0);
                containerTarget = Obj_Resours;
            }
            else if (configid == 102)
            {
                endTarget = Obj_WoodIcon;
                centerPos = new Vector3(-100, -100, 0);
                containerTarget = Obj_Resours;
            }
            else if (configid == 104)
            {
                endTarget = Obj_IronIcon;
                centerPos = new Vector3(100, -100, 0);
                containerTarget = Obj_Resours;
            }
            else if (configid == 103)
            {
                endTarget = Obj_StoneIcon;
                centerPos = new Vector3(100, -100, 0);
                containerTarget = Obj_Resours;
            }
            else if (configid == 110 || configid == 109)
            {
                endTarget = this.LeagueObj;
                centerPos = new Vector3(100, 100, 0);
                containerTarget = this.LeagueObj;
            }
        }

        // The target's world-space origin is converted into jr's local space to give the end
        // position passed to the piece.
        Vector3 endPos = jr.InverseTransformPoint(endTarget.transform.TransformPoint(Vector3.zero));
        bezierExtension.SetData(endPos, itemType, configid, num, centerPos, OnFinishCallBack, OnShowCallBack);
    }
    #endregion
}
