/*
 * Builds one progress row of invite rewards. SetData sizes a fill bar against the last threshold,
 * pulls one pooled FBRewardsItem per gift onto the bar, tracks each one by gift id and then fills
 * the two labels. DrawComplete later marks one tracked reward as opened. Dispose returns every
 * reward before the row itself goes back to the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;

public class FBInviteItem : MonoBehaviour 
{
    public enum eOperate:byte
    {
        Up,
        Down,
    }
    private UILabel lab1;
    private UILabel lab2;
    private UISprite progress;

    private Transform rewardParent;
    /// <summary>
    /// Keyed by giftID so that DrawComplete can find the reward a server reply names. A repeated id
    /// keeps only the later item.
    /// </summary>
    private Dictionary<int, FBRewardsItem> rewards;

    private eOperate operate;

    void Awake() {
        rewards = new Dictionary<int, FBRewardsItem>();
        lab1 = transform.Find("Lab1").GetComponent<UILabel>();
        lab2 = transform.Find("Lab2").GetComponent<UILabel>();
        rewardParent = transform.Find("Progress/Foreground");
        progress = transform.Find("Progress/Foreground").GetComponent<UISprite>();
    }
    /// <summary>
    /// gifts must be non-empty and shows must hold at least gifts.Count thresholds, because
    /// shows[count - 1] and shows[i] are indexed by gift count.
    /// </summary>
    public void SetData(eOperate operate,int current, List<int> shows, List<InviteGift> gifts,Action<int,int,InviteGift> action)
    {
        this.operate = operate;
        int count = gifts.Count;
        int show = shows[count - 1];
        // For example, with shows [5,10,20], three gifts and current 10, the bar is filled to
        // 10/20 = 0.5.
        progress.fillAmount = (float)current / show;
        for (int i = 0; i < gifts.Count; i++)
        {
            GameObject rewardGo = PoolManager.Instance.GetAtPool("View", "FBRewardsItem", rewardParent);
            FBRewardsItem item = rewardGo.GetComponent<FBRewardsItem>();
            if (item == null)
            {
                item = rewardGo.AddComponent<FBRewardsItem>();
            }
            item.SetData(operate,rewardParent, shows[i], show, current, gifts[i],action);
            rewards[gifts[i].giftID] = item;
        }
        SetLabel(operate, current,shows);
    }
    public void DrawComplete(int id)
    {
        FBRewardsItem item;
        if(rewards.TryGetValue(id,out item))
        {
            // Because isOpen is true, SetEft's flag is false and any claim effect is removed.
            item.OpenReward(true);
            item.SetEft(true, 0);
        }
    }

    /// <summary>
    /// The label shows the distance to the next threshold above current. With [5,10,20] and current
    /// 7 it shows 3, and it stays 0 once current meets every threshold.
    /// </summary>
    private void SetLabel(eOperate operate, int current, List<int> shows)
    {
        int show = 0;
        for (int i = 0; i < shows.Count; i++)
        {
            if (current < shows[i])
            {
                show = shows[i] - current;
                break;
            }
        }
        if (operate == eOperate.Up)
        {
            lab1.text = string.Format(LanguageManager.Instance.GetLanguage("FBInviteShow1"), show);
            lab2.text = string.Format(LanguageManager.Instance.GetLanguage("FBInviteShow3"),5);
        }
        else 
        {
            lab1.text = LanguageManager.Instance.GetLanguage("FBInviteShow4");
            lab2.text = string.Format(LanguageManager.Instance.GetLanguage("FBInviteShow5"), 1);
        }
    }
    public void Dispose()
    {
        int count = rewards.Count;
        foreach (FBRewardsItem item in rewards.Values)
        {
            item.Dispose();
        }
        rewards.Clear();
        PoolManager.Instance.AddToPool("FBInviteItem", gameObject);
    }
}
