/*
 * Drives the wish-pool window. Start caches the NGUI labels and four WishGroup buttons (gold,
 * wood, stone, steel) and scans the wish building's level configs for the first levels that unlock
 * stone and steel wishes. Enable registers for WishPoolWindow messages, shows the resource title
 * bar with a back callback and sends GetWishPoolInfo; RecvMsg then hands the pool info to
 * SetWishPoolView, which refreshes counts and prices and may play the reward tween. A click sends
 * a wish request directly while free wishes remain, and otherwise after a diamond check, with a
 * confirmation popup before the first paid wish. Dormancy unregisters and requests the building
 * list.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 奇兵(许愿池)
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = false)]
public class WishPoolView : View, IMessage
{
    // 中间
    private TweenScale WishRewardTip;
    private UILabel Lbl_BuildingName;
    private UILabel Lbl_FreeTimes;
    private UILabel Lbl_RewardTip;
    private UILabel Lbl_RewardIndex;

    // 下面
    private WishGroup Gold;
    private WishGroup Wood;
    private WishGroup Stone;
    private WishGroup Steel;

    private BuildingData wishPoolData;

    /// <summary>
    /// Free wishes left: the pool info's free count plus its item-granted count.
    /// </summary>
    private int freeTimes = 0;
    /// <summary>
    /// Paid wishes across all four resources; zero makes OnclickWish show the confirmation popup.
    /// </summary>
    private int payTimes = 0;
    private int goldPayTimes = 0;
    private int woodPayTimes = 0;
    private int stonePayTimes = 0;
    private int steelPayTimes = 0;

    private BuildingDatabase buildingDatabase;

    /// <summary>
    /// First config level whose stone parameter is positive; 0 when no config has one. The steel
    /// field below works the same way.
    /// </summary>
    private int wishStoneUnlockLevel;
    private int wishSteelUnlockLevel;

    private static ResourceTitleCallback st;
    protected override void Start()
    {                   
        WishRewardTip = GetChild("Center/WishRewardTip").GetComponent<TweenScale>();
        UITexture texture = GetChild("Top/Texture").GetComponent<UITexture>();
        texture.mainTexture = Resources.Load("Texture/jianzhuzhezhao") as Texture2D;
        Lbl_BuildingName = GetChild("Top/title_name_bg/Lbl_BuildingName").GetComponent<UILabel>();
        Lbl_FreeTimes = GetChild("Bottom/level_bg/Lbl_FreeTimes").GetComponent<UILabel>();
        Lbl_RewardTip = GetChild("Center/WishRewardTip/Lbl_RewardTip").GetComponent<UILabel>();
        Lbl_RewardIndex = GetChild("Center/WishRewardTip/Lbl_RewardIndex").GetComponent<UILabel>();

        Gold = new WishGroup(GetChild("Bottom/Btn_WishGold"),
                             GetChild("Bottom/Btn_WishGold/Lbl_Title").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishGold/PriceGroup/Lbl_PriceTitle").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishGold/PriceGroup/Lbl_Price").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishGold/ItemGroup/Lbl_Count").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishGold/ItemGroup"),
                             GetChild("Bottom/Btn_WishGold/PriceGroup"), 0, 0,
                             GetChild("Bottom/Btn_WishGold/Lbl_LockTip").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishGold/Lbl_Free").GetComponent<UILabel>());

        Wood = new WishGroup(GetChild("Bottom/Btn_WishWood"),
                             GetChild("Bottom/Btn_WishWood/Lbl_Title").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishWood/PriceGroup/Lbl_PriceTitle").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishWood/PriceGroup/Lbl_Price").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishWood/ItemGroup/Lbl_Count").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishWood/ItemGroup"),
                             GetChild("Bottom/Btn_WishWood/PriceGroup"), 0, 0,
                             GetChild("Bottom/Btn_WishWood/Lbl_LockTip").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishWood/Lbl_Free").GetComponent<UILabel>());

        Stone = new WishGroup(GetChild("Bottom/Btn_WishStone"),
                             GetChild("Bottom/Btn_WishStone/Lbl_Title").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishStone/PriceGroup/Lbl_PriceTitle").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishStone/PriceGroup/Lbl_Price").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishStone/ItemGroup/Lbl_Count").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishStone/ItemGroup"),
                             GetChild("Bottom/Btn_WishStone/PriceGroup"), 0, 0,
                             GetChild("Bottom/Btn_WishStone/Lbl_LockTip").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishStone/Lbl_Free").GetComponent<UILabel>());

        Steel = new WishGroup(GetChild("Bottom/Btn_WishSteel"),
                             GetChild("Bottom/Btn_WishSteel/Lbl_Title").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishSteel/PriceGroup/Lbl_PriceTitle").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishSteel/PriceGroup/Lbl_Price").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishSteel/ItemGroup/Lbl_Count").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishSteel/ItemGroup"),
                             GetChild("Bottom/Btn_WishSteel/PriceGroup"), 0, 0,
                             GetChild("Bottom/Btn_WishSteel/Lbl_LockTip").GetComponent<UILabel>(),
                             GetChild("Bottom/Btn_WishSteel/Lbl_Free").GetComponent<UILabel>());


        // wishPoolData is fetched again in Enable and SetWishPoolView, so later code sees the
        // building's current level.
        wishPoolData = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Wish);
        
        UIEventListener.Get(GetChild("Bottom/Btn_WishGold")).onClick = OnclickWish;
        UIEventListener.Get(GetChild("Bottom/Btn_WishWood")).onClick = OnclickWish;
        UIEventListener.Get(GetChild("Bottom/Btn_WishStone")).onClick = OnclickWish;
        UIEventListener.Get(GetChild("Bottom/Btn_WishSteel")).onClick = OnclickWish;

        buildingDatabase = DatabaseManager.BuildingDatabase;

        wishStoneUnlockLevel = 0;
        wishSteelUnlockLevel = 0;
        // Configs are scanned in list order, and the first one with a positive stone (index 2) or
        // steel (index 3) parameter sets that unlock level: if level 5 is the first with
        // parameter[2] > 0, wishStoneUnlockLevel becomes 5. Each parameter list needs at least
        // four entries.
        List<BuildingConfig> configList = buildingDatabase.GetBuildConfigs(eBuildingType.Wish);
        List<float> parameterList = new List<float>();
        for (int i = 0; i < configList.Count; i++)
        {
            parameterList = configList[i].parameter;
            if (parameterList[2] > 0 && wishStoneUnlockLevel == 0)
            {
                wishStoneUnlockLevel = configList[i].level;
            }

            if (parameterList[3] > 0 && wishSteelUnlockLevel == 0)
            {
                wishSteelUnlockLevel = configList[i].level;
            }

            // Stops once both levels are found; if either parameter is never positive, the loop
            // runs to the end and that level stays 0.
            if (wishStoneUnlockLevel > 0 && wishSteelUnlockLevel > 0)
            {
                break;
            }
        }
    }

    protected override void Enable(params object[] data)
    {
        // Registration lets WishPoolWindow messages reach RecvMsg; Dormancy removes the same
        // registration.
        Message.instance.Add((int)MessageID.WishPoolWindow, this);

        //返回回调，关闭许愿池并回到主界面
        ResourceTitleCallback callback = delegate ()
        {
            UIManager.Instance.HideView("WishPoolView");
            UIManager.Instance.ShowView("MainUIView");
        };
        UIManager.Instance.ShowView("ResourceTitleView",callback);

        wishPoolData = buildingDatabase.GetBuilding(eBuildingType.Wish);
        // The pool info itself comes back through a WishPoolWindow message that RecvMsg handles.
        Message.instance.Send((int)MessageID.GetWishPoolInfo, wishPoolData);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.WishPoolWindow, this);

        // Rewinds the reward tip so a half-played tween isn't left showing when the window opens
        // again.
        WishRewardTip.ResetToBeginning();

        Message.instance.Send((int)MessageID.GetBuildListInfo);
    }

    public void SetWishPoolView(Dragon.WishPoorInfo wishinfo,bool isPlayerEffect, eProperty type)
    {
        wishPoolData = buildingDatabase.GetBuilding(eBuildingType.Wish);
        freeTimes = wishinfo.freetimes + wishinfo.itemtimes;
        goldPayTimes = (int)wishinfo.cointimes;
        woodPayTimes = (int)wishinfo.woodtimes;
        stonePayTimes = (int)wishinfo.stonetimes;
        steelPayTimes = (int)wishinfo.steeltimes;
        payTimes = goldPayTimes + woodPayTimes + stonePayTimes + steelPayTimes;

        bool isFree = false;
        if (freeTimes > 0)
        {
            isFree = true;
        }
        // Other code can read whether a free wish is available through the shared building
        // database flag.
        DatabaseManager.BuildingDatabase.isFreeWish = isFree;

        List<float> parameterList = wishPoolData.config.parameter;
        // The title becomes the localized building name plus " Lv.N", for example "<name> Lv.3".
        Lbl_BuildingName.text = LanguageManager.Instance.GetLanguage(wishPoolData.config.name.ToString()) + string.Format(" Lv.{0}", wishPoolData.config.level);
        Lbl_FreeTimes.text = string.Format(LanguageManager.Instance.GetLanguage("FreeTimesTitle"), freeTimes);

        //(玩家使用次数+1)*2
        Gold.SetWishGroup(isFree, (goldPayTimes + 1) * 2, (int)parameterList[0], 0);
        Wood.SetWishGroup(isFree, (woodPayTimes + 1) * 2, (int)parameterList[1], 0);
        Stone.SetWishGroup(isFree, (stonePayTimes + 1) * 2, (int)parameterList[2], wishStoneUnlockLevel);
        Steel.SetWishGroup(isFree, (steelPayTimes + 1) * 2, (int)parameterList[3], wishSteelUnlockLevel);

        // The tween is stopped on every refresh and restarted only when this update comes from a
        // wish that should show its reward.
        WishRewardTip.enabled = false;
        if (isPlayerEffect)
        {
            PlayRewardTween(type, wishinfo.critvalue);
        }
    }

    public void PlayRewardTween(eProperty type,int index)
    {
        // Resetting before PlayForward makes each reward tip play from the start even if the
        // previous one was still running.
        WishRewardTip.ResetToBeginning();

        string rewardValue = string.Empty;
        List<float> parameterList = wishPoolData.config.parameter;
        string resourceType = string.Empty;
        // IronOre maps to the steel slot (parameter index 3); any other type leaves resourceType
        // and rewardValue empty, so the tip reads just " +".
        switch (type)
        {
            case eProperty.Gold:
                resourceType = LanguageManager.Instance.GetLanguage("GOLD");
                rewardValue = MathUtil.SetDiamondNum((int)parameterList[0]);
                break;
            case eProperty.Wood:
                resourceType = LanguageManager.Instance.GetLanguage("WOOD");
                rewardValue = MathUtil.SetDiamondNum((int)parameterList[1]);
                break;
            case eProperty.Stone:
                resourceType = LanguageManager.Instance.GetLanguage("STONE");
                rewardValue = MathUtil.SetDiamondNum((int)parameterList[2]);
                break;
            case eProperty.IronOre:
                resourceType = LanguageManager.Instance.GetLanguage("IRON");
                rewardValue = MathUtil.SetDiamondNum((int)parameterList[3]);
                break;
        }
        Lbl_RewardTip.text = resourceType += " +" + rewardValue;
        Lbl_RewardIndex.enabled = false;
        // The multiplier shows only when index is above 1: a crit value of 3 shows "×3", while 1
        // or less hides the label.
        if (index > 1)
        {
            Lbl_RewardIndex.enabled = true;
            Lbl_RewardIndex.text = "×" + index;
        }            

        WishRewardTip.PlayForward();
    }

    private void OnclickWish(GameObject go)
    {
        // The clicked button is identified by its GameObject name, so renaming a button in the
        // prefab breaks this mapping.
        string wishType = go.name;
        int price = 0;
        // An unrecognized name keeps type 101 and price 0. The cases map 101 to 104 onto gold,
        // wood, stone and steel in that order.
        int type = 101;
        
        switch (wishType)
        {
            case "Btn_WishGold":
                price = Gold.price;
                type = 101;
                break;
            case "Btn_WishWood":
                price = Wood.price;
                type = 102;
                break;
            case "Btn_WishStone":
                price = Stone.price;
                type = 103;
                break;
            case "Btn_WishSteel":
                price = Steel.price;
                type = 104;
                break;
        }


        // freeTimes and payTimes are refreshed only by SetWishPoolView, so they reflect the last
        // pool info received.
        if (freeTimes <= 0)
        {
            //第一次钻石弹窗确认
            if (payTimes == 0)
            {
                // Runs only when the popup is confirmed, and it checks the diamond balance at that
                // point.
                System.Action act = delegate ()
                {
                    if (MathUtil.CheckUpDiamond(price))
                    {
                        Client.Instance.ClientSender.WishRequest(type);
                    }
                };
                UIManager.CostResTip(LanguageManager.Instance.GetLanguage("WishPayTip"), LanguageManager.Instance.GetLanguage("WishPayMsg"), price, act, eProperty.Currency);
            }
            else
            {
                // Later paid wishes skip the popup but still need enough diamonds.
                if (MathUtil.CheckUpDiamond(price))
                {
                    Client.Instance.ClientSender.WishRequest(type);
                }
            }
        }
        else
        {
            // A free wish is requested with no diamond check.
            Client.Instance.ClientSender.WishRequest(type);
        }       
    }

    private void OnclickBack(GameObject go)
    {
        // Same hide-then-show sequence as the back callback built in Enable.
        UIManager.Instance.HideView("WishPoolView");
        UIManager.Instance.ShowView("MainUIView");
    }

    #region IMessage 接口
    public void RecvMsg(int cmd, params object[] data)
    {
        // Only WishPoolWindow is handled; data must hold a WishPoorInfo, a bool and an eProperty
        // in that order, and any other command is ignored.
        switch (cmd)
        {            
            case (int)MessageID.WishPoolWindow: //许愿池信息
                SetWishPoolView((WishPoorInfo)data[0], (bool)data[1], (eProperty)data[2]);
                break;
        }
    }
    #endregion
}
