/*
 * Sets up and tears down the home scene and handles its touch input. Init must run first: it hands
 * the SceneController to GameMain, configures the camera, builds the grid and buildings, and
 * creates unlock bubbles, building moving, walking figures, army and wall soldiers. It then
 * registers for two messages and plays an opening zoom. Mouse events from the SceneController
 * drive resource collection, done by sweeping over resource building bubbles, and handle clicks on
 * buildings or empty ground. Dispose unregisters, disposes each part Init created and deactivates
 * the object.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;


public class HomeSceneLogic : MonoBehaviour, IMessage
{
    private Camera mCamera;
    private SceneController sceneCtl;
    private HomeBuildLogic homeBuildLogic;
    private GridUnlockPaoLogic gridUnlockPaoLogic;
    private GameObject sceneLand;
    private BuildChangePosLogic buildChangePosLogic;
	private HomeRoleLogic homeRoleLogic;
	
    private HomeArmyLogic homeArmyLogic;
    private HomeWallSoldierLogic homeWallSoldierLogic;
    
	/// <summary>
	/// True from a press that lands on a resource building bubble until release; while set, each
	/// drag stops the scene movement and keeps collecting.
	/// </summary>
	private bool isRecvRes;
    /// <summary>
    /// Building ids already asked to harvest during the current press, so each building is
    /// requested at most once per press.
    /// </summary>
    private List<int> recvResList;

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case (int)MessageID.HOME_SCREEN_CLICK:
                FullScreenView((bool)data[0]);
                break;
            // Works only after Init has created homeBuildLogic, since this listener is registered
            // at the end of Init.
            case (int)MessageID.BUILDS_LOADED:
                homeBuildLogic.CheckBuild();
                break;
        }
    }

    public void Init()
    {
        mCamera = GameMain.MainCamera;
        sceneCtl = transform.GetComponent<SceneController>();
		
        GameMain.instance.SceneCtl = sceneCtl;
        Transform trigger = transform.Find("TouchCollider");
        sceneCtl.SetCamera(mCamera, trigger, MouseEventHandler, LogicInfo.IsPC ? 45 : 45, LogicInfo.IsPC ? 80 : 80, LayerMask.GetMask("Touch"), 100f, new Vector4(-25, 24, 50, -51));
        sceneCtl.SetCameraPosition(false);
        sceneLand = GameObject.Find("SceneLand");

        homeBuildLogic = new HomeBuildLogic(sceneCtl, sceneLand.transform);
        // Grid first, then buildings, then the scene position check. The army check message is
        // sent only after the buildings exist.
        homeBuildLogic.InitGrid();
        homeBuildLogic.InitBuild();
        homeBuildLogic.CheckScenePos();

        Message.instance.Send((int)MessageID.CHECK_ARMY_AFTER_INIT);


        gridUnlockPaoLogic = new GridUnlockPaoLogic(sceneLand.transform);
        gridUnlockPaoLogic.AddPao();

        //建筑物移动
        buildChangePosLogic = new BuildChangePosLogic(homeBuildLogic);

		//小人路径
		homeRoleLogic = new HomeRoleLogic(transform.Find("RoleContainer"));
        homeArmyLogic = new HomeArmyLogic();
        homeWallSoldierLogic = new HomeWallSoldierLogic();

        recvResList = new List<int>();

        Message.instance.Add((int)MessageID.HOME_SCREEN_CLICK, this);
        Message.instance.Add((int)MessageID.BUILDS_LOADED, this);

        //检查是否需要出现屏保


        if (!GuideManager.instance.IsGuide && !GuideManager.instance.IsOtherGuide)
        {
            int have = 0;
            if (DatabaseManager.ItemDatabase.HasItem(1033520))
            {
                have = DatabaseManager.ItemDatabase.GetItem(1033520).Number;
            }

            if (!DatabaseManager.ActivityDatabase.isSignIn || have > 0)
            {
                //屏保
                sceneCtl.Point = DragonFlyManager.instance.GetVector3ByIndex(10);
            }
        }


        // Opening zoom: with a stored distance of 30, the camera is placed at 50 and MoveTo is
        // asked to bring it back to 30, with 3f as its last argument.
        float distance = this.sceneCtl.CameraDistance;
        this.sceneCtl.SetCameraDistance(distance + 20f);
        this.sceneCtl.SetCameraPosition(false);
        this.sceneCtl.MoveTo(distance, null, 3f);
        SetDragon();

        // Resets the server being viewed to the player's own server.
        DatabaseManager.WorldMapDatabase.currentCheckServerId = DatabaseManager.WorldMapDatabase.myServerId;
    }

    private void SetDragon()
    {
        Client.Instance.ClientSender.UserDragonInfoReq();
        if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.SpaceTimeMachine))
        {
            Client.Instance.ClientSender.UserApparatusInfoReq();
        }
    }

    public void Dispose()
    {
        // Listeners go first, so no message reaches parts that are being disposed.
        Message.instance.Remove((int)MessageID.HOME_SCREEN_CLICK, this);
        Message.instance.Remove((int)MessageID.BUILDS_LOADED, this);

        GameMain.instance.SceneCtl = null;
        mCamera = null;
        sceneLand = null;
        // Each part is null-checked, so Dispose also copes with parts Init did not get to create.
        if (homeBuildLogic != null)
        {
            homeBuildLogic.Dispose();
            homeBuildLogic = null;
        }

        if (gridUnlockPaoLogic != null)
        {
            gridUnlockPaoLogic.Dispose();
            gridUnlockPaoLogic = null;
        }

        if (sceneCtl != null)
        {
            sceneCtl.Dispose();
            sceneCtl = null;
        }

        if (buildChangePosLogic != null)
        {
            buildChangePosLogic.Dispose();
            buildChangePosLogic = null;
        }
		
		if(homeRoleLogic != null)
		{
			homeRoleLogic.Dispose();
			homeRoleLogic = null;
		}

        if (homeArmyLogic != null)
        {
            homeArmyLogic.Dispose();
            homeArmyLogic = null;
        }
        if (homeWallSoldierLogic != null)
        {
            homeWallSoldierLogic.Dispose();
            homeWallSoldierLogic = null;
        }

        if (recvResList != null)
        {
            recvResList.Clear();
            recvResList = null;
        }
		
        ParticleManager.instance.Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Handles one press-drag-release cycle. A Down over UI tests the bubble under the pointer.
    /// While isRecvRes holds, each Move stops the scene drag and tests again. Up ends the sweep and
    /// forgets which buildings were asked.
    /// </summary>
    private void MouseEventHandler(SceneController.MouseEvent type, bool isUI,bool isInertia)
    {
        if (type == SceneController.MouseEvent.Move)
        {
            if (isRecvRes)
            {
                sceneCtl.StopMove();
                CheckRecvRes();
            }
        }
        else if (type == SceneController.MouseEvent.Down)
        {
            if (isUI)
            {
                CheckRecvRes();
            }
        }
        else if (type == SceneController.MouseEvent.Up)
        {
            isRecvRes = false;
            recvResList.Clear();
        }
        else if (type == SceneController.MouseEvent.Click)
        {
            RaycastHit raycastHit;
            // Only colliders on the Build layer within 1000 units count as a building click.
            if (MapUtils.GetClickInfo(mCamera, Input.mousePosition, out raycastHit, 1000f, LayerMask.GetMask("Build")))
            {
                homeBuildLogic.ClickBuild(raycastHit.collider.gameObject);
            }
            else
            {
				
				// A click on empty ground outside a guide closes BuildingView and MapOperateView
				// if either is shown, each with Back before HideView.
				if(!GuideManager.instance.IsGuide)
				{
					
	                if (UIManager.Instance.IsShowView("BuildingView"))
	                {
	                    UIManager.Instance.Back();
	                    UIManager.Instance.HideView("BuildingView");
	                }
	                if (UIManager.Instance.IsShowView("MapOperateView"))
	                {
	                    UIManager.Instance.Back();
	                    UIManager.Instance.HideView("MapOperateView");
	                }
            	}
            }
        }
    }

    private void CheckRecvRes()
    {
        // No collection happens during a guide.
        if (GuideManager.instance.IsGuide)
        {
            return;
        }
        if (UICamera.hoveredObject != null)
        {
            Transform parent = UICamera.hoveredObject.transform;
            // The bubble component sits on the parent of the hovered UI object.
            parent = parent.parent;
            if (parent != null)
            {
                BuildingViewPao buildingViewPao = parent.GetComponent<BuildingViewPao>();
                if (buildingViewPao != null)
                {
                    BuildingData buildingData = buildingViewPao.buildingData;
                    if (buildingData != null)
                    {
                        // Only gold ore, iron ore, sawmill and quarry bubbles start a sweep.
                        if (buildingData.Type == eBuildingType.GoldOre
                            || buildingData.Type == eBuildingType.IronOre
                            || buildingData.Type == eBuildingType.Sawmill
                            || buildingData.Type == eBuildingType.Quarry)
                        {
                            // Set even when the building has nothing to harvest, so the sweep
                            // still starts. Pressing on harvestable building 7 requests it and
                            // stores 7; passing over it again in the same press finds 7 and sends
                            // nothing.
                            isRecvRes = true;
                            if (buildingData.IsHarvest && recvResList.IndexOf(buildingData.ID) == -1)
                            {
                                recvResList.Add(buildingData.ID);
                                DatabaseManager.BuildingDatabase.ReqsHarvest(buildingData);
                            }
                        }
                    }
                }
            }
        }

    }

    public bool checkBuildBlackDoorGuide()
    {
        return homeBuildLogic.CheckBuildBlackDoorGuide();
    }

    private void FullScreenView(bool state)
    {
        // A true state hides the land and false shows it.
        sceneLand.SetActive(!state);
    }
}
