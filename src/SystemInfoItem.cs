/*
 * Renders one row of the system message list and keeps its selection in step with the shared
 * selectedIdList in InformationDatabase. Per-row state lives in a SystemItemConfig stored in the
 * row's ScrollData, so selection and drag mode survive when SetData rebinds a recycled row. In
 * drag mode the row sits at x = 0 and can be dragged; in selection mode it is shifted right by
 * selectPixelX to uncover the select icon.
 */
using Dragon;
using UnityEngine;
using System.Collections.Generic;

public class SystemInfoItem : ScrollItem
{
    private GameObject mGameObject;
    private UISprite iconSp;
    private UILabel titleLab;
    private GameObject timeObj;
    private UILabel timeLab;
    private UILabel msgLab;
    private GameObject newObj;
    private GameObject giftObj;
    private ItemDrag itemDrag;

    private Transform transItem;
    private Transform transButton;

    private GameObject Img_SelectIcon;
    private SystemInfoData mData;
    private SystemItemConfig itemConfig;

    /// <summary>
    /// Width of the select icon plus 5 pixels, so a 40-pixel icon gives 45. It is both the row's
    /// shift in selection mode and the collider offset.
    /// </summary>
    private float selectPixelX;

    void Awake()
    {
        mGameObject = gameObject;
        transItem = transform.Find("Item");
        itemDrag = mGameObject.GetComponent<ItemDrag>();

        iconSp = transItem.Find("Icon").GetComponent<UISprite>();
        titleLab = transItem.Find("Title").GetComponent<UILabel>();
        timeObj = transItem.Find("Time").gameObject;
        timeLab = timeObj.GetComponent<UILabel>();
        msgLab = transItem.Find("Msg").GetComponent<UILabel>();
        newObj = transItem.Find("New").gameObject;
        giftObj = transItem.Find("Gift").gameObject;

        transButton = transform.Find("Button");
        UILabel lab = transform.Find("Button/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("DELETE");

        GameObject SelectIcon = transform.Find("Select").gameObject;
        Img_SelectIcon = transform.Find("Select/Img_SelectIcon").gameObject;
        selectPixelX = SelectIcon.GetComponent<UISprite>().width + 5;
        UIEventListener.Get(SelectIcon).onClick = OnClickSelected;
    }

    /// <summary>
    /// Adds the SystemInfo entry to the static dictionary only once, with a null value, so all rows
    /// share it.
    /// </summary>
    public override void Init(ScrollController scrollCtl)
    {
        base.Init(scrollCtl);
        if (!ItemDrag.dictCommonTween.ContainsKey(DragItemType.SystemInfo))
            ItemDrag.dictCommonTween.Add(DragItemType.SystemInfo, null);
    }

    public override void SetData(ScrollData data)
    {
        itemConfig = data.data as SystemItemConfig;
        mData = itemConfig.data;
        iconSp.spriteName = "ico_chat_gonggao";
        titleLab.text = LanguageManager.Instance.GetLanguage(mData.title);
        DatabaseManager.ChatDatabase.SetOrnitMsg(titleLab.text, titleLab, 10, 326);
        msgLab.text = LanguageManager.Instance.GetLanguage(mData.desc);
        DatabaseManager.ChatDatabase.SetOrnitMsg(msgLab.text, msgLab, 10, 395);
        // Shows the time elapsed since the message's time, measured against
        // DatabaseManager.SysTime.
        timeLab.text = TimerUtil.GetDurationTimeOnDHM(DatabaseManager.SysTime - mData.time);
        newObj.SetActive(!mData.isRead);
        // The gift marker shows only for a reward that exists and has not been taken.
        giftObj.SetActive(!mData.isRecv && mData.reward != null);
        mGameObject.SetActive(true);

        string id = GameUtils.BytesToString(mData.id);
        // On each bind, the shared selectedIdList is brought in line with the config's flag,
        // adding or removing the id without duplicating it.
        if (itemConfig.isSelected)
        {
            Img_SelectIcon.SetActive(true);
            if (!DatabaseManager.InformationDatabase.selectedIdList.Contains(mData.id))
            {
                DatabaseManager.InformationDatabase.selectedIdList.Add(mData.id);
            }
        }
        else
        {
            Img_SelectIcon.SetActive(false);
            if (DatabaseManager.InformationDatabase.selectedIdList.Contains(mData.id))
            {
                DatabaseManager.InformationDatabase.selectedIdList.Remove(mData.id);
            }
        }

        if (itemConfig.isCanDrag)
        {
            itemDrag.isDrag = true;
            // A row still shifted from selection mode is moved back to x = 0 and its collider
            // offset reset; a row at any other x is left where it is.
            if (transItem.localPosition.x == selectPixelX)
            {
                //移动位置                
                transItem.localPosition = Vector3.zero;
                itemDrag.SetCollider(0);
            }
        }
        else
        {
            // Leaving drag mode resets any drag in progress, shifts the row and turns dragging
            // off.
            itemDrag.ResetPosition();
            transItem.localPosition = new Vector3(selectPixelX, 0, 0);
            itemDrag.SetCollider(selectPixelX);
            itemDrag.isDrag = false;
        }

        // For type 5 messages, while another guide is running, the row is registered as guide step
        // 404.
        if (mData.type == 5 && GuideManager.instance.IsOtherGuide)
        {
            GuideManager.instance.Add(404, this.mGameObject);
        }
    }

    /// <summary>
    /// Toggles the config flag, the check mark and the id's entry in selectedIdList together, so
    /// the bottom panel's actions see the same selection.
    /// </summary>
    private void OnClickSelected(GameObject go)
    {

        if (itemConfig.isSelected)
        {
            itemConfig.isSelected = false;
            Img_SelectIcon.SetActive(false);
            if (DatabaseManager.InformationDatabase.selectedIdList.Contains(mData.id))
            {
                DatabaseManager.InformationDatabase.selectedIdList.Remove(mData.id);
            }
        }
        else
        {
            itemConfig.isSelected = true;
            Img_SelectIcon.SetActive(true);
            if (!DatabaseManager.InformationDatabase.selectedIdList.Contains(mData.id))
            {
                DatabaseManager.InformationDatabase.selectedIdList.Add(mData.id);
            }
        }
    }
}

/// <summary>
/// Per-row state held in ScrollData.data. SystemInfoView rebuilds it with isSelected false and
/// isCanDrag true on every list refresh, and changes the flags for selection mode.
/// </summary>
public class SystemItemConfig
{
    public SystemInfoData data;
    public bool isSelected;
    public bool isCanDrag;

    public SystemItemConfig(SystemInfoData data, bool isSelected, bool isCanDrag)
    {
        this.data = data;
        this.isCanDrag = isCanDrag;
        this.isSelected = isSelected;
    }
}
