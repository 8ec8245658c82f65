/*
 * Full-screen view for storing resources in, or taking them out of, an alliance depot. Enable
 * receives the operation, the depot tile, the resources, the depot's total and today's amount.
 * ShowNum works out storeMax, and ShowInfo builds one summary row and one slider row per resource.
 * Each slider row checks with GetCurrentMax and SelectChange so that, when storing, all rows
 * together stay within storeMax. The button collects the selections into FinanceInfo entries and
 * sends them with the tile's map id as a battle request of type 10 or 11.
 */
using UnityEngine;
using Dragon;
using System.Collections.Generic;

[UI(Layer = UILayer.Default, IsFull = true)]
public class WarehouseOperateView : View
{
    UILabel mLabAllCount;
    UILabel mLabTadayCount;
    UILabel mLabOperateTitle;
    UILabel mLabBtn;
    UISprite mSprBtn;

    UIGrid resItemGrid;
    UIScrollView operScroll;
    UIGrid operateItemGrid;

    List<ResItem> resItemList;
    List<WarehouseOperateItem> operateItemList;

    int posX, posY;
    /// <summary>
    /// 0 means store; any other value is treated as taking, both here and in the item rows.
    /// </summary>
    public eWarehouseOperate operate;
    List<FinanceInfo> infos;
    //联盟仓库可存取资源总上限
    int storeMax;
    //当前可以存取的数量
    int currentNum;

    protected override void Start()
    {
        resItemList = new List<ResItem>();
        operateItemList = new List<WarehouseOperateItem>();

        mLabAllCount = GetChild("Top/ResState/Value_AllCount").GetComponent<UILabel>();
        mLabTadayCount = GetChild("Top/ResState/Value_TadayCount").GetComponent<UILabel>();
        mLabBtn = GetChild("Bottom/Btn/Label").GetComponent<UILabel>();
        mSprBtn = GetChild("Bottom/Btn").GetComponent<UISprite>();
        mLabOperateTitle = GetChild("Top/Info2/Lab_Valume").GetComponent<UILabel>();
        resItemGrid = GetChild("Top/Info1/UIGrid").GetComponent<UIGrid>();
        operScroll = GetChild("Top/Info2/UIScrollView").GetComponent<UIScrollView>();
        operateItemGrid = GetChild("Top/Info2/UIScrollView/UIGrid").GetComponent<UIGrid>();

        GameObject btnGo = GetChild("Bottom/Btn");

        UIEventListener.Get(btnGo).onClick = OnClickBtn;

        UILabel lab = GetChild("Top/ResState/Lab_All").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("AllCount");
        lab = GetChild("Top/ResState/Lab_Taday").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("TadayCount");
        lab = GetChild("Top/Info1/Lab_Valume").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("ExtractOrStoreTip1");
        lab = GetChild("Top/Info1/Lab_des").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("ExtractOrStoreTip3");
    }

