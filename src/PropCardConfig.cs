/*
 * Wraps one card in a grid of up to nine cards, caches its child widgets and switches them to show
 * a reward item, a multiplier, or a hidden back. The owner places the card with SetPosition, then
 * reveals or hides it through the Set and Hide methods; every path that shows contents goes
 * through SetItemInfo. PlayTween scales the card forward, and when it finishes the card is filled
 * in and the tween plays back. A shuffle effect is created or cleared depending on what the card
 * shows. isOnclick is set true only by HidePropItem and is cleared by the other setters.
 */
using UnityEngine;
using System.Collections.Generic;

// 道具卡片的配置项
public class PropCardConfig
{
    private Transform trans;

    // 旋转
    TweenScale tween;

    // 道具
    public UISprite Img_Icon;
    public UISprite Img_bg;
    public UISprite Img_front;
    public GameObject tip;
    public UILabel Lbl_Tip;
    public GameObject Num;
    public UILabel Lbl_Num;
    public GameObject Hide;

    public int index;

    // 翻动区域
    GameObject go5;
    GameObject go10;
    GameObject Reward;

    public bool isOnclick = false;

    ChestConfig chestConfig;

    private ParticleEntity Effect_Shuffle2;

    public PropCardConfig(Transform tran, int index)
    {
        trans = tran;
        tween = tran.GetComponent<TweenScale>();

        Img_Icon = tran.Find("Reward/Spr_Icon").GetComponent<UISprite>();
        Img_bg = tran.Find("Reward/Spr_bg").GetComponent<UISprite>();
        Img_front = tran.Find("Reward/Spr_front").GetComponent<UISprite>();
        tip = tran.Find("Tip").gameObject;
        tip.SetActive(false);
        Lbl_Tip = tran.Find("Tip/Lbl_Tip").GetComponent<UILabel>();
        Num = tran.Find("Num").gameObject;
        Lbl_Num = tran.Find("Num/Lbl_Num").GetComponent<UILabel>();

        this.index = index;

        Lbl_Tip.text = LanguageManager.Instance.GetLanguage("RESISTREWARD_GOTIT");

        Hide = tran.Find("Hide").gameObject;

        go5 = tran.Find("5X").gameObject;
	    go10 = tran.Find("10X").gameObject;
	    Reward = trans.Find("Reward").gameObject;

	    isOnclick = false;
    }

    

    // 生成特效
    public void CreateEffect()
    {
        // The null check keeps a single shuffle effect per card; ClearEffect releases it and nulls
        // the field so it can be created again.
        if (Effect_Shuffle2 == null)
        {
            Effect_Shuffle2 = ParticleManager.instance.Add("Prefabs/Effect", "Effect_Shuffle2", -1, trans, true, true);
            Effect_Shuffle2.transform.localScale = Vector3.one;
        }
    }

    // 删除特效
    public void ClearEffect()
    {
        if (Effect_Shuffle2 != null)
        {
            ParticleManager.instance.Remove(Effect_Shuffle2);
            Effect_Shuffle2 = null;
        }
    }

    // 对卡片进行位置布局
    public void SetPosition()
    {
        // index is 1-based. For example, index 5 gives row i=1 and column j=1, so localPosition is
        // (10, -306). An index outside 1–9 keeps i=j=1.
        int i = 1;
        int j = 1;
        if (index <= 3)
        {
            i = 0;
            j = index - 1;
        }
        else if (index <= 6)
        {
            i = 1;
            j = index - 4;
        }
        else if (index <= 9)
        {
            i = 2;
            j = index - 7;
        }

        trans.localPosition = new Vector3(-194 + 204 * j, -102 - i * 204, 0);
    }


    // 设置新的道具
    public void SetNewPropItem(ChestConfig chestConfig)
    {
        trans.localScale = Vector3.one;
        Hide.SetActive(false);
        isOnclick = false;
        SetItemInfo(chestConfig);
    }

