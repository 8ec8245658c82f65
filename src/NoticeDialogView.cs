using UnityEngine;

/// <summary>
/// Server notice dialog: a DialogView (filled the same way by message 1006) whose text uses <br>
/// for line breaks, and whose buttons do not close it when they have a callback: the callback
/// decides (ActivityDatabase hides it only for some statuses).
/// </summary>
[UIAttribute(Layer = UILayer.TipAndWraning)]
public class NoticeDialogView : DialogView
{
    public override void RecvMsg(int cmd, params object[] data)
    {
        base.RecvMsg(cmd, data);
        msgLab.text = msgLab.text.Replace("<br>", "\n");
    }

    /// <summary>
    /// With no callback the button just closes the notice.
    /// </summary>
    protected override void ClickButton(GameObject obj)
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

    protected override void ClickBack(GameObject go)
    {
        if (isClose)
            UIManager.Instance.HideView("NoticeDialogView");
    }
}
