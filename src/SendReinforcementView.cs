/*
 * Shows the embassy reinforcement panel. Between Enable and Dormancy it listens for
 * MSG_ARMY_REINFORCE_COUNT_CHANGE, which carries the current army count, the limit and whether the
 * player has already sent. SetPanelInfo stores these values, fills the progress bar and label, and
 * picks a grey or normal button atlas. The send button either shows an alert (already sent or
 * full) or opens the battle view aimed at the embassy position with the remaining capacity. Back
 * clears the stored values and hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Pupop)]
public class SendReinforcementView : View,IMessage
{
    UILabel Lbl_Title;
    UILabel Lbl_Tip1;
    UILabel Lbl_Tip2;
    UISlider ReinforcementProgress;
    UILabel Lbl_Progress;
    UILabel Lbl_Send;
    GameObject Btn_Send;
    UISprite btnSprite;

    int armyCount;
    int armyLimit;
    /// <summary>
    /// Starts true, so sending is refused until a count message has arrived.
    /// </summary>
    bool hasSend = true;

    protected override void Start()
    {
        Lbl_Title = GetChild("Center/BackGround/Lbl_Title").GetComponent<UILabel>();
        Lbl_Tip1 = GetChild("Center/BackGround/Lbl_Tip1").GetComponent<UILabel>();
        Lbl_Tip2 = GetChild("Center/BackGround/Lbl_Tip2").GetComponent<UILabel>();
        ReinforcementProgress = GetChild("Center/BackGround/ReinforcementProgress").GetComponent<UISlider>();
        Lbl_Progress = GetChild("Center/BackGround/ReinforcementProgress/Lbl_Progress").GetComponent<UILabel>();
        Lbl_Send = GetChild("Center/BackGround/Btn_Send/Lbl_Send").GetComponent<UILabel>();
        Btn_Send = GetChild("Center/BackGround/Btn_Send").gameObject;
        btnSprite = Btn_Send.GetComponent<UISprite>();

        UIEventListener.Get(Btn_Send).onClick = SendArmyOnclick;
        UIEventListener.Get(GetChild("Center/Btn_Back").gameObject).onClick = BackOnclick;


        Lbl_Title.text = LanguageManager.Instance.GetLanguage("ArmyHelp");
        Lbl_Tip1.text = LanguageManager.Instance.GetLanguage("SendReinforcementTip1");
        Lbl_Tip2.text = LanguageManager.Instance.GetLanguage("SendReinforcementTip2");
        Lbl_Send.text = LanguageManager.Instance.GetLanguage("Dispatch");

    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add((int)MessageID.MSG_ARMY_REINFORCE_COUNT_CHANGE, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.MSG_ARMY_REINFORCE_COUNT_CHANGE, this);
    }

    void BackOnclick(GameObject go)
    {
        // Returns to the refused state so a stale count can't be used before the next message
        // refills the panel.
        hasSend = true;
        armyCount = 0;
        armyLimit = 0;
        Lbl_Progress.text = string.Empty;
        ReinforcementProgress.value = 0;
        UIManager.Instance.HideView(MainUIController.SendReinforcementView);
    }

    void SendArmyOnclick(GameObject go)
    {
        if (hasSend)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("Tip_EmbassyHasSent"), 260);
        }
        else if (armyCount == armyLimit)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("Tip_EmbassyFull"), 260);
        }
        else
        {
            string name = LanguageManager.Instance.GetLanguage("MapOperateAttack");
            // The last argument is the free capacity; a limit of 100 and a count of 30 pass 70.
            UIManager.Instance.ShowView(MainUIController.BattleView, DatabaseManager.EmbassyDatabase.posX, DatabaseManager.EmbassyDatabase.posY
                , name, BattleType.ArmyHelp, armyLimit - armyCount);
        }
    }

    void SetPanelInfo(int armyCount, int armyLimit, bool isSend)
    {
        this.armyCount = armyCount;
        this.armyLimit = armyLimit;
        hasSend = isSend;
        ReinforcementProgress.value = 0;
        // Divides only for a positive count. 30 of 100 gives 0.3, and 0 leaves the bar empty.
        if (armyCount > 0)
        {
            float progress = (float)armyCount / armyLimit;
            ReinforcementProgress.value = progress;
        }
        Lbl_Progress.text = armyCount + "/" + armyLimit;
        // Uses the grey atlas under the same two conditions that make SendArmyOnclick refuse.
        if (hasSend)
        {
            btnSprite.atlas = ResourceManager.instance.GetAtlas(MainUIController.NCommon, MainUIController.NCommonGrey);
        }
        else if (armyCount == armyLimit)
        {
            btnSprite.atlas = ResourceManager.instance.GetAtlas(MainUIController.NCommon, MainUIController.NCommonGrey);
        }
        else
        {
            btnSprite.atlas = ResourceManager.instance.GetAtlas(MainUIController.NCommon, MainUIController.NCommon);
        }
    }


    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case (int)MessageID.MSG_ARMY_REINFORCE_COUNT_CHANGE:
                {
                    // Message data must be int, int, bool in that order; the casts unbox directly.
                    SetPanelInfo((int)data[0], (int)data[1], (bool)data[2]);
                }
                break;
        }
    }
}
