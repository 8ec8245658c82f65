/*
 * Popup listing resource amounts by type, each with an icon, name and count. Enable takes a list
 * of FinanceInfo, and ShowInfo clones a hidden template row for each entry and places the rows in
 * up to two rows of two. It then resizes the background and moves the button and footer to fit one
 * or two rows. The claim button sends the daily take request and posts two messages. Dormancy and
 * every ShowInfo return the rows to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

[UI(Layer = UILayer.Pupop)]
public class WarehouseInterestView : View
{
    /// <summary>
    /// The list passed in on Enable; null leaves the popup empty.
    /// </summary>
    List<FinanceInfo> all_infos;
    List<InterestItem> items;

    GameObject interestItemGo;
    UISprite infoBg;
    GameObject btnGo;           //按钮
    UILabel labDes;             //间隔提示
    Transform downBgTf;

    protected override void Start()
    {
        items = new List<InterestItem>();
        infoBg = GetChild("Center/Infos").GetComponent<UISprite>();
        btnGo = GetChild("Center/Btn_Draw");
        downBgTf = GetChild("Center/Bg/bg_down").transform;
        labDes = GetChild("Center/Lab_Des").GetComponent<UILabel>();
        labDes.text = LanguageManager.Instance.GetLanguage("WarehouseInterestTip");
        interestItemGo = GetChild("Center/Infos/interest");
        // Template row only; it stays hidden and the pool copies it for each entry.
        interestItemGo.SetActive(false);
        UILabel lab = GetChild("Center/Spr_Title/Lab_Name").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("WarehouseInterest");
        lab = GetChild("Center/Btn_Draw/label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("Claimed");

        UIEventListener.Get(GetChild("Center/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(btnGo).onClick = OnClickDraw;
    }

    protected override void Enable(params object[] data) {
        all_infos = data[0] as List<FinanceInfo>;
        ShowInfo();
    }

    protected override void Dormancy() {
        all_infos = null;
        Clear();
    }

    void ShowInfo() {
        Clear();
        if (all_infos != null)
        { 
            int len = all_infos.Count;
            for (int i = 0; i < len; i++)
            {
                GameObject go = PoolManager.Instance.GetGo(interestItemGo, infoBg.transform);
                InterestItem item = new InterestItem(go, all_infos[i]);
                items.Add(item);
            }

            SetItemPos(len);
            SetHeight(len);
        }
    }

    /// <summary>
    /// Only the first four items get a position; a fifth keeps wherever the pool placed it.
    /// </summary>
    void SetItemPos(int len) {
        if (len == 1)
        {
            items[0].SetPos(-70, -50);
        }
        else if (len > 1)
        {
            items[0].SetPos(-200, -50);
            items[1].SetPos(45, -50);
            if (len > 2) items[2].SetPos(-200, -130);
            if (len > 3) items[3].SetPos(45, -130);
        }
    }

    void SetHeight(int len) {
        // With 2 items the offset is 80, so the background is 100 high and the button sits at -50;
        // with 3 or 4 items the offset is 0, giving the full 180 height and -130.
        int lineOffset = len > 2 ? 0 : 80;  //两排时无偏移值; 0:2排，80:1排
        int bgHeight = 180; //背景高度
        int btnY = -130;    //按钮距离中心偏上Y
        int desY = -40;     //字偏上距离
        int bottomY = -280; //底部背景的Y

        infoBg.height = bgHeight - lineOffset;
        Expand.SetLocalPositionY(btnGo.transform, btnY + lineOffset);
        Expand.SetLocalPositionY(labDes.transform, desY + lineOffset);
        Expand.SetLocalPositionY(downBgTf, bottomY + lineOffset);
    }

    void OnClickDraw(GameObject go) {
        // Sends the claim request and posts 2001 and 2002 without waiting for a reply.
        Client.Instance.ClientSender.TakeAllianceDepotDailyReq();
        Message.instance.Send(2001);            //提示可以领资源了
        Message.instance.Send(2002);            //提示联盟可以领资源了
    }

    void OnClickBack(GameObject go) {
        UIManager.Instance.HideView("WarehouseInterestView");
    }

    void Clear() {
        for (int i = 0; i < items.Count; i++)
        {
            PoolManager.Instance.PoolGo(items[i].go);
        }
        items.Clear();
    }

    /// <summary>
    /// Wraps one pooled row: fills the icon, name and amount once from a FinanceInfo and keeps the
    /// transform for positioning.
    /// </summary>
    class InterestItem
    {
        public GameObject go { get; private set; }
        public Transform tf { get; private set; }
        public InterestItem(GameObject go, FinanceInfo info) {
            this.go = go;
            tf = go.transform;
            UISprite icon = tf.GetComponent<UISprite>();
            icon.spriteName = LanguageManager.Instance.GetPropertyIcon(info.type);
            UILabel lab = tf.Find("name").GetComponent<UILabel>();
            lab.text = LanguageManager.Instance.GetPropertyName(info.type);
            lab = tf.Find("num").GetComponent<UILabel>();
            lab.text = MathUtil.ResourceCountConversion(info.value);
        }
        public void SetPos(int x, int y) {
            tf.localPosition = new Vector3(x, y, 0);
        }
    }
}
