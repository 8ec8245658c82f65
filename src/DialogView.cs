/*
 * A reusable confirm dialog, filled by message 1006 while it is enabled. Enable sets the default
 * title and button text and subscribes. RecvMsg then reads a positional array and lays out one
 * button or two depending on its length. Each button runs its callback and hides the dialog, while
 * the mask closes it only when the message asked for that. Dormancy unsubscribes and drops the
 * callbacks.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.TipAndWraning)]
public class DialogView : View, IMessage
{
    private UILabel titleLab;
    protected UILabel msgLab;
    protected GameObject btn0;
    private UILabel btn0Lab;
    private GameObject btn1;
    private UILabel btn1Lab;
    protected UIManager.DialogCallBack callBack0;
    protected UIManager.DialogCallBack callBack1;
    /// <summary>
    /// Taken from the last entry of each message. When it is false, clicks on the mask are ignored.
    /// </summary>
    protected bool isClose = false;

    protected override void Start()
    {
        Transform trans = mUIPrefab.transform.Find("Center");
        titleLab = trans.Find("TitleBg/Label").GetComponent<UILabel>();
        msgLab = trans.Find("MsgLab").GetComponent<UILabel>();
        GameObject temp = trans.Find("Mask").gameObject;
        UIEventListener.Get(temp).onClick = ClickBack;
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

    public virtual void RecvMsg(int cmd, params object[] data)
    {
        // Layout of data: 0 is the title, 1 the message, 2 the first button's label and 3 its
        // callback. A null title or label keeps the defaults set in Enable.
        if (data[0] != null)
        {
            titleLab.text = data[0].ToString();
        }
        msgLab.text = data[1].ToString();
        if (data[2] != null)
        {
            btn0Lab.text = data[2].ToString();
        }
        callBack0 = (UIManager.DialogCallBack)data[3];
        // Five entries give one centred button, with data[4] as the close flag. Seven entries give
        // two buttons, with btn0 moved right to x 135, data[4] and data[5] as the second button's
        // label and callback, and data[6] as the flag. Any other length leaves both buttons and
        // isClose as they were.
        if (data.Length == 5)
        {
            btn0.transform.localPosition = new Vector3(0, -87, 0);
            btn1.SetActive(false);
            isClose = (bool)data[4];
        }
        else if (data.Length == 7)
        {
            btn0.transform.localPosition = new Vector3(135, -87, 0);
            callBack1 = (UIManager.DialogCallBack)data[5];
            btn1Lab.text = data[4].ToString();
            btn1.SetActive(true);
            isClose = (bool)data[6];
        }
    }

    protected virtual void ClickButton(GameObject obj)
    {
        if (obj == btn0)
        {
            if (callBack0 != null)
            {
                callBack0();
            }
        }
        else if (obj == btn1)
        {
            if (callBack1 != null)
            {
                callBack1();
            }
        }
        // The callback runs before the dialog hides, and the dialog hides even when no callback is
        // set.
        UIManager.Instance.HideView<DialogView>("DialogView");
    }

    protected virtual void ClickBack(GameObject go)
    {
        if (isClose)
            UIManager.Instance.HideView<DialogView>("DialogView");
    }
}
