/*
 * Secondary-layer view that shows the player's currency on the diamond button label through a
 * ResourceInfo_Observer built from a label-to-property map, and opens recharge on click. Destroy
 * removes that observer from ResourceInfo_Subject.
 */
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Secondary)]
public class ResourceDiamondView:View 
{
		private UILabel mLabelDiamondNum;
		private GameObject mBackBtn;
		private GameObject mBtnDiamond;	
		private ResourceInfo_Observer resourceInfo;
		
		protected override void Start()
		{
				
				Dictionary<UILabel,eProperty> objPairs = new Dictionary<UILabel, eProperty> ();
			
				mBackBtn = GetChild ("Top/Back_Button");
				mBtnDiamond = GetChild("Top/Btn_Diamond");
				mLabelDiamondNum = GetChild ("Top/Btn_Diamond/Label").GetComponent<UILabel> ();
			
				objPairs.Add (mLabelDiamondNum, eProperty.Currency);
				resourceInfo = new ResourceInfo_Observer (new object[]{objPairs});
			
				// Assigning with = replaces any earlier click handler on the button.
				UIEventListener.Get (mBtnDiamond).onClick = OnClickRecharge;
		}

    public override void Destroy()
    {
        ResourceInfo_Subject.GetInstance().RemoveObserver(resourceInfo);
        base.Destroy();
    }
		private void OnClickRecharge(GameObject go)
		{
				DatabaseManager.RechargeDatabase.ShowRecharge ();
		}
}
