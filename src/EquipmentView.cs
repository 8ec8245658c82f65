/*
 * Lists the equipment of one slot type in a scrolling panel and sends the back button to a screen
 * chosen by the caller. Start wires the child widgets once through Init. Each Enable reads the
 * slot type and an optional return target, subscribes to message 3013 and rebuilds the scroll
 * contents through SetEquipView. Dormancy unsubscribes, and message 3013 arriving while the view
 * is active switches to ThaneDetailView.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Default, IsFull = true)]
public class EquipmentView : View, IMessage
{
    GameObject _BackBtn;
    UIPanel _ScrollPanel;
    ScrollController _Scroll;
    List<PBEquipment> _equipList;
    List<PBNewEquipment> _equipNewList;
    EquipmentType _eType;
    UILabel _titleLabel;

    private readonly List<ScrollData> _ScrollDataList = new List<ScrollData>();

    /// <summary>
    /// Back-button target: 1 opens ThaneDetailView, -1 opens StorageBoxView, and any other value
    /// goes back through UIManager. Only an Enable call with a second argument changes it, so
    /// otherwise the value from an earlier opening, or 1, stays.
    /// </summary>
    private int closeIndex = 1;

    protected override void Start()
    {
        Init();
        base.Start();
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(3013, this);
        // data must hold at least one element, which is read as the slot type.
        _eType = (EquipmentType)data[0];
        if (data.Length > 1)
        {
            closeIndex = (int)data[1];
        }

        Debuger.Log("EquipmentView Enable type:" + _eType);
        _Scroll.SetParent(_Scroll.gameObject);
        SetEquipView();
    }

    /// <summary>
    /// 初始化装备界面
    /// </summary>
    void SetEquipView()
    {
        string title = string.Empty;
        // A type outside these six cases leaves the title empty.
        switch (_eType)
        {
            case EquipmentType.chest:
                title = LanguageManager.Instance.GetLanguage("CHEST");
                break;
            case EquipmentType.foot:
                title = LanguageManager.Instance.GetLanguage("FOOT");
                break;
            case EquipmentType.hand:
                title = LanguageManager.Instance.GetLanguage("HAND");
                break;
            case EquipmentType.head:
                title = LanguageManager.Instance.GetLanguage("HEAD");
                break;
            case EquipmentType.shoulder:
                title = LanguageManager.Instance.GetLanguage("SHOULDER");
                break;
            case EquipmentType.weapon:
                title = LanguageManager.Instance.GetLanguage("WEAPON");
                break;
        }

        this._titleLabel.text = title;
        this._equipList = DatabaseManager.EquipmentDatabase.GetEquipListByType((int)_eType);
        // The list is reused across Enables, so it is cleared first; regular equipment then comes
        // before new equipment, each as a 602 by 180 EquipmentItem cell, with the record passed in
        // a different constructor slot for each kind.
        this._ScrollDataList.Clear();
        for (int i = 0, count = this._equipList.Count; i < count; i++)
        {
            this._ScrollDataList.Add(new ScrollData("EquipmentItem", 602, 180, this._equipList[i]));
        }
        this._equipNewList = DatabaseManager.EquipmentDatabase.GetNewEquipListByType((int)this._eType);
        for (int i = 0, count = this._equipNewList.Count; i < count; i++)
        {
            this._ScrollDataList.Add(new ScrollData("EquipmentItem", 602, 180, null, 0, this._equipNewList[i]));
        }

        this._Scroll.SetData(this._ScrollDataList, true);
    }

    protected override void Dormancy()
    {
        base.Dormancy();
        Message.instance.Remove(3013, this);
    }

    public override void Destroy()
    {
        this._Scroll.Dispose();
        base.Destroy();
    }

    void Init()
    {
        _BackBtn = GetChild("Top/Btn_Back");
        UIEventListener.Get(_BackBtn).onClick += (p) =>
        {
            if (this.closeIndex == 1)
            {
                UIManager.Instance.ShowView("ThaneDetailView");
            }
            else if (this.closeIndex == -1)
            {
                UIManager.Instance.ShowView("StorageBoxView");
            }
            else
            {
                UIManager.Instance.Back();
            }

            // Runs after navigation in every branch, so this view drops its link entry and hides
            // itself whichever screen was opened.
            UIManager.Instance.RemoveLinkContentByName("EquipmentView");
            UIManager.Instance.HideView("EquipmentView");
        };

        _ScrollPanel = GetChild("Top/ScrollView").GetComponent<UIPanel>();
        _Scroll = _ScrollPanel.GetComponent<ScrollController>();
        // Registered under the same name that the ScrollData entries in SetEquipView use.
        _Scroll.AddPrefab("EquipmentItem", ResourceManager.instance.GetABResource("View", "EquipmentItem"));

        _titleLabel = GetChild("Top/Title").GetComponent<UILabel>();
    }

    override protected void Adaptive()
    {
        base.Adaptive();
        // Grows the panel by the screen's extra height over the design height and recenters it:
        // with designHeight 720, deviceHeight 800 and a 500-high panel, the spare height is 80,
        // the y offset -290 and the new height 580.
        int _SpaceHeight = GameMain.deviceHeight - GameMain.designHeight;
        _ScrollPanel.SetRect(0, -(_SpaceHeight + _ScrollPanel.height) * 0.5f, _ScrollPanel.width, _ScrollPanel.height + _SpaceHeight);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 3013)
        {
            // Only 3013 is handled; it drops this view's link entry and opens ThaneDetailView
            // without calling HideView here.
            UIManager.Instance.RemoveLinkContentByName("EquipmentView");
            UIManager.Instance.ShowView("ThaneDetailView");
        }
    }
}