    void OnClickBtn(GameObject go)
    {
        // When storing with storeMax at 0 or below, the total or daily limit is already reached,
        // so nothing is collected.
        if (storeMax <= 0 && operate == 0)   //存储时，存储资源达到上限
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("StoreIllTip1"), 260);
            return;
        }
        List<FinanceInfo> reses = GetSelectRes();
        if (reses == null || reses.Count <= 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("StoreIllTip"), 260);//请选择需要存储的资源后再执行操作
        }
        else
        {
            if (!DatabaseManager.ArmyDatabase.IsBattle)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("MapBattleLimit"), 260);
                return;
            }
            //发送存取资源请求
            MapData mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY);
            string mapId = string.Empty;
            if (mapData != null)
            {
                mapId = mapData.mid;
            }

            //战斗类型 10:联盟仓库存储资源 11:联盟仓库提取资源 
            int attkType = operate == 0 ? 10 : 11;
            // If the tile is not in the map database, an empty map id is sent.
            Client.Instance.ClientSender.SendGoForBattle(mapId, 0, null, attkType,0, reses);

            OnClickBack();
        }
    }

    protected override void Adaptive()
    {
        // Extra screen height beyond the design height; positive on taller screens.
        int iphoneX = GameMain.deviceHeight - GameMain.designHeight;

        Transform tf = GetChild("Top/Info2").transform;
        UIWidget bg = GetChild("Top/Info2/bg").GetComponent<UIWidget>();

        if (iphoneX > 0)
        {
            // A quarter of the extra height moves the panel down and the rest enlarges its
            // background. For example, 100 extra gives a 25 shift, 75 more height and 22.5 more
            // row height, with rows capped at 90.
            int off = (int)(iphoneX * 0.25f);
            Expand.SetLocalPositionY(tf, tf.localPosition.y - off);
            bg.height += iphoneX - off;
            operateItemGrid.cellHeight += (iphoneX - off) * 0.3f;
            operateItemGrid.cellHeight = Mathf.Min(operateItemGrid.cellHeight, 90);
        }
        else
        {
            // With no extra height this adds 0; on a shorter screen it shrinks the background by
            // the difference.
            bg.height += iphoneX;
        }
    }

    protected override void Enable(params object[] data)
    {
        // The resource bar is opened with OnClickBack, so closing the bar also closes this view.
        UIManager.Instance.ShowView("ResourceTitleView", new ResourceTitleCallback(OnClickBack));
        // Expected order: operate, x, y, list of FinanceInfo, total stored as int, today's amount
        // as long. An empty array leaves the view unfilled.
        if (data.Length > 0)
        {
            operate = (eWarehouseOperate)data[0];
            posX = (int)data[1];
            posY = (int)data[2];
            infos = data[3] as List<FinanceInfo>;
            

            ShowNum((int)data[4], (long)data[5]);

            ShowInfo();
        }
    }
    /// <summary>
    /// 取消存储资源时
    /// </summary>
    public override void Back()
    {
        Client.Instance.ClientSender.AskUserAllianceDepotReq();
    }

    protected override void Dormancy()
    {
        // ShowInfo always adds one row to each list together, so both lists have the same count
        // and one index walks both.
        for (int i = 0; i < resItemList.Count; i++)
        {
            resItemList[i].Dispose();
            operateItemList[i].Dispose();
        }
        resItemList.Clear();
        operateItemList.Clear();
    }

    void OnClickBack()
    {
        UIManager.Instance.HideView("ResourceTitleView");
        UIManager.Instance.HideView("WarehouseOperateView");
        UIManager.Instance.ShowView("MainUIView");
    }

    void ShowNum(int allNum, long tadayNum)
    {
        AllianceBuildingConfig depotInfo = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(10081);
        // parameter[1] is the overall cap and parameter[0] the daily cap. storeMax is the smaller
        // amount left under either: caps of 1000 and 500, with 700 stored and 400 today, give
        // min(300, 100) = 100.
        int max_depot = (int)depotInfo.parameter[1];
        int max_tadayDepot = (int)depotInfo.parameter[0];
        storeMax = Mathf.Min(max_depot-allNum, max_tadayDepot-(int)tadayNum);
        mLabAllCount.text = string.Format("{0}/{1}", MathUtil.SetDiamondNum(allNum), MathUtil.SetDiamondNum(max_depot));
        mLabTadayCount.text = string.Format("{0}/{1}", MathUtil.SetDiamondNum((int)tadayNum), MathUtil.SetDiamondNum(max_tadayDepot));
    }

    void ShowInfo()
    {
        // The button starts gray and turns blue only once SelectChange sees a selection.
        mSprBtn.spriteName = "Btn_gray";
        string operStr = LanguageManager.Instance.GetLanguage(operate == 0 ? "Store" : "Extract");
        mLabOperateTitle.text = string.Format(LanguageManager.Instance.GetLanguage("ExtractOrStoreTip2"),operStr);
        mLabBtn.text = operStr;

        int depotLv = DatabaseManager.BuildingDatabase.CastleBuilding.Level;
        for (int i = 0; i < infos.Count; i++)
        {
            FinanceInfo info = infos[i];
			if(info.type == 103 && depotLv < 10 || info.type == 104 && depotLv < 15)           //粮草10级之后开放，战功15级之后开放
				continue;
            GameObject go = PoolManager.Instance.GetAtPool("View", "ResItem", resItemGrid.transform);
            ResItem item = new ResItem(go);
            item.SetData(info);
            resItemList.Add(item);

            go = PoolManager.Instance.GetAtPool("View", "WarehouseOperateItem", operateItemGrid.transform);
            WarehouseOperateItem operItem = new WarehouseOperateItem(go, this);
            // The slider row gets the summary row's label so it can show the pending change next
            // to the current amount.
            operItem.SetData(info, item.mLabOperateRes, storeMax);
            operateItemList.Add(operItem);
        }
        resItemGrid.Reposition();
        operScroll.ResetPosition();
        operateItemGrid.Reposition();
    }
    /// <summary>
    /// 得到当前存储数量的差值
    /// </summary>
    /// <returns></returns>
    public int GetCurrentMax()
    {
        // Room left for storing after all rows' selections, never below 0; storeMax 100 with 70
        // selected leaves 30.
        int max = storeMax - currentNum;
        return Mathf.Max(0, max);
    }
    public void SelectChange()
    {
        currentNum = 0;
        for (int i = 0; i < operateItemList.Count; i++)
        {
            currentNum += operateItemList[i].selectNum;
        }
        mSprBtn.spriteName = currentNum > 0 ? "Btn_blue" : "Btn_gray";
    }

    List<FinanceInfo> GetSelectRes()
    {
        // Never returns null; rows with nothing selected are left out, so an empty list means no
        // selection.
        List<FinanceInfo> reses = new List<FinanceInfo>();
        for (int i = 0; i < operateItemList.Count; i++)  
        {
            int count = operateItemList[i].selectNum;
            if (count > 0)
            {
                FinanceInfo info = new FinanceInfo();
                info.type = (int)operateItemList[i].type;
                info.value = count;
                reses.Add(info);
            }
        }
        return reses;
    }

    /// <summary>
    /// One slider and text-box pair for a single resource type, taken from the pool and linked back
    /// to the owning view for the shared limit.
    /// </summary>
    class WarehouseOperateItem
    {     
        WarehouseOperateView view;

        UISprite icon;
        UISlider mSlider;
        UIInput mInpVaule;
        UILabel mLabNum;
        UISprite mSprSliderBg;
        //取出或存储数量上限
        int operateMax;

        UILabel operateResLab;

        public WarehouseOperateItem(GameObject go, WarehouseOperateView view)
        {
            gameObject = go;
            transform = gameObject.transform;
            this.view = view;

            icon = transform.Find("Spr_Icon").GetComponent<UISprite>();
            mSlider = transform.Find("Slider_Bar").GetComponent<UISlider>();
            mSprSliderBg = transform.Find("Slider_Bar/BarBg").GetComponent<UISprite>();
            mInpVaule = transform.Find("Inp_Value").GetComponent<UIInput>();
            mLabNum = transform.Find("Inp_Value/Lab_Value").GetComponent<UILabel>();
        }

        public GameObject gameObject { get; private set; }
        public Transform transform { get; private set; }
        public eProperty type { get; private set; }
        public int selectNum { get; private set; }

        public void SetData(FinanceInfo info,UILabel operateRes,int storeMax)
        {
            type = (eProperty)info.type;
            int num = (int)(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(type));
            // Storing is limited by what the player holds and by storeMax; taking is limited by
            // the amount in the depot entry.
            operateMax = view.operate == 0 ? Mathf.Min(num, storeMax) : info.value;
            this.operateResLab = operateRes;
            operateResLab.gameObject.SetActive(true);
            operateResLab.text = string.Empty;
            operateResLab.color = view.operate == 0 ? Color.green : Color.red;

            icon.spriteName = LanguageManager.Instance.GetPropertyIcon(info.type);

            // Handlers are added on each SetData and removed in Dispose, so a pooled row does not
            // keep calling into an item that is gone.
            EventDelegate.Add(mSlider.onChange, SliderChange);
            EventDelegate.Add(mInpVaule.onChange, InputChange);
            
            mSprSliderBg.width = 0;
            mSlider.value = 0f;
            mInpVaule.value = "0";
        }

        void SliderChange()
        {
            if (operateMax <= 0)
            {
                mSlider.value = 0f;
                return;
            }
            if (view.operate == 0)
            {
                int currentMax = view.GetCurrentMax();
                // When storing, the increase over the current selection may not exceed the room
                // left across all rows. With operateMax 1000, selectNum 100, room 50 and the
                // slider moved to 0.5, the wanted increase is 400, so the slider snaps back to
                // 0.15 and selectNum becomes 150.
                int selectChangeNum = Mathf.RoundToInt(mSlider.value * operateMax)-selectNum;
                if (selectChangeNum > currentMax)
                {
                    mSlider.value = (float)(selectNum + currentMax) / (float)operateMax;
                    selectNum += currentMax;
                }
                else
                {
                    selectNum = Mathf.RoundToInt(mSlider.value * operateMax);
                }
            }
            else if (view.operate == eWarehouseOperate.Take)
            {
                selectNum = Mathf.RoundToInt(mSlider.value * operateMax);
                // Snaps the slider to the nearest whole amount.
                mSlider.value = (float)selectNum / (float)operateMax;
            }
            mInpVaule.value = selectNum.ToString();            
            // The fill sprite follows the slider, up to 320 wide.
            mSprSliderBg.width = (int)(mSlider.value * 320);

            if (selectNum > 0)
            {
                operateResLab.text = view.operate == 0 ? "+" : "-";
                operateResLab.text += MathUtil.SetDiamondNum(selectNum);
            }
            else
            {
                operateResLab.text = string.Empty;
            }
            // Reports back last so the view's total and button colour follow this row.
            view.SelectChange();
        }

        void InputChange()
        {
            int num;
            // If parsing fails, TryParse leaves num at 0, so invalid text resets the selection to
            // 0.
            if (int.TryParse(mInpVaule.value, out num))
            {
                num = num < 0 ? 0 : num;
                num = num > operateMax ? operateMax : num;
                if (view.operate == 0)
                {
                    int currentMax = view.GetCurrentMax();
                    // Caps at this row's own selection plus the room still free in the other rows.
                    num = num > currentMax + selectNum ? currentMax + selectNum : num;
                }
            }
            selectNum = num;
            mSlider.value = (float)selectNum / (float)operateMax;
            mInpVaule.value = selectNum.ToString();
        }

        /// <summary>
        /// Unhooks both handlers, resets the controls and returns the object to the pool under the
        /// name ShowInfo took it from.
        /// </summary>
        public void Dispose()
        {
            view = null;
            if (mSlider != null)
            {
                EventDelegate.Remove(mSlider.onChange, SliderChange);
                mSlider.value = 0f;
                mSlider = null;
            }
            if (mInpVaule != null)
            {
                EventDelegate.Remove(mInpVaule.onChange, InputChange);
                mInpVaule.value = "0";
                mInpVaule = null;
            }
            PoolManager.Instance.AddToPool("WarehouseOperateItem", gameObject);
        }
    }

}
