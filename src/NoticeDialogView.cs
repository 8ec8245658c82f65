using UnityEngine;

/// <summary>
/// Server notice dialog, filled by message 1006 like DialogView: data[0] title, data[1] text,
/// data[2] first button text, data[3] first callback, then either data[4] close-on-mask (5 items)
/// or data[4] second button text, data[5] second callback, data[6] close-on-mask (7 items).
/// Unlike DialogView a button does not close it: the callback decides (ActivityDatabase hides it
/// only for some statuses).
/// </summary>
[UIAttribute(Layer = UILayer.TipAndWraning)]
public class NoticeDialogView : View, IMessage
{
    private UILabel titleLab;
    private UILabel msgLab;
    private GameObject btn0;
    private UILabel btn0Lab;
    private GameObject btn1;
    private UILabel btn1Lab;
    UIManager.DialogCallBack callBack0;
    UIManager.DialogCallBack callBack1;
    bool isClose = false;

    protected override void Start()
    {
        Transform trans = mUIPrefab.transform.Find("Center");
        titleLab = trans.Find("TitleBg/Label").GetComponent<UILabel>();
        msgLab = trans.Find("MsgLab").GetComponent<UILabel>();
        UIEventListener.Get(trans.Find("Mask").gameObject).onClick = ClickBack;
        btn0 = trans.Find("Button0").gameObject;
        btn0Lab = trans.Find("Button0/Label").GetComponent<UILabel>();
        UIEventListener.Get(btn0).onClick = ClickButton;
        btn1 = trans.Find("Button1").gameObject;
        btn1Lab = trans.Find("Button1/Label").GetComponent<UILabel>();
        UIEventListener.Get(btn1).onClick = ClickButton;
    }

    protected override void Enable(params object[] data)
    {
        titleLab.text = LanguageManager.Instance.GetLanguage("TipTile");
        btn0Lab.text = LanguageManager.Instance.GetLanguage("OK");
        Message.instance.Add(1006, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(1006, this);
        callBack0 = null;
        callBack1 = null;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (data[0] != null)
        {
            titleLab.text = data[0].ToString();
        }
        // Server notices use <br> for line breaks.
        msgLab.text = data[1].ToString().Replace("<br>", "\n");
        if (data[2] != null)
        {
            btn0Lab.text = data[2].ToString();
        }
        callBack0 = (UIManager.DialogCallBack)data[3];
        if (data.Length == 5)
        {
            btn0.transform.localPosition = new Vector3(0, -87, 0);
            btn1.SetActive(false);
            isClose = (bool)data[4];
        }
        else if (data.Length == 7)
        {
            btn0.transform.localPosition = new Vector3(135, -87, 0);
            btn1Lab.text = data[4].ToString();
            callBack1 = (UIManager.DialogCallBack)data[5];
            btn1.SetActive(true);
            isClose = (bool)data[6];
        }
    }

    /// <summary>
    /// With no callback the button just closes the notice.
    /// </summary>
    private void ClickButton(GameObject obj)
    {
        UIManager.DialogCallBack callBack = obj == btn0 ? callBack0 : callBack1;
        if (callBack != null)
        {
            callBack();
        }
        else
        {
            UIManager.Instance.HideView("NoticeDialogView");
        }
    }

    private void ClickBack(GameObject go)
    {
        if (isClose)
            UIManager.Instance.HideView("NoticeDialogView");
    }
}