    // 设置道具
    public void SetPropItem(ChestConfig chestConfig)
    {
        trans.localScale = Vector3.one;
        Hide.SetActive(false);
        isOnclick = false;
        SetItemInfo(chestConfig);
    }

    // 隐藏未开启的
    public void HideLockPropItem()
    {
        trans.localScale = Vector3.one;
        isOnclick = false;

        Hide.SetActive(true);
    }

    // 隐藏
    public void HidePropItem()
    {
        trans.localScale = Vector3.one;
        isOnclick = true;
        Hide.SetActive(true);
    }

    // 显示道具
    public void SetShowPropItem(ChestConfig chestConfig, int index)
    {
        // 需要提示
        if (index > 0)
        {
            tip.SetActive(true);
        }
        else
        {
            tip.SetActive(false);
        }

        SetItemInfo(chestConfig);
    }

    // 设置道具信息
    void SetItemInfo(ChestConfig chestConfig)
    {
        // Every part is switched off first, so only the branch that matches type turns its own
        // parts back on. A type other than 1 or 2 leaves only the count text set.
        Hide.SetActive(false);
        go5.SetActive(false);
        go10.SetActive(false);
        Reward.SetActive(false);


        //  数量
        Lbl_Num.text = chestConfig.num.ToString();
        if (chestConfig.type == 1)
        {
            Reward.SetActive(true);
            Num.SetActive(true);
            Img_Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");

            ItemDatabase itemDB = DatabaseManager.ItemDatabase;
            Img_Icon.spriteName = itemDB.GetItemIcon(chestConfig.item);
            // Icons for item ids strictly between these two bounds are drawn at 1.2 scale.
            if (chestConfig.item > 1031200 && chestConfig.item < 1031217)
            {
                Img_Icon.transform.localScale = new Vector2(1.2f, 1.2f);
            }
            Img_bg.spriteName = itemDB.GetItemBgSpr(chestConfig.item);
            string front = itemDB.GetItemFrontSpr(chestConfig.item);
            // The front overlay is shown only when the item has a non-empty front sprite name.
            Img_front.gameObject.SetActive(!string.IsNullOrEmpty(front));
            Img_front.spriteName = front;
        }
        else if (chestConfig.type == 2)
        {
            Num.SetActive(false);
            // Only an overTimes of 5 or 10 shows a marker; any other value shows neither.
            if (chestConfig.overTimes == 5)
            {
                go5.SetActive(true);
            }
            else if (chestConfig.overTimes == 10)
            {
                go10.SetActive(true);
            }
            // Hide was deactivated at the top of this method, so at this point a multiplier card
            // gets the shuffle effect.
            if (!Hide.activeSelf)
            {
                CreateEffect();
            }
            else
            {
                ClearEffect();
            }
        }
    }

    // 播放动画
    public void PlayTween(ChestConfig chestConfig)
    {
        this.chestConfig = chestConfig;

        trans.localScale = Vector3.one;
        // Resetting before PlayForward makes the scale tween restart from its beginning on every
        // play.
        tween.ResetToBeginning();
        tween.PlayForward();

        // 回调
        if (tween.onFinished != null)
        {
            tween.SetOnFinished(TweenCallback);
        }

        // Each play also adds an Effect_Shuffle1 effect, which the card does not keep a reference
        // to.
        ParticleManager.instance.Add("Prefabs/Effect", "Effect_Shuffle1", 0, trans, true, true);
    }

    void TweenCallback()
    {
        // Finish callbacks are cleared first so that when the reverse play finishes it does not
        // call back here and fill the card a second time.
        tween.onFinished.Clear();
        SetPropItem(chestConfig);
        tween.PlayReverse();

        // Reward stays inactive for multiplier cards, so those cards get the shuffle effect after
        // the flip.
        if (!Reward.activeSelf)
        {
            CreateEffect();
        }
    }
}
