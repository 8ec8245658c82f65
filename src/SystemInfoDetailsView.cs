/*
 * Shows one system message in full: title, sender, time, body text with its numbered placeholders
 * filled in, an optional ranking list under the text, and an optional reward strip with a claim
 * button. Enable receives the SystemInfoData, registers for message 2208 and builds everything
 * through SetData. Dormancy unregisters and returns the pooled reward icons and rank rows, so each
 * Enable starts from an empty grid. A claim press sends a reward request, and the 2208 reply swaps
 * in new data but only repaints the claim button. The translate button fetches a translation over
 * HTTP once, then toggles between the cached translation and needTranMsg.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Default, IsFull = true)]
public class SystemInfoDetailsView : View, IMessage
{
    private UILabel titleLab;
    private UISprite iconSp;
    private UILabel nameLab;
    private UILabel timeLab;
    private Transform msgScrollTf;
    private UIPanel msgPanel;
    private UIScrollView msgScroll;
    private UILabel msgLab;
    private GameObject itemObj;
    private UIScrollView itemScroll;
    private UILabel itemLab;
    private UIGrid itemGrid;
    private UISprite recvBtnSp;
    private UILabel recvBtnLab;

    /// <summary>
    /// Set from data[0] in Enable and replaced by each 2208 message; Dormancy sets it to null, and
    /// Adaptive, SetData and the delete and claim handlers skip their work while it is null.
    /// </summary>
    private SystemInfoData systemInfoData;
    /// <summary>
    /// Every reward icon the Set* builders take from the pool, kept so RemoveItem can detach and
    /// dispose them on Dormancy.
    /// </summary>
    private List<PropItem> itemList;
    /// <summary>
    /// Pooled rank rows created by SetRank and handed back to the pool by RemoveMember.
    /// </summary>
    private List<GameObject> memberList;
    private GameObject recvBtn;

    private GameObject BtnTrans;
    /// <summary>
    /// Body text after placeholder substitution and before translation; it is the text sent for
    /// translation and the text shown when the translation is toggled off.
    /// </summary>
    private string needTranMsg;

    protected override void Start()
    {
        titleLab = GetChild("Top/Title/Label").GetComponent<UILabel>();
        iconSp = GetChild("Top/SystemInfo/Icon").GetComponent<UISprite>();
        nameLab = GetChild("Top/SystemInfo/Name").GetComponent<UILabel>();
        timeLab = GetChild("Top/SystemInfo/Time").GetComponent<UILabel>();

        msgScrollTf = FindChild("Top/SystemInfo/Scroll");
        msgPanel = msgScrollTf.GetComponent<UIPanel>();
        msgScroll = msgScrollTf.GetComponent<UIScrollView>();
        msgLab = GetChild("Top/SystemInfo/Scroll/Msg").GetComponent<UILabel>();

        itemObj = GetChild("Bottom/Item");
        itemLab = GetChild("Bottom/Item/Title/Label").GetComponent<UILabel>();
        itemScroll = GetChild("Bottom/Item/Scroll").GetComponent<UIScrollView>();
        itemGrid = GetChild("Bottom/Item/Scroll/Grid").GetComponent<UIGrid>();

        BtnTrans = GetChild("Bottom/BtnTrans").gameObject;
        UIEventListener.Get(BtnTrans).onClick = BtnTransCallBack;

        GameObject btn = GetChild("Top/Btn_Back");
        UIEventListener.Get(btn).onClick = OnClickBack;

        btn = GetChild("Top/Btn_Delete");
        UIEventListener.Get(btn).onClick = OnClickDelete;

        recvBtn = GetChild("Bottom/Item/RecvBtn");
        UIEventListener.Get(recvBtn).onClick = OnClickRecv;
        recvBtnSp = recvBtn.GetComponent<UISprite>();
        recvBtnLab = GetChild("Bottom/Item/RecvBtn/Label").GetComponent<UILabel>();

        itemList = new List<PropItem>();
        memberList = new List<GameObject>();
    }

    /// <summary>
    /// data[0] must be a SystemInfoData, or the cast throws. Guide step 405 is attached to the
    /// claim button only while another guide is running, and OnClickRecv removes it.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        if (GuideManager.instance.IsOtherGuide)
        {
            GuideManager.instance.Add(405, recvBtn);
        }
        Message.instance.Add(2208, this);
        systemInfoData = (SystemInfoData)data[0];
        SetData();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(2208, this);
        RemoveItem();
        RemoveMember();
        systemInfoData = null;
    }

    /// <summary>
    /// Sizes the message panel to the spare screen height plus 320, or plus 640 when there is no
    /// reward strip, and centres it by shifting it down half that height. Example: device height
    /// 1334, design height 1280, no reward: 54 + 320 + 320 = 694, so the rect sits at y = -347 with
    /// height 694.
    /// </summary>
    protected override void Adaptive()
    {
        if (systemInfoData != null)
        {
            int offset = GameMain.deviceHeight - GameMain.designHeight;
            offset += 320;
            if (systemInfoData.reward == null)
                offset += 320;

            msgPanel.SetRect(0, -(offset >> 1), msgPanel.width, offset);
        }
    }

    /// <summary>
    /// A 2208 message replaces the stored data with data[0] but only repaints the claim button; the
    /// reward icons and text built by SetData stay as they were.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 2208)
        {
            systemInfoData = (SystemInfoData)data[0];
            SetRecvState();
        }
    }

    private void SetData()
    {
        // Adaptive runs first so the message panel is sized for whether this message carries a
        // reward.
        Adaptive();

        if (systemInfoData != null)
        {
            titleLab.text = LanguageManager.Instance.GetLanguage(systemInfoData.title);
            string namestr = LanguageManager.Instance.GetLanguage(systemInfoData.name);
            // The prefix uses NGUI colour markup: [ff0000] turns the tag red and [-] ends the
            // colour.
            nameLab.text = "[ff0000][SYS][-] " + namestr;
            timeLab.text = systemInfoData.timeStr;

            // Icons are appended in a fixed order (resources, items, equipment, new equipment,
            // materials), and each builder passes its own type code 1 to 5, which ClickItem
            // forwards to the detail view.
            if (systemInfoData.reward != null)
            {
                SetRes(systemInfoData.reward.finance);
                SetItem(systemInfoData.reward.items);
                SetEquip(systemInfoData.reward.equipmentlist);
                SetNewEquip(systemInfoData.reward.newequiplist);
                SetMaterial(systemInfoData.reward.materials);
                // The grid is repositioned and the scroll reset only after all icons are added, so
                // they lay out in one pass from the start position.
                itemGrid.repositionNow = true;
                itemScroll.ResetPosition();
                // Description key "460002" is swapped for "460003" here, while the body key below
                // is swapped the other way.
                string descstr = systemInfoData.desc.Equals("460002") ? "460003" : systemInfoData.desc;
                itemLab.text = LanguageManager.Instance.GetLanguage(descstr);

                SetRecvState();
                itemObj.SetActive(true);
            }
            else
            {
                itemObj.SetActive(false);
            }

            string contentstr = systemInfoData.content.Equals("460003") ? "460002" : systemInfoData.content;
            string msg = LanguageManager.Instance.GetLanguage(contentstr);
            msg = GameUtils.Replace(msg, "<br>", "\n");
            // Each arg i fills the placeholder {i}. An arg containing "lang:" has that marker
            // removed and the rest looked up as a language key; any other arg is inserted as text.
            // Example: arg 0 "lang:KEY" turns "{0}" into the localized value of KEY, while arg 1
            // "25" turns "{1}" into "25".
            int count = systemInfoData.arg.Count;
            for (int i = 0; i < count; i++)
            {
                string temp = GameUtils.BytesToString(systemInfoData.arg[i]);
                if (temp.Contains("lang:"))
                {
                    string key = temp.Replace("lang:", string.Empty);
                    string value = LanguageManager.Instance.GetLanguage(key);
                    msg = msg.Replace("{" + i + "}", value);
                }
                else
                {
                    msg = msg.Replace("{" + i + "}", GameUtils.BytesToString(systemInfoData.arg[i]));
                }
            }

            // With a ranking attached, a dashed line is appended before the label is measured, so
            // SetRank's first row starts below it.
            if (systemInfoData.rank != null)
                msg += "\r\n------------------------------------------------------";
            // Stored before the translation choice, so the translate button always works from the
            // untranslated text.
            needTranMsg = msg;
            msgLab.text = "[3E1A05FF]" + (systemInfoData.isShowTranslated ? systemInfoData.messageTranslated : msg) + "[-]";
            // SetRank must run after msgLab.text is set, because it reads the label's printed
            // height to place the first row.
            if (systemInfoData.rank != null)
                SetRank(systemInfoData.rank.tRank);
            msgScroll.ResetPosition();
            // Only messages of type 7 offer the translate button.
            if (systemInfoData.type == 7)
            {
                BtnTrans.SetActive(true);
            }
            else
            {
                BtnTrans.SetActive(false);
            }
            if (systemInfoData.isShowTranslated)
            {
                msgLab.text = "[3E1A05FF]" + systemInfoData.messageTranslated + "[-]";
            }
            else
            {
                msgLab.text = "[3E1A05FF]" + msg + "[-]";
            }
        }
    }

    /// <summary>
    /// Takes a PropItem object from the "View" pool, fills it, parents it to the grid at 0.8 scale
    /// and records it in itemList; an empty list adds nothing. SetItem, SetEquip, SetNewEquip and
    /// SetMaterial below follow the same steps with their own id, count and type code.
    /// </summary>
    private void SetRes(List<FinanceInfo> res)
    {
        GameObject obj;
        Transform child;
        PropItem item;
        FinanceInfo r;
        Vector2 scale = Vector2.zero;
        scale.x = scale.y = 0.8f;
        int length = res.Count;
        for (int i = 0; i < length; i++)
        {
            obj = PoolManager.Instance.GetAtPool("View", "PropItem");
            item = new PropItem(obj);
            r = res[i];
            // Type code 1 marks a resource, with its value used as the count.
            item.SetItem(r.type, r.value, 1, ClickItem);
            child = obj.transform;
            itemGrid.AddChild(child);
            child.localScale = scale;
            itemList.Add(item);
        }
    }

    private void SetItem(List<Item> items)
    {
        GameObject obj;
        Transform child;
        PropItem item;
        Item r;
        Vector2 scale = Vector2.zero;
        scale.x = scale.y = 0.8f;
        int length = items.Count;
        for (int i = 0; i < length; i++)
        {
            obj = PoolManager.Instance.GetAtPool("View", "PropItem");
            item = new PropItem(obj);
            r = items[i];
            item.SetItem(r.item_id, r.item_num, 2, ClickItem);
            child = obj.transform;
            itemGrid.AddChild(child);
            child.localScale = scale;
            itemList.Add(item);
        }
    }

    /// <summary>
    /// Detaches each icon from the grid before disposing it, then clears the list so the next
    /// SetData starts empty.
    /// </summary>
    private void RemoveItem()
    {
        int length = itemList.Count;
        for (int i = 0; i < length; i++)
        {
            itemGrid.RemoveChild(itemList[i].transform);
            itemList[i].Dispose();
        }
        itemList.Clear();
    }

    private void SetEquip(List<PBEquipment> equips)
    {
        GameObject obj;
        Transform child;
        PropItem item;
        PBEquipment r;
        Vector2 scale = Vector2.zero;
        scale.x = scale.y = 0.8f;
        int length = equips.Count;
        for (int i = 0; i < length; i++)
        {
            obj = PoolManager.Instance.GetAtPool("View", "PropItem");
            item = new PropItem(obj);
            r = equips[i];
            item.SetItem(r.id, r.num, 3, ClickItem);
            child = obj.transform;
            itemGrid.AddChild(child);
            child.localScale = scale;
            itemList.Add(item);

        }
    }

    private void SetNewEquip(List<PBNewEquipment> equips)
    {
        GameObject obj;
        Transform child;
        PropItem item;
        PBNewEquipment r;
        Vector2 scale = Vector2.zero;
        scale.x = scale.y = 0.8f;
        int length = equips.Count;
        for (int i = 0; i < length; i++)
        {
            obj = PoolManager.Instance.GetAtPool("View", "PropItem");
            item = new PropItem(obj);
            r = equips[i];
            // New equipment is given by cigid alone, with a count of 0 and type code 4.
            item.SetItem(r.cigid, 0, 4, ClickItem);
            child = obj.transform;
            itemGrid.AddChild(child);
            child.localScale = scale;
            itemList.Add(item);

        }
    }

    private void SetMaterial(List<Dragon.Material> equips)
    {
        GameObject obj;
        Transform child;
        PropItem item;
        Dragon.Material r;
        Vector2 scale = Vector2.zero;
        scale.x = scale.y = 0.8f;
        int length = equips.Count;
        for (int i = 0; i < length; i++)
        {
            obj = PoolManager.Instance.GetAtPool("View", "PropItem");
            item = new PropItem(obj);
            r = equips[i];
            item.SetItem(r.id, r.num, 5, ClickItem);
            child = obj.transform;
            itemGrid.AddChild(child);
            child.localScale = scale;
            itemList.Add(item);

        }
    }

    /// <summary>
    /// Opens the detail view with the id, count and type code the icon was filled with.
    /// </summary>
    private void ClickItem(PropItem item)
    {
        UIManager.Instance.ShowView("ItemDetailsView", item.id, item.num, item.type);
    }

    /// <summary>
    /// A received reward gives the gray sprite and the RESISTREWARD_GOTIT text, otherwise the green
    /// sprite and the Claimed text; only the look changes, and OnClickRecv decides what a press
    /// does.
    /// </summary>
    private void SetRecvState()
    {
        if (systemInfoData != null)
        {
            if (systemInfoData.isRecv)
            {
                recvBtnSp.spriteName = "Btn_gray";
                recvBtnLab.text = LanguageManager.Instance.GetLanguage("RESISTREWARD_GOTIT");
            }
            else
            {
                recvBtnSp.spriteName = "Btn_green";
                recvBtnLab.text = LanguageManager.Instance.GetLanguage("Claimed");
            }
        }
    }

    /// <summary>
    /// Places one pooled row per entry under the message text inside the scroll, starting at the
    /// label's printed height and stepping 40 down per row. Example: a printed height of 200 puts
    /// rows at y = -200, -240, -280. Each row shows "rank.name" and the score.
    /// </summary>
    private void SetRank(List<MailRankInfo> list)
    {
        GameObject obj;
        Transform trans;
        MailRankInfo info;
        UILabel lab;
        Vector3 pos = Vector3.zero;
        int count = list.Count;
        int sy = -(int)msgLab.printedSize.y;
        for (int i = 0; i < count; i++)
        {
            info = list[i];
            obj = PoolManager.Instance.GetAtPool("View", "SystemInfoDetailsItem", msgScrollTf);
            trans = obj.transform;
            lab = trans.Find("Name").GetComponent<UILabel>();
            lab.text = info.rank + "." + GameUtils.BytesToString(info.name);

            lab = trans.Find("Num").GetComponent<UILabel>();
            lab.text = info.score.ToString();

            pos.y = sy;
            sy -= 40;
            trans.localPosition = pos;

            memberList.Add(obj);
        }
    }

    /// <summary>
    /// Returns the rank rows to the "SystemInfoDetailsItem" pool and clears the list.
    /// </summary>
    private void RemoveMember()
    {
        int count = memberList.Count;
        for (int i = 0; i < count; i++)
        {
            PoolManager.Instance.AddToPool("SystemInfoDetailsItem", memberList[i]);
        }
        memberList.Clear();
    }

    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.HideView("SystemInfoDetailsView");
        UIManager.Instance.ShowView("InformationView");
    }

    /// <summary>
    /// A reward that is still unclaimed blocks deletion with an alert; otherwise a confirmation
    /// dialog runs DeleteCallBack.
    /// </summary>
    private void OnClickDelete(GameObject obj)
    {
        if (systemInfoData != null)
        {
            if (systemInfoData.reward != null && !systemInfoData.isRecv)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg"), 260);
            }
            else
            {
                UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg2"), LanguageManager.Instance.GetLanguage("OK"), DeleteCallBack, true);
            }
        }
    }

    private void DeleteCallBack()
    {
        if (systemInfoData != null)
        {
            List<byte[]> list = new List<byte[]>();
            list.Add(systemInfoData.id);
            // Only the request is sent here; its answer (7204) takes the view back to the list.
            Client.Instance.ClientSender.UserDelMailReq(list, null, null);
        }
    }

    /// <summary>
    /// An already claimed reward only shows an alert. Otherwise guide step 405 is removed and a
    /// claim request for this message's id is sent; the button changes when message 2208 arrives.
    /// </summary>
    private void OnClickRecv(GameObject obj)
    {
        if (systemInfoData != null)
        {
            if (systemInfoData.isRecv)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("SystemInfoRecvMsg"), 260);
            }
            else
            {
                GuideManager.instance.Remove(405);
                List<byte[]> list = new List<byte[]>();
                list.Add(systemInfoData.id);
                Client.Instance.ClientSender.UserGiveMailRewardReq(list);
            }
        }
    }

    private void BtnTransCallBack(GameObject obj)
    {
        // The flag flips before the cache check. On the first press no translation is cached yet,
        // so it always starts a request, and the flag and the label change only when the HTTP
        // callback returns non-null data.
        systemInfoData.isShowTranslated = !systemInfoData.isShowTranslated;
        if (string.IsNullOrEmpty(systemInfoData.messageTranslated))
        {
            systemInfoData.isShowTranslated = false;
            Debuger.Log("需要翻译的内容：" + needTranMsg);
            string url = DatabaseManager.ChatDatabase.SetTranslateUrl(needTranMsg);
            HttpManager.instance.Send(url, null, (data) =>
            {
                Debuger.Log("http callback TranslateOneMessageCallBack");
                if (data != null)
                {
                    Debuger.Log(data.ToString());
                    List<string> result = DatabaseManager.ChatDatabase.ParseTranslateCallBack(data.ToString());
                    // Only the first parsed result is kept. It is cached on the data, so later
                    // presses toggle without another request.
                    systemInfoData.messageTranslated = result[0];
                    GameUtils.GetTextMapPos(ref systemInfoData.messageTranslated, "01aa02");
                    msgLab.text = "[3E1A05FF]" + systemInfoData.messageTranslated + "[-]";
                    systemInfoData.isShowTranslated = true;
                }
            });
        }
        else
        {
            // With a cached translation, each press just flips between it and needTranMsg.
            if (systemInfoData.isShowTranslated)
            {
                msgLab.text = "[3E1A05FF]" + systemInfoData.messageTranslated + "[-]";
            }
            else
            {
                msgLab.text = "[3E1A05FF]" + needTranMsg + "[-]";
            }
        }
    }
}
