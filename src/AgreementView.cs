/*
 * Shows a user-agreement dialog whose texts all come from LanguageManager. It has three clickable
 * parts: one reports a player status to the server, one quits the application, and one opens the
 * agreement link. Everything is looked up and wired once in Start. Enable and Dormancy are empty,
 * so the texts stay the same each time the view is shown.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.TipAndWraning)]
public class AgreementView : View
{
    UILabel titleLab;
    UILabel msgLab;
    GameObject btn0;
    UILabel btn0Lab;
    GameObject btn1;
    UILabel btn1Lab;
    UILabel urlLab;
    GameObject url;
    string urlStr;

    protected override void Start()
    {
        Transform center = mUIPrefab.transform.Find("Center");

        titleLab = center.Find("TitleBg/Label").GetComponent<UILabel>();
        msgLab = center.Find("MsgLab").GetComponent<UILabel>();

        btn0 = center.Find("Button0").gameObject;
        btn0Lab = center.Find("Button0/Label").GetComponent<UILabel>();
        // The button labelled with the "AGREE" text sends status (1, 1) through ClickButtonCanel,
        // and the handler does not hide the view itself.
        UIEventListener.Get(btn0).onClick = ClickButtonCanel;

        btn1 = center.Find("Button1").gameObject;
        btn1Lab = center.Find("Button1/Label").GetComponent<UILabel>();
        // The button labelled with the "QuitGame" text is the one that ends the application.
        UIEventListener.Get(btn1).onClick = ClickButtonEnter;

        url = center.Find("UrlSpr").gameObject;
        urlLab = center.Find("UrlSpr/MsgLab").GetComponent<UILabel>();
        UIEventListener.Get(url).onClick = ClickButtonUrl;
        urlStr = LanguageManager.Instance.GetParameter("UserAgreementUrl");
        // The link text is wrapped in NGUI underline markup for display, while urlStr keeps the
        // bare address that ClickButtonUrl passes to OpenURL.
        urlLab.text = "[u]" + urlStr + "[-]";

        titleLab.text = LanguageManager.Instance.GetLanguage("UserArgeement");
        btn0Lab.text = LanguageManager.Instance.GetLanguage("AGREE");
        btn1Lab.text = LanguageManager.Instance.GetLanguage("QuitGame");
        msgLab.text = LanguageManager.Instance.GetLanguage("UserArgeementDes");
    }

    protected override void Enable(params object[] data)
    {
        
    }

    protected override void Dormancy()
    {

    }

    void ClickButtonCanel(GameObject go)
    {
        Client.Instance.ClientSender.SendPlayerStatue(1, 1);
    }

    void ClickButtonEnter(GameObject go)
    {
        Application.Quit();
    }

    void ClickButtonUrl(GameObject go)
    {
        Application.OpenURL(urlStr);
    }
}
