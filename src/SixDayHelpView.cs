/*
 * Shows a modal help panel whose title and message are passed in on enable; clicking the mask
 * hides it, and hiding sends the two six-day refresh messages.
 */
using UnityEngine;

[UI(Layer = UILayer.TipAndWraning)]
public class SixDayHelpView : View
{
    private UILabel titleLab;
    private UILabel msgLab;
    public SixDayHelpView()
    {

    }

    protected override void Start()
    {
        var content = mUIPrefab.transform.Find("Center");
        titleLab = content.Find("TitleBg/Label").GetComponent<UILabel>();
        msgLab = content.Find("MsgLab").GetComponent<UILabel>();
        GameObject mask = content.Find("Mask").gameObject;
        UIEventListener.Get(mask).onClick = ClickBack;
    }

    /// <summary>
    /// Expects data[0] as the title and data[1] as the message, both strings, in the order
    /// SixDayView's help button passes them.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        titleLab.text = (string)data[0];
        msgLab.text = (string)data[1];
    }

    protected override void Dormancy()
    {
        Message.instance.Send(MessageID.MSG_SIXDAY_INFO);
        Message.instance.Send(MessageID.MSG_SIXDAY_REWARD);
    }

    void ClickBack(GameObject go)
    {
        UIManager.Instance.HideView("SixDayHelpView");
    }

}
