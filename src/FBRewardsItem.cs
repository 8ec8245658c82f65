/*
 * Shows one reward chest on a progress bar. SetData records the gift and callback, rotates the
 * item and places it along the bar in proportion to its threshold, then sets the opened state and
 * the claim effect. Clicking the closed chest passes the row type, threshold and gift to the
 * callback.
 */
using UnityEngine;
using System;
using Dragon;

public class FBRewardsItem : MonoBehaviour 
{
    private UILabel labNum;
    private GameObject showGo;
    private GameObject openGo;
    private Action<int,int,InviteGift> callback;
    private InviteGift gift;

    private FBInviteItem.eOperate operate;
    private int showNum;
    private GameObject effect;
    void Awake()
    {
        labNum = transform.Find("Label").GetComponent<UILabel>();
        showGo = transform.Find("show").gameObject;
        openGo = transform.Find("open").gameObject;

        UIEventListener.Get(showGo).onClick = OnClickBtn;
    }
    public void SetData(FBInviteItem.eOperate operate,Transform parent, int showNum, int max, int current, InviteGift gift, Action<int,int,InviteGift> action)
    {
        this.operate = operate;
        this.showNum = showNum;
        this.callback = action;
        this.gift = gift;

        transform.localEulerAngles = Vector3.forward * 90;
        Expand.SetLocalPositionX(transform, 19);
        // For example, threshold 10 on a row whose last threshold is 20 sits at y 250.
        Expand.SetLocalPositionY(transform, (float)showNum / max * 500);
        labNum.text = showNum.ToString();
        OpenReward(gift.giftGet == 1);
        SetEft(gift.giftGet == 1,current);
    }
    private void OnClickBtn(GameObject go)
    {
        // 1 stands for Up and 2 for Down. FBInviteView.DrawComplete depends on this mapping.
        int type = operate == FBInviteItem.eOperate.Up ? 1 : 2;
        if(callback!=null)
        {
            callback(type,showNum,gift);
        }
    }
    public void OpenReward(bool isOpen)
    {
        showGo.SetActive(!isOpen);
        openGo.SetActive(isOpen);
    }
    public void SetEft(bool isOpen,int current)
    {
        // The effect shows only for an unopened gift whose threshold current has reached. It is
        // created once and returned to its pool whenever the condition fails.
        bool flag = !isOpen && current >= showNum;
        if(effect==null&& flag)
        {
            effect = PoolManager.Instance.GetAtPool("Prefabs/Effect/Eft_Baoxiang",showGo.transform);
        }
        else if (!flag)
        {
            ClearEft();
        }
    }
    private void ClearEft()
    {
        if (effect != null)
        {
            PoolManager.Instance.AddToPool("Prefabs/Effect/Eft_Baoxiang", effect);
            effect = null;
        }
    }
    public void Dispose()
    {
        ClearEft();
        PoolManager.Instance.AddToPool("FBRewardsItem", gameObject);
    }
}
