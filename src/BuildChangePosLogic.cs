/*
 * Runs a two-pick swap of building positions, driven by messages. 9038 begins the mode, 9040 feeds
 * clicks, 9041 undoes the second pick and 9039 ends the mode. 9042 passes the two swapped
 * BuildingData values to HomeBuildLogic. The first pick must be a building on a non-vacant grid,
 * and it fixes the grid type. The second pick must be a different grid of that same type. Once
 * both ids are set, ChangePosWindow opens BuildChangePosView with ConfirmChangePos, which sends
 * the pair to the server. The database flag isChangeBuild marks the mode as active and gates the
 * teardown in End.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildChangePosLogic : IMessage
{
    HomeBuildLogic homeBuildLogic;
    BuildingDatabase database;
    ChangePosWindow window;

    int firstId;
    int secondId;

    eBuildingGrid selectType;

    public BuildChangePosLogic(HomeBuildLogic homeBuildLogic)
    {
        this.homeBuildLogic = homeBuildLogic;
        database = DatabaseManager.BuildingDatabase;
        Message.instance.Add(9038, this);
        Message.instance.Add(9039, this);
        Message.instance.Add(9040, this);
        Message.instance.Add(9041, this);
        Message.instance.Add(9042, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9038)
            Start();
        else if (cmd == 9039)
            End();
        else if (cmd == 9040)
            SelectGridOrBuild((HomeBuild)data[0], (GridData)data[1]);
        else if (cmd == 9041 )
            CancelSelectGrid();
        else if (cmd == 9042)
            homeBuildLogic.ChangePosComplete((BuildingData)data[0], (BuildingData)data[1]);
    }
    /// <summary>
    /// Counts the picks made so far (0, 1 or 2). An id of 0 means unset, so only positive grid
    /// numbers count.
    /// </summary>
    int mSelectNum
    {
        get {
            int num = 0;
            if (firstId > 0)
                num++;
            if (secondId > 0)
                num++;
            return num;
        }
    }
    void Start()
    {
        // The flag is set before the window appears, because End uses it to decide whether there
        // is a window and a view to tear down.
        database.isChangeBuild = true;
        CreateWindow();
        window.SetMsg(mSelectNum);
        homeBuildLogic.HasBuildGridShow();
    }
    void End()
    {
        if (database.isChangeBuild)
        {
            database.isChangeBuild = false;
            PoolManager.Instance.AddToPool("BuildChangePos", window.gameObject);

            window = null;

            homeBuildLogic.EndFlicker();
            Message.instance.Send(7118);
            if (UIManager.Instance.IsShowView("BuildChangePosView"))
                UIManager.Instance.HideView("BuildChangePosView");
            UIManager.Instance.ShowView("MainUIView");
        }

        // The picks are reset even when the mode was not active, so a stray end message still
        // clears them.
        firstId = 0;
        secondId = 0;
    }
    void CreateWindow()
    {
        if (window == null)
        {
            Transform tf = UIManager.Instance.GetLayerTransform(UILayer.Pupop);
            GameObject go = PoolManager.Instance.GetAtPool("View" , "BuildChangePos", tf);
            window = new ChangePosWindow(go);
        }
    }
    void SelectGridOrBuild(HomeBuild build, GridData grid)
    {
        // Clicks fill firstId and then secondId. Once both are set, further clicks change nothing,
        // but the window is still refreshed.
        if (firstId == 0)
        {
            if (build != null && build.gridData.Type != eBuildingGrid.Vacancy
)
            {
                selectType = build.gridData.Type;
                firstId = build.gridData.Num;
                homeBuildLogic.GridShowByType(selectType);
                homeBuildLogic.SelectBuild(build.gridData.Num);
            }
        }
        else if (secondId == 0)
        {
            // A click on a building counts as that building's grid. So if the first pick has Num
            // 3, a click on a grid of the same type with Num 7 sets secondId to 7. A click on Num
            // 3 again, or on a grid of another type, is ignored.
            if (build != null)
                grid = build.gridData;
            if (grid != null && firstId != grid.Num && grid.Type == selectType)
            {
                secondId = grid.Num;
                homeBuildLogic.SelectGrid(grid.Num, true);
            }
        }
        // The callback is passed on every click so that the window can open the confirm view as
        // soon as the count reaches 2.
        window.SetMsg(mSelectNum, ConfirmChangePos);
    }
    void CancelSelectGrid()
    {
        // Only the second pick can be undone; the first stays until End.
        if (secondId > 0)
        {
            homeBuildLogic.SelectGrid(secondId, false);
            secondId = 0;
            window.SetMsg(mSelectNum);
        }
        else
        {
            Debuger.LogError("没有选中第二个地格?");
        }
    }

    void ConfirmChangePos(bool hasItem)
    {
        if (mSelectNum == 2)
        {
            // hasItem is sent as 1 when true and 2 when false.
            int type = hasItem ? 1 : 2;
            Client.Instance.ClientSender.SendBuildChangePos(firstId , secondId, type);
        }
    }
    public void Dispose()
    {
        End();
        homeBuildLogic = null;
        database = null;
        window = null;
        Message.instance.Remove(9038, this);
        Message.instance.Remove(9039, this);
        Message.instance.Remove(9040, this);
        Message.instance.Remove(9041, this);
        Message.instance.Remove(9042, this);
    }
    /// <summary>
    /// 操作窗口
    /// </summary>
    public class ChangePosWindow
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get; private set; }

        UILabel mLabMsg;
        GameObject mBtnEnd;

        public ChangePosWindow(GameObject go)
        {
            gameObject = go;
            transform = gameObject.transform;
            mLabMsg = transform.Find("Bottom/Lab_msg").GetComponent<UILabel>();
            mBtnEnd = transform.Find("Bottom/Btn_end").gameObject;

            UIEventListener.Get(mBtnEnd).onClick = OnClickEnd;
        }

        /// <summary>
        /// Maps the pick count to a prompt. At 2 it opens the confirm view instead and hands it the
        /// callback inside an object array.
        /// </summary>
        public void SetMsg(int selectNum , Action<bool> action = null)
        {
            switch (selectNum)
            {
                case 0:
                    mLabMsg.text = LanguageManager.Instance.GetLanguage("CHANGEPOSFIRST");
                    break;
                case 1:
                    mLabMsg.text = LanguageManager.Instance.GetLanguage("CHANGEPOSSECOND");
                    break;
                case 2:
                    UIManager.Instance.ShowView("BuildChangePosView", new object[] { action });
                    break;
                default:
                    Debuger.LogError("换位选择建筑数量 count ==>" + selectNum);
                    break;
            }
        }

        public void OnClickEnd(GameObject go)
        {
            Message.instance.Send(9039);
        }
    }
}
