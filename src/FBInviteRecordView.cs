/*
 * Lists invited users. Enable takes a list of UserInviteInfo, pulls one pooled FBInviteRecordItem
 * per entry under the grid and lays them out. Dormancy returns them all, so the next Enable starts
 * from an empty list. Start binds the back button and localizes the title and column headers.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class FBInviteRecordView : View
{
	private UIScrollView mScroll;
	private UIGrid mGrid;

	private List<FBInviteRecordItem> recordItems;

    protected override void Start()
    {
        recordItems = new List<FBInviteRecordItem>();
        mScroll = GetChild("Top/UIScrollView").GetComponent<UIScrollView>();
        mGrid = GetChild("Top/UIScrollView/UIGrid").GetComponent<UIGrid>();

        UIEventListener.Get(GetChild("Top/Title/Btn_Back")).onClick = OnClickBack;
        UILabel lab_title= GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        lab_title.text = LanguageManager.Instance.GetLanguage("FBInviteRecord");
        lab_title = GetChild("Top/bg/bg3/Lab_serverId").GetComponent<UILabel>();
        lab_title.text = LanguageManager.Instance.GetLanguage("ServerId");
        lab_title = GetChild("Top/bg/bg3/Lab_name").GetComponent<UILabel>();
        lab_title.text = LanguageManager.Instance.GetLanguage("NickName");
        lab_title = GetChild("Top/bg/bg3/Lab_castleLevel").GetComponent<UILabel>();
        lab_title.text = LanguageManager.Instance.GetLanguage("Castle");
    }

    protected override void Adaptive()
    {
        // Stretches the scroll panel by the extra device height and moves its center down by half
        // of that, which leaves its top edge in place. For example, 100 extra pixels gives a rect
        // 100 taller, centered at -50.
        int offset = GameMain.deviceHeight - GameMain.designHeight;
        UIPanel panel = mScroll.GetComponent<UIPanel>();
        panel.SetRect(0, -offset * 0.5f, panel.width, panel.height + offset);
    }
    protected override void Enable(params object[] data)
    {
        // data[0] must be the list. Anything else gives null, and SetItem throws on infos.Count.
        SetItem(data[0] as List<UserInviteInfo>);
    }
    protected override void Dormancy()
    {
        int count = recordItems.Count;
        for (int i = 0; i < count; i++)
        {
            recordItems[i].Dispose();
        }
        recordItems.Clear();
    }
    private void SetItem(List<UserInviteInfo> infos)
    {
        int count = infos.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject itemGo = PoolManager.Instance.GetAtPool("View", "FBInviteRecordItem", mGrid.transform);
            FBInviteRecordItem item = itemGo.GetComponent<FBInviteRecordItem>();
            // A freshly pooled object may lack the component, so it is added on first use.
            if (item == null)
            {
                item = itemGo.AddComponent<FBInviteRecordItem>();
            }
            item.SetData(infos[i]);
            recordItems.Add(item);
        }
        // The grid and scroll are reset only after all rows exist, so the layout covers every row
        // and the view starts at the top.
        mGrid.Reposition();
        mScroll.ResetPosition();

    }
    private void OnClickBack(GameObject go)
    {
        // The back button sends a request for invite info rather than closing the view here.
        Client.Instance.ClientSender.UserInviteInfoReq();
    }
}
