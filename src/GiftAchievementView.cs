/*
 * Shows one achievement gift: its title, its gem reward drawn as digit sprites, and a scroll list
 * with one row per reward entry. It lets the player claim the gift once the task is complete. Each
 * Enable needs a TaskData as data[0]; Init reads that task's gift config and status, and ShowInfo
 * then builds rows from the config's semicolon-separated rewardItem. Claiming sends a task-draw
 * request, and message 9009 greys the claim button and hides the view. The 9009 listener exists
 * only between Enable and Dormancy, and Dormancy also empties the scroll list.
 */
using System.Collections.Generic;
using UnityEngine;
[UIAttribute (Layer = UILayer.Secondary, IsFull = true)]
public class GiftAchievementView : View, IMessage {
    private GameObject mBtnBack;
    /// <summary>
    /// Holds the sprites Spr_Num1 to Spr_Num5 in that order; SetPicNum uses entry i for the i-th
    /// character of the reward text.
    /// </summary>
    private List <UISprite> mSprNum = new List <UISprite> ();
    private UISprite mSprDiamond;
    private UILabel mLabTitle;
    private GameObject mBtnFree;
    private GameObject mBtnFreeGray;
    private GiftType mGiftType = GiftType.Contruction;
    private UIPanel mPanel;
    private ScrollController mScrollController;
    private List <ScrollData> mScrollDataList;
    private eTaskStatus mTaskStatus;
    private GiftConfig mGiftCfg;
    private int mGiftID;
    private TaskData task;

    protected override void Start () {
        mBtnBack = GetChild ("Center/Mask").gameObject;
        mSprDiamond = GetChild ("Center/Center/Spr_diamond").GetComponent <UISprite> ();
        for (int i = 1; i <= 5; i++) {
            mSprNum.Add (GetChild ("Center/Center/Spr_Num" + i).GetComponent <UISprite> ());
        }
        mLabTitle = GetChild ("Center/Center/Title/Lab_Title").GetComponent <UILabel> ();
        mBtnFree = GetChild ("Center/Center/Container/Btn_Free").gameObject;
        mBtnFreeGray = GetChild ("Center/Center/Container/Btn_FreeGray").gameObject;
        mScrollController = GetChild ("Center/Center/Scroll").GetComponent <ScrollController> ();
        mPanel = GetChild ("Center/Center/Scroll").GetComponent <UIPanel> ();
        // Both lookups read the same Scroll child, so this reassignment yields the
        // ScrollController of the same object as before.
        mScrollController = mPanel.transform.GetComponent <ScrollController> ();
        mScrollController.AddPrefab ("GiftAchievementItem", ResourceManager.instance.GetABResource ("View", "GiftAchievementItem"));
        mScrollDataList = new List <ScrollData> ();
        // All digit sprites start hidden, and SetPicNum turns on only as many as the reward has
        // characters.
        for (int i = 0, length = mSprNum.Count; i < length; i++) {
            mSprNum[i].gameObject.SetActive (false);
        }

        UIEventListener.Get (mBtnBack).onClick = OnClickBack;
        UIEventListener.Get (mBtnFree).onClick = OnClickFree;
    }

    protected override void Enable (params object[] data) {
        Message.instance.Add (9009, this);
        Init (data);
        ShowInfo ();
        // The base Enable runs only after this view's content has been filled in.
        base.Enable (data);
    }

    protected override void Adaptive () {
        mScrollController.SetParent (mScrollController.gameObject);
    }

    protected override void Dormancy () {
        UIManager.Instance.RemoveLinkContentByName ("GiftAchievementView");
        Message.instance.Remove (9009, this);
        // Clearing both the data list and the controller rows means the next Enable rebuilds the
        // list from its own task, with nothing left from the previous one.
        mScrollDataList.Clear ();
        mScrollController.Clear (true);
    }

    private void Init (params object[] data) {
        // data[0] must be a TaskData. Any other type gives null here, and reading
        // task.achievementCfg on the next line then throws.
        task = data[0] as TaskData;
        mGiftCfg = DatabaseManager.GiftDatabase.GetGiftConfig (task.achievementCfg.gift);
        // When no gift config is found, the title and the digits keep whatever the previous
        // showing set.
        if (mGiftCfg != null) {
            mLabTitle.text = LanguageManager.Instance.GetLanguage (mGiftCfg.name.ToString ());
            // The gem count is passed as its decimal string so each character maps to one sprite.
            // For example, 250 lights three sprites named num_2, num_5 and num_0.
            SetPicNum (mGiftCfg.rewardGem.ToString ());
        }

        mTaskStatus = task.Status;
        // Only the Complete status shows the active claim button. Any other status shows the grey
        // button, which has no click handler in this view.
        bool hasGift = mTaskStatus == eTaskStatus.Complete;
        mBtnFree.SetActive (hasGift);
        mBtnFreeGray.SetActive (!hasGift);
    }

    private void ShowInfo () {
        mScrollDataList.Clear ();
        // Each ';'-separated piece becomes one 500 by 70 row whose data is the raw piece. For
        // example, "a;b" yields two rows.
        string[] strReward = mGiftCfg.rewardItem.Split (';');
        for (int i = 0, len = strReward.Length; i < len; i++) {
            mScrollDataList.Add (new ScrollData ("GiftAchievementItem", 500f, 70f, strReward[i], -255f));
        }
        mScrollController.SetData (mScrollDataList, true);
    }

    public void RecvMsg (int cmd, params object[] data) {
        // Only command 9009 is handled, and its data is not read.
        if (cmd == 9009) {
            RefreshGiftStatus ();
        }
    }

    private void OnClickBack (GameObject go) {
        UIManager.Instance.HideView ("GiftAchievementView");
    }

    private void OnClickFree (GameObject go) {
        // The task type is narrowed to a byte for the request.
        Client.Instance.ClientSender.SendTaskDraw (task.ID, (byte) task.TaskType);
    }

    /// <summary>
    /// The buttons are swapped and the view is hidden at once; the next Enable recomputes both
    /// buttons from the task status anyway.
    /// </summary>
    private void RefreshGiftStatus () {
        mBtnFree.SetActive (false);
        mBtnFreeGray.SetActive (true);
        UIManager.Instance.HideView ("GiftAchievementView");
    }

    /// <summary>
    /// Maps star levels 1 to 3 to the three gift types and stores the result in mGiftType. Any
    /// other level returns the type stored last, which is Contruction initially.
    /// </summary>
    private GiftType GetGiftType (
        int starLv) {
        switch (starLv) {
            case 1:
                mGiftType = GiftType.Contruction; // 建设大师
                break;
            case 2:
                mGiftType = GiftType.Army; //军队大师
                break;
            case 3:
                mGiftType = GiftType.Techonology; //科技大师
                break;
        }
        return mGiftType;
    }

    private void SetPicNum (string num) {
        // Sprite i is set to "num_" plus character i from the NCommon atlas. The second loop hides
        // the sprites beyond the string's length, so a shorter value shown after a longer one
        // leaves no stale digits.
        for (int i = 0, length = num.Length; i < length; i++) {
            mSprNum[i].gameObject.SetActive (true);
            mSprNum[i].atlas = ResourceManager.instance.GetAtlas ("NCommon", "NCommon");
            mSprNum[i].spriteName = "num_" + num.Substring (i, 1);
        }
        for (int i = num.Length, length = mSprNum.Count; i < length; i++) {
            mSprNum[i].gameObject.SetActive (false);
        }
    }

    private enum GiftType {
        Contruction = 1320101,
            Army = 1320102,
            Techonology = 1320103
    }

}
