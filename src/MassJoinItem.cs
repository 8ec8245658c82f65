/*
 * Pooled row in the gather list that lets the player join an open slot. SetItem stores the
 * remaining capacities that MassView computes. A click on the row checks them in order and either
 * shows an alert or opens BattleView in join mode with the target, the gather id and the limits,
 * then closes MassView. Dispose returns the row to the pool.
 */
using UnityEngine;

public class MassJoinItem : MonoBehaviour
{
    private Transform trans;
    private GameObject Btn_Join;
    private UILabel Lbl_Tip;
    private byte[] gatherId;
    private long gatherUid;
    private int tarX;
    private int tarY;
    private int armyLimit;
    private int teamLimit;
    private int sendTeamLimit;
    private bool isCaptain;
    private int gathType;
    private int maxMachine;
    private int siegeLimit;

    void Awake()
    {
        trans = transform;
        Btn_Join = trans.Find("Btn_Join").gameObject;
        Lbl_Tip = trans.Find("Lbl_Tip").GetComponent<UILabel>();

        // The listener sits on the row's own GameObject, so a click anywhere on the row joins;
        // Btn_Join gets no handler here.
        UIEventListener.Get(gameObject).onClick = OnclickJoin;
    }

    //id 收集id，uid发起人的主城uid，tarX目标x，tarY目标y，armyLimit可出战数，teamLimit小队剩余上限，sendTeamLimit出征小队剩余上限
    public void SetItem(byte[] gatherId, long gatherUid, int tarX, int tarY, int armyLimit, int teamLimit, int sendTeamLimit, bool isCaptain, int gathType, int maxMachine, int siegeLimit)
    {
        Lbl_Tip.text = LanguageManager.Instance.GetLanguage("MassJoinYes");
        this.gatherId = gatherId;
        this.gatherUid = gatherUid;
        this.tarX = tarX;
        this.tarY = tarY;
        this.armyLimit = armyLimit;
        this.teamLimit = teamLimit;
        this.sendTeamLimit = sendTeamLimit;
        this.isCaptain = isCaptain;
        this.gathType = gathType;
        this.maxMachine = maxMachine;
        this.siegeLimit = siegeLimit;
    }

    void OnclickJoin(GameObject go)
    {
        // Joining is blocked here only when both ordinary army slots and siege slots are used up.
        // With armyLimit 0 but siegeLimit 2, this check passes.
        if (armyLimit <= 0 && siegeLimit <= 0)
        {
            //  出战小队上限已满
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MassArmyLimitTip"), 260);
        }
        else if (teamLimit <= 0)
        {
            // 集结剩余部队已满
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MassTeamLimitTip"), 260);
        }
        else if (sendTeamLimit <= 0)
        {
            // 出征小队上限已满
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MassMyTeamLimitTip"), 260);
        }
        else
        {
            string btnTxt = LanguageManager.Instance.GetLanguage("MapOperateAttack");
            // armyLimit and siegeLimit are remaining counts, not totals, so BattleView receives
            // what can still be sent.
            UIManager.Instance.ShowView("BattleView", tarX, tarY, btnTxt, BattleType.ArmyMassJoin, armyLimit, gatherId, gatherUid, gathType, siegeLimit);
            UIManager.Instance.HideView("MassView");
        }
    }

    public void Dispose()
    {
        PoolManager.Instance.AddToPool("MassJoinItem", gameObject);
    }
}
