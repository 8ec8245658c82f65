/*
 * A popup for renaming the player, priced three ways: free on the first rename, by spending an
 * owned item 1032501, or else by diamonds. Start caches the widgets, wires the mask to close the
 * popup and the button to submit, and starts the button disabled. Each edit trims the name to the
 * input's byte limit and rejects names under three bytes locally. Longer names are sent to the
 * server with a final false flag as a check. ReceiveLegalInfo enables the button only when the
 * server accepts the name and the local check passes, and ChangeNameSucceed stores the name,
 * broadcasts CHANGE_NICKNAME and closes.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(ThaneChangeNameViewCommand))]
public class ThaneChangeNameView : View
{

    UIInput mInpName;
    UILabel mLabTipBottom;
    UISprite mSprBool;
    GameObject mBtnChangeName;
    UILabel _changeLabel;
    GameObject _diamondGameObject;
    GameObject _useItemGO;
    UILabel _titlelLabel;
    UILabel _inputDefaultLabel;
    private bool hasItem;
    /// <summary>
    /// True when the player's mflag is 0, which makes this rename free and skips the diamond check.
    /// </summary>
    private bool isfrist;
    /// <summary>
    /// Set from the "changeNamePrice" parameter; TryParse leaves it 0 when the text is not a
    /// number.
    /// </summary>
    private int price;
    private UILabel _consumLable;
    /// <summary>
    /// Enable resets it to false, so SetFromRank must be called after Enable for it to take effect.
    /// </summary>
    private bool _fromRank;

    protected override void Start()
    {
        _titlelLabel = GetChild("Center/Spr_Bg/TitleLabel").GetComponent<UILabel>();
        _inputDefaultLabel = GetChild("Center/Spr_Bg/Inp_Name/Label").GetComponent<UILabel>();
        _changeLabel = GetChild("Center/Spr_Bg/Btn_ChangeName/Lab_Free").GetComponent<UILabel>();
        _consumLable = GetChild("Center/Spr_Bg/Btn_ChangeName/Wid_Diamond/Lab").GetComponent<UILabel>();
        _diamondGameObject = GetChild("Center/Spr_Bg/Btn_ChangeName/Wid_Diamond");
        _useItemGO = GetChild("Center/Spr_Bg/Btn_ChangeName/Wid_Item");
        mInpName = GetChild<UIInput>("Inp_Name");
        mLabTipBottom = this.GetChild<UILabel>("Lab_TipBottom");
        mSprBool = this.GetChild<UISprite>("Spr_Bool");
        mBtnChangeName = GetChild("Center/Spr_Bg/Btn_ChangeName");
        GameObject mMask = GetChild("Center/Mask");
        UIEventListener.Get(mMask).onClick = OnClickBack;//遮罩层点击关闭
        UIEventListener.Get(mBtnChangeName).onClick = OnClickChangeName;

        EventDelegate.Add(mInpName.onChange, OnChangeChangeName);
        mLabTipBottom.text = LanguageManager.Instance.GetLanguage("ThaneMsg1");
        mBtnChangeName.GetComponent<UISprite>().spriteName = "Btn_gray";
        // Disabling the collider blocks clicks until ReceiveLegalInfo accepts a name.
        mBtnChangeName.GetComponent<BoxCollider>().enabled = false;
        //消费数据库初始化花费
        int.TryParse(LanguageManager.Instance.GetParameter("changeNamePrice"), out price);
        _consumLable.text = price.ToString();
        //语言数据库初始化
        _titlelLabel.text = LanguageManager.Instance.GetLanguage("SETTING_CHANGE_NAME");
        _inputDefaultLabel.text = LanguageManager.Instance.GetLanguage("CHANGE_NICKNAME_DEFAULT");
        _changeLabel.text = LanguageManager.Instance.GetLanguage("FREE");

    }

    protected override void Enable(params System.Object[] data)
    {
        _fromRank = false;

        isfrist = DatabaseManager.PlayerDatabase.Player.mflag == 0;
        hasItem = DatabaseManager.ItemDatabase.HasItem(1032501);
        // The three cost widgets exclude one another; e.g. mflag 1 with the item owned shows only
        // the item widget, and without the item only the diamond price.
        _changeLabel.gameObject.SetActive(isfrist);
        _diamondGameObject.SetActive((!isfrist) && (!hasItem));
        _useItemGO.SetActive((!isfrist) && hasItem);
        mInpName.value = string.Empty;

        // Set while the popup is open and cleared again in Dormancy.
        TaskSkipLogic.Instance.IsCloseHand = true;
    }

    protected override void Dormancy()
    {
        TaskSkipLogic.Instance.IsCloseHand = false;
    }

    public void ShowKeyboard()
    {
        mInpName.isSelected = true;
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.RemoveLinkContentByName("ThaneChangeNameView");
        UIManager.Instance.HideView<ThaneChangeNameView>("ThaneChangeNameView");
    }

    /// <summary>
    /// 点击修改昵称按钮
    /// </summary>
    void OnClickChangeName(GameObject go)
    {
        // Marks in PlayerDatabase that this rename started from the rank screen.
        if (_fromRank)
        {
            DatabaseManager.PlayerDatabase.isRankChangeName = true;
        }
        // Diamonds are checked only when the rename is neither free nor paid by item; a failed
        // check returns without sending.
        if (!isfrist)
        {
            if (!hasItem)
            {
                if (!MathUtil.CheckUpDiamond(price))
                    return;

            }
        }
        // The last argument true marks a real rename, unlike the false used for the check while
        // typing.
        Client.Instance.ClientSender.ChangeName(mInpName.value, isfrist, hasItem, true);
    }

    void OnChangeChangeName()
    {
        string str = mInpName.value;
        // Removes one character at a time until the byte length fits; e.g. with a limit of 12, a
        // 14-byte name loses trailing characters until it is 12 bytes or fewer.
        if (mInpName.characterLimit > 0 && GameUtils.GetStringByteLength(str) > mInpName.characterLimit)
        {
            do
            {
                str = str.Substring(0, str.Length - 1);
            }
            while (GameUtils.GetStringByteLength(str) > mInpName.characterLimit);

            mInpName.value = str;
        }

        // Names under 3 bytes never reach the server; the tip is ThaneMsg1 when the box is empty
        // and ThaneMsg2 otherwise.
        if (GameUtils.GetStringByteLength(str) < 3)
        {
            mSprBool.spriteName = "ico_wrong";
            mBtnChangeName.GetComponent<UISprite>().spriteName = "Btn_gray";
            mBtnChangeName.GetComponent<BoxCollider>().enabled = false;
            if (mInpName.value.Length == 0)
            {
                mLabTipBottom.text = LanguageManager.Instance.GetLanguage("ThaneMsg1");
            }
            else
            {
                mLabTipBottom.text = LanguageManager.Instance.GetLanguage("ThaneMsg2");
            }
        }
        else//请求后台检测输入名称是否合法
        {
            // The raw input value is sent, not the trimmed copy in str, though the two match once
            // the input has been reassigned.
            Client.Instance.ClientSender.ChangeName(mInpName.value, isfrist, hasItem, false);
        }
    }

    /// <summary>
    /// 输入字符是否合法
    /// </summary>
    public void ReceiveLegalInfo(bool bo)
    {
        if (bo)
        {
            // Server acceptance is not enough: names that fail IsLegal or are only whitespace
            // still leave the button disabled, with the tip text unchanged.
            if (NicknameIsLegal())
            {
                mLabTipBottom.text = LanguageManager.Instance.GetLanguage("ThaneMsg1");
                mSprBool.spriteName = "ico_right";
                mBtnChangeName.GetComponent<UISprite>().spriteName = "Btn_blue";
                mBtnChangeName.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                mSprBool.spriteName = "ico_wrong";
                mBtnChangeName.GetComponent<UISprite>().spriteName = "Btn_gray";
                mBtnChangeName.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else//输入的名称非法
        {
            mSprBool.spriteName = "ico_wrong";
            mBtnChangeName.GetComponent<UISprite>().spriteName = "Btn_gray";
            mBtnChangeName.GetComponent<BoxCollider>().enabled = false;
            mLabTipBottom.text = LanguageManager.Instance.GetLanguage("ThaneMsg3");
        }
    }

    /// <summary>
    /// 验证玩家昵称命名合法性
    /// </summary>
    bool NicknameIsLegal()
    {
        // Trim rejects names made only of spaces, which would pass the byte-length check.
        return mInpName.value.IsLegal() && mInpName.value.Trim().Length != 0;
    }

    /// <summary>
    /// 修改名称成功
    /// </summary>
    public void ChangeNameSucceed()
    {
        //刷新数据库昵称
        DatabaseManager.PlayerDatabase.Player.nickName = mInpName.value;
        //广播更新信息
        UIManager.Instance.SendNotification("CHANGE_NICKNAME");
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("MODIFY_NICKNAME_SUC"), 260);

        UIManager.Instance.HideView<ThaneChangeNameView>("ThaneChangeNameView");
    }

    public void SetFromRank()
    {
        // Leads OnClickChangeName to set isRankChangeName before sending.
        _fromRank = true;
    }
}
