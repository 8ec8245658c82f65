/*
 * Holds one information or mail entry for display, with an untyped payload in data. The
 * constructor defaults to not selected and draggable for the mail-editing view.
 */
using UnityEngine;
using System;
using Dragon;
using Logger = UnityEngine.Debug;

public class InformationData
{
    public InformationType type;
    public string title;
    public string msg;
    public string icon;
    public int time;
    public int num;
    public bool isGift;
    public System.Object data;
    public long accUid;
    public long sendUid;
    public int ntype;
    //编辑邮件相关
    public bool isSelected;//是否选中
    public bool isCanDrag;
    public UserChatTwoSidesUid chatSide = new UserChatTwoSidesUid();
    public InformationData(bool isSelected = false, bool isCanDrag = true)
    {
        this.isSelected = isSelected;
        this.isCanDrag = isCanDrag;
    }
}
