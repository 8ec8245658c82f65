/*
 * Shows the top resource bar. Start maps the gold, wood, stone, iron and diamond labels to the
 * property each one displays, and hands that map to a ResourceInfo_Observer; Destroy later removes
 * that observer from ResourceInfo_Subject. Each Enable takes the back-button callback and sets
 * which resource slots accept taps, based on the highest castle level. It then subscribes to the
 * arrow-tower state message, and RecvMsg repeats the same check whenever that message arrives
 * until Dormancy unsubscribes. The diamond button opens the recharge screen.
 */
using static Debuger;
using System.Collections.Generic;
using UnityEngine;

    [UIAttribute(Layer = UILayer.Secondary)]
    public class ResourceTitleView : View, IMessage
    {
        private GameObject goldObj;
        private GameObject woodObj;
        private GameObject stoneObj;
        private GameObject ironObj;
        private UILabel mLabelDiamondNum;
        private GameObject mBackBtn;
        private GameObject mBtnDiamond;

        /// <summary>
        /// Replaced on every Enable from data[0], which is cast without a check, so callers must
        /// pass a ResourceTitleCallback as the first argument.
        /// </summary>
        private ResourceTitleCallback Callback;
        private ResourceInfo_Observer resourceInfo;

        public ResourceTitleView()
        {
        }

        protected override void Start()
        {


            // Keys are the label components and values the property each label shows; the diamond
            // label is added to the same map after its button is looked up.
            Dictionary<UILabel, eProperty> textDics = new Dictionary<UILabel, eProperty>();
            goldObj = GetChild("Top/Resources/Gold");
            var goldLabel = GetChild("Top/Resources/Gold/Label").GetComponent<UILabel>();
            textDics.Add(goldLabel, eProperty.Gold);
            woodObj = GetChild("Top/Resources/Wood");
            var woodLabel = GetChild("Top/Resources/Wood/Label").GetComponent<UILabel>();
            textDics.Add(woodLabel, eProperty.Wood);
            stoneObj = GetChild("Top/Resources/Stone");
            var stoneLabel = GetChild("Top/Resources/Stone/Label").GetComponent<UILabel>();
            textDics.Add(stoneLabel, eProperty.Stone);
            ironObj = GetChild("Top/Resources/Iron");
            var ironLabel = GetChild("Top/Resources/Iron/Label").GetComponent<UILabel>();
            textDics.Add(ironLabel, eProperty.IronOre);
            mBackBtn = GetChild("Top/Back_Button");
            mBtnDiamond = GetChild("Top/Btn_Diamond");
            mLabelDiamondNum = GetChild("Top/Btn_Diamond/Label").GetComponent<UILabel>();
            textDics.Add(mLabelDiamondNum, eProperty.Currency);

            // The observer gets the whole map wrapped in an object array. Destroy needs this same
            // instance to unregister it.
            resourceInfo = new ResourceInfo_Observer(new object[] { textDics });



            UIEventListener.Get(mBtnDiamond).onClick = OnClickRecharge;
            UIEventListener.Get(mBackBtn).onClick = ClickbackBtn;


        }

        protected override void Enable(params object[] data)
        {
            Callback = (ResourceTitleCallback)data[0];
            CheckUpShow();
            Message.instance.Add((int)MessageID.MSG_MAP_BUILDING_ARROWTOWER_STATE, this); // 箭塔建筑状态发生变化
        }

     protected override void Dormancy()
        {
            Message.instance.Remove((int)MessageID.MSG_MAP_BUILDING_ARROWTOWER_STATE, this); // 箭塔建筑状态发生变化
        }

        public override void Destroy()
        {
            ResourceInfo_Subject.GetInstance().RemoveObserver(resourceInfo);
            base.Destroy();
        }

        public void RecvMsg(int cmd, params object[] data)
        {
            switch (cmd)
            {
                case (int)MessageID.MSG_MAP_BUILDING_ARROWTOWER_STATE:
                    {
                        CheckUpShow();
						break;
					}
			}
		}

        private void CheckUpShow()
        {
            BuildingData castData = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Castle, false);
            // With no castle found, the colliders keep their previous state. With castle level 12,
            // stone's collider is enabled and iron's is disabled, so only stone responds to taps.
            if (castData != null)
            {
                //10级解锁stone,15级解锁iron

                stoneObj.GetComponent<BoxCollider>().enabled = castData.Level >= 10 ? true : false;
                ironObj.GetComponent<BoxCollider>().enabled = castData.Level >= 15 ? true : false;

            }
        }

        private void ClickbackBtn(GameObject obj)
        {
            // The back button does nothing until an Enable has supplied a callback.
            if (Callback != null)
            {
                Callback();
            }
        }

        private void OnClickRecharge(GameObject go)
        {
            DatabaseManager.RechargeDatabase.ShowRecharge();
        }

    }
