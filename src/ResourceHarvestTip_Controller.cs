/*
 * Shows a floating "+value" label that follows a world transform on screen. SetTip sets the text
 * and restarts the alpha, scale and label-position tweens, and Update repositions the label every
 * frame. When the alpha tween finishes, DestroyTip returns the object to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceHarvestTip_Controller : MonoBehaviour
{
    private TweenAlpha tweenAlpha;
    private TweenScale tweenScale;
    private TweenPosition lableTweenPos;
    private UILabel Lbl_Tip;
    private Transform target;

    void Awake()
    {
        tweenAlpha = GetComponent<TweenAlpha>();
        tweenScale = GetComponent<TweenScale>();
        Lbl_Tip = transform.Find("Lbl_Tip").GetComponent<UILabel>();
        lableTweenPos = transform.Find("Lbl_Tip").GetComponent<TweenPosition>();
        target = null;
        // The tweens stay idle until SetTip restarts them, and the end of the alpha tween decides
        // when the tip is recycled.
        tweenAlpha.enabled = false;
        tweenScale.enabled = false;
        EventDelegate.Add(tweenAlpha.onFinished, DestroyTip);

    }

    public void SetTip(eProperty type, string value, Transform buildTrans, bool isDoublePrice, string fontColor, int fontSize)
    {
        value = "+" + value;
        Lbl_Tip.fontSize = 25;
        Lbl_Tip.text = string.Format("[3CDC14]{0}[-]", value);
        // The default is green at size 25, and the double-price case uses the caller's hex color
        // and size instead.
        if (isDoublePrice)
        {
            Lbl_Tip.text = string.Format("["+ fontColor +"]{0}[-]", value);
            Lbl_Tip.fontSize = fontSize;
        }
        target = buildTrans;
        tweenAlpha.ResetToBeginning();
        tweenScale.ResetToBeginning();
        lableTweenPos.ResetToBeginning();
        tweenAlpha.PlayForward();
        tweenScale.PlayForward();
        lableTweenPos.PlayForward();
    }
    Vector3 mPos;
    void Update()
    {
        // The main camera gives a screen point and the UI camera maps it back to UI space. With no
        // target, the previous mPos is reused.
        if (target != null)
        {
            mPos = GameMain.MainCamera.WorldToScreenPoint(target.position);
        }
        mPos = UIManager.UICamera.ScreenToWorldPoint(mPos);
        mPos.z = 0f;
        transform.position = mPos;
    }

    void DestroyTip()
    {
        List<GameObject> listTips = ResourceHarvestManager.Instance.listTips;
        for(int i = 0; i < listTips.Count; i++)
        {
            if(listTips[i] == gameObject)
            {
                PoolManager.Instance.AddToPool("ResourceHarvestTip", listTips[i]);
                // Breaking right after Remove stops the index loop from running on a shifted list.
                // A tip missing from the list is never pooled.
                listTips.Remove(listTips[i]);
                break;
            }
        }
    }
}
