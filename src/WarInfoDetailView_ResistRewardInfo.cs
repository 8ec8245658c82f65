/*
 * Shows the resist-reward row of a war report detail: the reward amount and a button that sends a
 * draw request for the report. SetData fills the row and registers it in the war-info database as
 * the current resist row. LockGetReward can then grey out and disable the button once the reward
 * has been drawn.
 */
using UnityEngine;

public class WarInfoDetailView_ResistRewardInfo : ScrollItem {

    [HideInInspector]
    public GameObject Btn_GetReward;
    [HideInInspector]
    public UILabel Lbl_Get;
    [HideInInspector]
    public UILabel Lbl_Title;
    [HideInInspector]
    public UILabel Lbl_Count;


    private UILabel lbl_LittleTitle;

    private WarInfoData warinfoData;

    void Awake() {
        Btn_GetReward = transform.Find("Btn_GetReward").gameObject;
        Lbl_Get = Btn_GetReward.transform.Find("Lbl_Get").GetComponent<UILabel>();
        Lbl_Title = transform.Find("ImgReward").Find("Lbl_Title").GetComponent<UILabel>();
        Lbl_Count = transform.Find("ImgDamond").Find("Lbl_Count").GetComponent<UILabel>();
        lbl_LittleTitle = transform.Find("Bg/Lbl_Title").GetComponent<UILabel>();

        // The background caption and the reward title show the same localized text. It is set once
        // here because it does not depend on the data.
        lbl_LittleTitle.text = LanguageManager.Instance.GetLanguage("ResistReward");
        Lbl_Title.text = LanguageManager.Instance.GetLanguage("ResistReward");
    }

    public override void SetData(ScrollData data) {
        gameObject.SetActive(true);

        warinfoData = data.data as WarInfoData;

        // Each SetData puts the button back in its clickable state, with the normal atlas and the
        // collider on, so a row reused for another report is not left locked.
        Lbl_Get.text = LanguageManager.Instance.GetLanguage("Claimed");

        Lbl_Count.text = "×" + warinfoData.ResistDamond;

        Btn_GetReward.GetComponent<UISprite>().atlas = ResourceManager.instance.GetAtlas("NCommon", "NCommon");

        Btn_GetReward.GetComponent<BoxCollider>().enabled = true;

        UIEventListener.Get(Btn_GetReward).onClick = OnclickGetReward;

        DatabaseManager.WarInfoDatabase.currentResistInfo = this;
    }

    void OnclickGetReward(GameObject go) {
        // The request carries the report's long id and the list's current sort type.
        Client.Instance.ClientSender.SendDrawWarReport(warinfoData.LongId, DatabaseManager.WarInfoDatabase.currentSortType);
    }

    public void LockGetReward() {
        Btn_GetReward.GetComponent<UISprite>().atlas = ResourceManager.instance.GetAtlas("NCommon", "NCommonGrey");
        Btn_GetReward.GetComponent<BoxCollider>().enabled = false;

        Lbl_Get.text = LanguageManager.Instance.GetLanguage("RESISTREWARD_GOTIT");
    }

    public override void Clear() {
        gameObject.SetActive(false);
        warinfoData = null;
    }
}
