/*
 * Flies experience and power particles from world positions to their UI targets and counts the
 * shown fight value up in steps. It is one shared instance; Init must supply the transforms,
 * labels and tween before the effect methods run. PowerUpEffect computes a step and starts a
 * single repeating timer, PowerUpCallback adds that step each powerGap seconds, and EndEffect
 * stops the timer and restores the real label.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExpAndPowerManager
{
    public Transform expTrans;
    public Transform powerTrans;

    private Transform fightTrans;
    public UILabel lbl_FightValue;
    public UILabel lbl_FightValueEffect;
    public TweenScale scaleAnimation;

    public List<ExpAndPowerEffectController> effectList = new List<ExpAndPowerEffectController>();

    private int timeId;
    private float startTime;
    private float powerDuration = 1.0f;
    private float powerGap = 0.1f;

    private int lastValue;
    private int current;
    private int upRange = 1;
    public static readonly ExpAndPowerManager Instance = new ExpAndPowerManager();
    public void Init(Transform fightTrans, Transform expTrans, Transform powerTrans, UILabel lbl_FightValue, UILabel lbl_FightValueEffect, TweenScale scaleAnimation)
    {
        this.fightTrans = fightTrans;
        this.expTrans = expTrans;
        this.powerTrans = powerTrans;
        this.lbl_FightValue = lbl_FightValue;
        this.lbl_FightValueEffect = lbl_FightValueEffect;
        this.scaleAnimation = scaleAnimation;
    }

    public void CreateEffect(EffectType type, Vector3 pos)
    {
        string path = string.Empty;
        Transform target = null;
        switch (type)
        {
            case EffectType.Exp:
                path = "Eft_Exp";
                target = Instance.expTrans;
                break;
            case EffectType.Power:
                path = "Eft_Power";
                target = Instance.powerTrans;
                break;
        }
        // The world point goes to screen space through the main camera and back out through the UI
        // camera, with z flattened to 0, so the particle starts at the matching UI spot.
        Vector3 scPos = GameMain.MainCamera.WorldToScreenPoint(pos);
        scPos = UIManager.UICamera.ScreenToWorldPoint(scPos);
        scPos.z = 0;
        var eft = ParticleManager.instance.Add("Prefabs/Effect", path, -1, GameMain.GameEffect, scPos, Quaternion.identity, false, false);
        ExpAndPowerEffectController eftCtl = eft.transform.GetComponent<ExpAndPowerEffectController>();
        effectList.Add(eftCtl);
        eftCtl.Init(target,type,eft);
    }

    //战斗力提升的表现
    public void PowerUpEffect(int last, int current)
    {
        ParticleManager.instance.Add("Prefabs/Effect", "Eft_PowerTip", 0, fightTrans, false, true);
        // lastValue only grows, so a call during a running count continues from the shown value
        // instead of jumping back.
        if (last >= lastValue)
        {
            lastValue = last;
        }
        this.current = current;
        if (current <= lastValue)
        {
            OpenFightEffect(false);
            return;
        }
        // The gap is split over the number of gaps that fit into powerDuration: with 10 steps,
        // 5000 to 6000 moves 100 per tick; a gap below the step count gives 0 and ends at once.
        upRange = (current - lastValue) / (int)(powerDuration / powerGap);
        if (upRange == 0)
        {
            EndEffect();
            return;
        }
        startTime = Time.realtimeSinceStartup;
        // Only one timer runs; a later call just updates the target and step it uses.
        if (timeId == 0)
        {
            timeId = TimerManager.instance.Add(PowerUpCallback, 0.01f, int.MaxValue, true);
        }
    }

    private void PowerUpCallback(int value)
    {
        if (Time.realtimeSinceStartup - startTime >= powerGap)
        {
            startTime = Time.realtimeSinceStartup;
            // The last step may overshoot; the next tick clamps to current and ends.
            if (lastValue >= current)
            {
                lastValue = current;
                EndEffect();
            }
            else
            {
                lastValue += upRange;
                lbl_FightValueEffect.text = MathUtil.SetDiamondNum(lastValue);
            }
        }
    }

    //设置真实UI或特效UI为活动状态
    public void OpenFightEffect(bool isOpen)
    {
        lbl_FightValueEffect.gameObject.SetActive(isOpen);
        lbl_FightValue.gameObject.SetActive(!isOpen);
    }

    //结束战斗力显示表现
    private void EndEffect()
    {
        RemoveTimer();
        lastValue = current;
        OpenFightEffect(false);
        scaleAnimation.ResetToBeginning();
        scaleAnimation.PlayForward();
    }

    public void RemoveEft(ExpAndPowerEffectController eftCtl)
    {
        if (effectList.Contains(eftCtl))
        {
            eftCtl.Clear();
            effectList.Remove(eftCtl);
        }
    }

    public void Clear()
    {
        for (int i = 0; i < effectList.Count; i++)
        {
            effectList[i].Clear();
        }
        effectList.Clear();
        RemoveTimer();
    }

    public void RemoveTimer()
    {
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;
        }
    }
}
