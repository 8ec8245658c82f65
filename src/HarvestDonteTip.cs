/*
 * Shows a "+value" label that follows a building on screen and, once its alpha tween finishes,
 * returns itself to the pool under "HarvestDonteTip".
 */
using UnityEngine;

public class HarvestDonteTip : MonoBehaviour {
	//收取建筑资源时候的提示
	private TweenAlpha tweenAlpha;
	private TweenPosition lableTweenPos;
	private UILabel LabNum;
	private Transform target;
	private Vector3 mPos;

	void Awake(){
		tweenAlpha=this.GetComponent<TweenAlpha>();
		LabNum=transform.Find("Lab_num").GetComponent<UILabel>();
		lableTweenPos=transform.Find("Lab_num").GetComponent<TweenPosition>();
		target=null;
		tweenAlpha.enabled=false;
		EventDelegate.Add(tweenAlpha.onFinished,DestroyTip);

	}

	public void SetTip(int value,Transform buildTrans){
		LabNum.text = string.Format("+{0}",value);
		target = buildTrans;
		// Rewinding both tweens lets a pooled tip play again from the start; a value of 25 shows
		// as "+25".
		tweenAlpha.ResetToBeginning();
		lableTweenPos.ResetToBeginning();
		tweenAlpha.PlayForward();
		lableTweenPos.PlayForward();
	}

	void Update(){
		if(target!=null){
			// Maps the building from the main camera's world space to screen space, then into the
			// UI camera's world space with z flattened.
			mPos=GameMain.MainCamera.WorldToScreenPoint(target.position);
		}
		mPos=UIManager.UICamera.ScreenToWorldPoint(mPos);
		mPos.z=0;
		transform.position=mPos;
	}

	void DestroyTip(){
		PoolManager.Instance.AddToPool("HarvestDonteTip",this.gameObject);
	}



}
