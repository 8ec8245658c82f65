/*
 * Shows a guide message next to a character picture over a mask, and clicking the mask hides the
 * view and sends the "ShowKeyboard" notification. Start registers two tweens, one for the message
 * box and one for the picture, and loads the picture texture. Enable plays the tweens only when
 * data[0] is true, and SetInfo sets the message text.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.TipAndWraning, CommandType = typeof(GuideViewCommand))]
public class GuideView : View
{
    UILabel msgLab;

    List<int> tweenCodes;

    protected override void Start()
    {
		Transform center = mUIPrefab.transform.Find ("Center");
        msgLab = center.Find("MsgBg/MsgLab").GetComponent<UILabel>();

        tweenCodes = new List<int>();
        // AddTween returns a code, and these codes are what PlayTweens in Enable replays.
        tweenCodes.Add(TweenLogic.Instance.AddTween(FindChild("Center/MsgBg"), null));
        tweenCodes.Add(TweenLogic.Instance.AddTween(FindChild("Center/Role"), null));

		UITexture girl = FindChild ("Center/Role").GetComponent<UITexture>();
		girl.mainTexture = (Texture2D)ResourceManager.instance.GetABResource ("NTexRole", "yindaogirl");

		GameObject mask = center.Find ("Mask").gameObject;
		UIEventListener.Get(mask).onClick = ClickButton;
    }

    protected override void Enable(params object[] data)
    {
        // data[0] must be a boxed bool, because unboxing any other type throws.
        bool isFirst = (bool)data[0];
        if (isFirst)
        {
            TweenLogic.Instance.PlayTweens(tweenCodes, null, true);
        }
    }

    protected override void Dormancy()
    {

    }

    public void SetInfo(string msg)
    {
        msgLab.text = msg;
    }

    void ClickButton(GameObject obj)
    {
        UIManager.Instance.HideView<GuideView>("GuideView");
        UIManager.Instance.SendNotification("ShowKeyboard");
    }
}
