/*
 * Drives one target slot on the market screen. The constructor finds the icon, plus, lock, dot and
 * label children of an existing object. SetData shows a locked slot while buildingLevel is below
 * unlockLevel; otherwise it shows the trader's head, or a plus sign when no trader data is given.
 * IsUnlock reuses the levels stored by SetData, so it must be called after SetData. SetState
 * controls the trade-state dot separately.
 */
using UnityEngine;

public class MarketCityItem
{
    private GameObject iconObj;
    private UISprite iconSp;
    private GameObject plusObj;
    private GameObject lockObj;
    private UILabel lockLab;
    private UILabel targetLab;
    /// <summary>
    /// Number written into the target label once the slot is unlocked.
    /// </summary>
    private int targetNo;

    private int buildingLevel;
    private int unlockLevel;

    private GameObject Dot;
    private UISprite Img_TradeState;

    public MarketCityItem(GameObject obj, int targetNo)
    {
        this.targetNo = targetNo;

        Transform t = obj.transform;
        iconObj = t.Find("Icon").gameObject;
        iconSp = iconObj.GetComponent<UISprite>();
        Dot = t.Find("Dot").gameObject;
        Img_TradeState = t.Find("Dot/Img_TradeState").GetComponent<UISprite>();
        plusObj = t.Find("Plus").gameObject;
        lockObj = t.Find("Lock").gameObject;
        lockLab = t.Find("Lock/Lbl_Lock").GetComponent<UILabel>();
        targetLab = t.Find("Target").GetComponent<UILabel>();
    }

    public void SetData(Dragon.MarketUserInfo data, int buildingLevel, int unlockLevel)
    {
        this.buildingLevel = buildingLevel;
        this.unlockLevel = unlockLevel;

        // In a locked slot only the lock and its level text show, and the target label is emptied.
        // For example, building level 3 with unlock level 5 shows the lock with 5.
        if (buildingLevel < unlockLevel)
        {
            iconObj.SetActive(false);
            plusObj.SetActive(false);
            lockObj.SetActive(true);
            Dot.SetActive(false);
            Img_TradeState.enabled = false;

            lockLab.text = string.Format(LanguageManager.Instance.GetLanguage("MarketUnlockLevel"), unlockLevel);
            targetLab.text = string.Empty;
        }
        else
        {
            if (null != data)
            {
                // A uid of 0 gets the fixed admin sprite. Any other uid hides that sprite and lets
                // SetHead draw the player's head on the icon object at size 56.
                if (0 == data.uid)
                {//官方
                    iconSp.enabled = true;
                    iconSp.spriteName = "admin";
                }
                else
                {
                    iconSp.enabled = false;
                    GameUtils.SetHead(data.icon, data.uid, iconObj, 56, false);
                }

                iconObj.SetActive(true);
                plusObj.SetActive(false);
                lockObj.SetActive(false);
            }
            else
            {//没有商家
                iconObj.SetActive(false);
                plusObj.SetActive(true);
                lockObj.SetActive(false);
                Dot.SetActive(false);
                Img_TradeState.enabled = false;
            }
            targetLab.text = string.Format(LanguageManager.Instance.GetLanguage("MarketTargetNo"), targetNo);
        }
    }
    /// <summary>
    /// 是否解锁
    /// </summary>
    public bool IsUnlock()
    {
        // Returns false when the stored building level is below the unlock level, showing the
        // alert only if a market BuildingConfig exists. Both fields are 0 before SetData, which
        // counts as unlocked.
        if (buildingLevel < unlockLevel)
        {
            BuildingConfig configB = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.Market);
            if (null != configB)
            {
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("MarketUnlockLevel"), unlockLevel), 260);
            }
            return false;
        }
        return true;
    }
    /// <summary>
    /// 设置交易状态
    /// </summary>
    public void SetState(int state = -2)
    {
        // The default -2 hides the dot, and -1 shows the dot without an icon. Any other value
        // shows both and picks the icon for states 0 to 5; other values keep the previous icon
        // sprite.
        if (state == -2)
        {
            Dot.SetActive(false);
            Img_TradeState.enabled = false;
        }
        else if (state == -1)
        {
            Dot.SetActive(true);
            Img_TradeState.enabled = false;
        }
        else
        {
            Dot.SetActive(true);
            Img_TradeState.enabled = true;
            switch (state)
            {
                case 0:
                    Img_TradeState.spriteName = "ico_suc";
                    break;
                case 1:
                    Img_TradeState.spriteName = "ico_fail";
                    break;
                case 2:
                    Img_TradeState.spriteName = "ico_zaoqiangjie";
                    break;
                case 3:
                    Img_TradeState.spriteName = "ico_jiushangren";
                    break;
                case 4:
                    Img_TradeState.spriteName = "ico_fail";
                    break;
                case 5:
                    Img_TradeState.spriteName = "ico_shouyizengjia";
                    break;
            }
        }
    }
}
