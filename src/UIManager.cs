/*
 * Keeps one shared UI controller that builds six layer panels under the UI root, loads C# and Lua
 * view prefabs on first request, and tracks which views are shown. ShowView and ShowLuaView may
 * hide other Default-layer views, add the name to showList, and push it onto linkList, a
 * back-navigation history of at most ten names. Back reads the shown views, the current scene and
 * that history to decide what to close or reopen. The hide and destroy paths remove names from
 * showList and report full-screen changes by message. The collections exist only when the
 * constructor ran in play mode.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// ui control
/// attention :
/// 1.not suport static event,if have must Reset in OnDisable
/// </summary>
public class UIManager
{
	/// <summary>
	/// Callback type passed to dialog views inside the message that Dialog and NoticeDialog send.
	/// </summary>
	public delegate void DialogCallBack();
	
	/// <summary>
	/// Created when the class is first used, so the constructor's tag lookups run then and the
	/// tagged camera and root must already be in the scene.
	/// </summary>
	public static readonly UIManager Instance = new UIManager();
	
	/// <summary>
	/// Maps each UILayer value from 0 to 5 to the panel that InitChildPanel created for it.
	/// </summary>
	private Dictionary<UILayer, Transform> layerPanelDic;
	/// <summary>
	/// ViewName and C# View
	/// </summary>
	private Dictionary<string, View> viewDic;
	/// <summary>
	/// Lua-backed views keyed by prefab name, filled by ShowLuaView.
	/// </summary>
	private Dictionary<string, LuaView> luaViewDic;
	
	/// <summary>
	/// Transforms already parented by AddChild, so the same transform is not reparented twice.
	/// </summary>
	private List<Transform> sceneDic;
	/// <summary>
	/// Names of shown views in show order, without duplicates; the hide paths send a full-screen
	/// message only when a name was actually removed from here.
	/// </summary>
	private List<string> showList;
	/// <summary>
	/// View版本
	/// </summary>
	private List<string> linkList;
	
	/// <summary>
	/// Last Default-layer view shown; requesting a different Default view hides the others first,
	/// and Back clears this so the reopened view hides them again.
	/// </summary>
	private string nowView;
	/// <summary>
	/// crtSelectView 小地图界面全屏队列是建造界面,除此之外是当前筛选后的界面
	/// </summary>
	public string crtSelectView = string.Empty;
	
	public Font font;
	public static bool useFont = true;
	
	public static Camera UICamera { get; private set; }
	/// <summary>
	/// UIRoot.transfrom.scale means Global scale,UIRoot.activeManualWidth mean natural width
	/// the scene scale is UIRoot.transform.scale * UIRoot.activeManualHeight / Screen.Hight
	/// </summary>
	public static UIRoot UIRoot { get; private set; }

	public UIManager()
	{
		// The character 'A' is requested at size 512 as soon as the font loads.
		font = Resources.Load<Font>("Font/Font");
		if(font != null)
		{
			font.RequestCharactersInTexture("A",512);
		}
		
		// Outside play mode only the font loads and every collection stays null.
		if(Application.isPlaying){
			layerPanelDic = new Dictionary<UILayer, Transform>();
			viewDic = new Dictionary<string, View>();
			luaViewDic = new Dictionary<string, LuaView>();
		
			sceneDic = new List<Transform>();
			showList = new List<string>();
			linkList = new List<string>(10);
			
			// FindWithTag returns null when no object has the tag, so both tagged objects are
			// required here.
			UICamera = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
			UIRoot = GameObject.FindWithTag("UIRoot").GetComponent<UIRoot>();
			
			// Keeps the root, its layer panels and all views alive across scene loads.
			UnityEngine.Object.DontDestroyOnLoad(UIRoot.gameObject);
		
			AutoWidth();
			InitChildPanel();
		}
	}

	/// <summary>
	/// 获取全部
	/// </summary>
	public int GetLinkListCount()
	{
		// History length, held at ten or fewer by SetViewLink.
		return linkList.Count;
	}
	
	public void SetUILayerActive(UILayer uiLayer, bool parma)
	{
		Transform transform;
		// A layer without a panel is ignored.
		if(layerPanelDic.TryGetValue(uiLayer, out transform))
		{
			transform.gameObject.SetActive(parma);
		}
	}
	
	private void AutoWidth()
	{
		// Sets the root's manual width to the screen width in pixels and fits width only, so
		// layout height follows the screen's aspect ratio.
		UIRoot.scalingStyle = UIRoot.Scaling.ConstrainedOnMobiles;
		UIRoot.manualWidth = Screen.width;
		UIRoot.fitWidth = true;
		UIRoot.fitHeight = false;

		// Example: a 1280-pixel-wide screen gives 640 / 1280 = 0.5, and a 640-pixel screen gives
		// 1.
		UICamera.orthographicSize = 640f / Screen.width;//Origin camera size
	}

	private void InitChildPanel()
	{
		// Every UIPanel below the root is destroyed before the layer panels are built; a panel on
		// the root itself is kept.
		UIPanel[] panels = UIRoot.GetComponentsInChildren<UIPanel>();
		for(int i = 0; i < panels.Length; i++)
		{
			//first son panel is UIRoot's son
			if(panels[i].transform != UIRoot.transform)
			{
				UnityEngine.Object.Destroy(panels[i].gameObject);
			}
		}
		
		// One panel per UILayer value 0 to 5, each named after its enum member.
		for(int i = 0; i < 6; i++)
		{
			GameObject panelObj = new GameObject();

			TransformUtil.Reset(panelObj.transform, UIRoot.transform);
			UIPanel uiPanel = panelObj.AddComponent<UIPanel>();
			
			UILayer temp = (UILayer)i;
			panelObj.name = temp.ToString();
			// Depths step by 50: layers 0 to 5 get 1, 51, 101, 151, 201, 251.
			uiPanel.depth = i * 50 + 1;
			uiPanel.renderQueue = UIPanel.RenderQueue.StartAt;
			// Example: layer 0 starts at 2000+1+0 = 2001, layer 1 at 2000+51+500 = 2551, layer 2
			// at 2000+101+1000 = 3101, so each layer's render queue starts far above the previous
			// one.
			uiPanel.startingRenderQueue = 2000 + uiPanel.depth + 500 * i;
			uiPanel.gameObject.layer = LayerMask.NameToLayer("UI");//default UI Layer
			
			layerPanelDic.Add(temp, uiPanel.transform);
			
			if(temp == UILayer.Scene)
			{
				// The Scene layer alone gets sorting order -2.
				uiPanel.sortingOrder = -2;
			}
			
			if(temp == UILayer.TipAndWraning){
				// Only the tip layer is moved, to z = -1000.
				panelObj.transform.localPosition = new Vector3(0,0,-1000);
			}
		}
	}
	
	/// <summary>
	/// 显示窗口
	/// </summary>
	/// <param name="name">窗口名称</param>
	/// <param name="data">geshu传输的数据</param>
	public void ShowLuaView(string name, UILayer layer, bool isFull = false, params object[] data)
	{
		LuaView view;
		string preView = string.Empty;
		
		// The first request instantiates the prefab and caches the LuaView; if no prefab loads,
		// nothing is cached or shown.
		if(!luaViewDic.TryGetValue(name, out view))
		{
			GameObject viewObj = InstantiatePrefab(name, layer);
			if(viewObj != null)
			{
				view = new LuaView(name, layer, isFull, viewObj);
				luaViewDic.Add(name, view);
			}
		}

		if(view != null)
		{
			// This check uses the layer argument, while the history check below uses the cached
			// view's Layer.
			if(layer == UILayer.Default)
			{
				if(nowView != name)
				{
					HideOtherView(name);
					nowView = name;
				}
			}
			
			preView = name;
			if(view.Layer != UILayer.Guide)//guide
			{
				if(view.Layer != UILayer.Scene && name != "LoginView" && name != "LoadingView" && name != "GiftDetailsView")
				{
					// Grouped tab names map to one history entry, and name is restored afterwards
					// so showList and Showing get the real view name.
					name = SetSingleViewByPanel(name);
					SetViewLink(name);
				}
			}
			name = preView;
			
			if(showList.IndexOf(name) == -1)
			{
				showList.Add(name);
			}
			
			// Showing runs on every call, even for a view already shown, and receives data
			// unchanged.
			view.Showing(data);
			// Only views flagged full-screen send the shown message.
			CheckFullScreen(view.IsFull, true);
		}
	}
	
	public void ShowView<T>(string name, params System.Object[] data) where T : View
	{
		ShowView(name, data);
	}
	
	/// <summary>
	/// Opens a dialog view over the current one; it is shown like any other view.
	/// </summary>
	public void ShowDialog(string name, params System.Object[] data)
	{
		ShowView(name, data);
	}
	/// <summary>
	/// 显示窗口
	/// </summary>
	/// <param name="name">窗口名称</param>
	/// <param name="data">geshu传输的数据</param>
	public void ShowView(string name, params System.Object[] data)
	{
		// Any view except these three closes FlyItemView first.
		if(name != "FlyItemView" && name != "TipView" && name != "WaitView")
		{
			if(IsShowView("FlyItemView"))
			{
				HideView("FlyItemView");
			}
		}
		
		View view;
		string preView = string.Empty;
		if(!viewDic.TryGetValue(name, out view))
		{
			// The name must resolve through Type.GetType to a View class carrying a UIAttribute,
			// so the class name and prefab name match.
			view = CreateView(Type.GetType(name), name);
		}
		
		if(view != null)
		{
			// Switching to another Default-layer view hides all shown views except Guide and
			// TipAndWraning ones.
			if(view.Layer == UILayer.Default){
				if(nowView != name)
				{
					HideOtherView(name);
					nowView = name;
				}
			}
			
			preView = name;
			if(view.Layer != UILayer.Guide)//guide
			{
				// Scene-layer views and the listed overlay and system views never enter the back
				// history.
				if(view.Layer != UILayer.Scene && 
					name != "LoginView" && 
						name != "LoadingView" && 
							name != "ThaneLevelUpRewardView" && 
								name != "GiftItemDetailsView" && 
									name != "ResourceTitleView" && 
										name != "ResourceDiamondView" &&
											name != "FlyItemView" &&
												name != "DialogView" &&
													name != "NoticeDialogView" &&
														name != "WaitView" &&
															name != "TipView" &&
																name != "SystemTipsView" &&
																	name != "ContinueSignInView" &&
																		name != "StartAnimView" &&
																			name != "FristJoinAllianceView" &&
																				name != "SearchView" &&
																					name != "UnlockNewBuildingView")
				{
					// FriendView and WarInfoView both record InformationView, and SetViewLink
					// skips names already present, so switching between them adds no entry.
					name = SetSingleViewByPanel(name);
					SetViewLink(name);
				}
			}
			
			// This is the only Guide-layer view that is recorded in the history.
			if(view.Layer == UILayer.Guide && name == "SpeedUpTipView")
			{
				SetViewLink(name);
			}	
			
			name = preView;

			if(showList.IndexOf(name) == -1)
			{
				showList.Add(name);
			}
			
			view.Showing(data);
			
			CheckFullScreen(view.IsFull, true);
		}
		// Opening either root view resets the history to that single name.
		if(name=="MainUIView"||name=="CrossServerView")
		{
			ClearLinkList(name);
		}
	}
	
	public void Back()
	{
		// Back does nothing during scene change, login, loading or while the agreement view is up.
		if( IsShowView("ChangeSceneView") || IsShowView("LoginView") || 
			IsShowView("LoadingView"))
		{
			return;
		}
		
		if(IsShowView("AgreementView"))
		{
			return;
		}
		
		// The checks run in order, and each matching branch that returns ends the press there.
		if(IsShowView("ThaneLevelUpRewardView"))
		{
			UIManager.Instance.HideView("ThaneLevelUpRewardView");
			return;
		}
		
		if(IsShowView("UnlockNewBuildingView"))
		{
			UIManager.Instance.HideView("UnlockNewBuildingView");
			return;
		}
		
		// A pending relogin takes over Back before any dialog is checked.
		if(GameMain.instance.connectLogic.IsRelogin){
			GameMain.instance.connectLogic.ReLogin();
			return;
		}
		if(IsShowView("DialogView")){
			// While reconnecting, Back with DialogView open relogs instead of closing the dialog.
			if(GameMain.instance.connectLogic.IsReconnect)
			{
				GameMain.instance.connectLogic.ReLogin();
				return;
			}
			
			HideView("DialogView");
			return;
		}
		else if(ChangeSceneManager.instance.SceneName == "MiniMap")
		{
			// The mini map branch only changes the state and returns; the world map branch below
			// also disconnects but falls through to the later checks.
			GameMain.instance.fsm.State = 3;
			return;
		}
		else if(ChangeSceneManager.instance.SceneName == "WorldMap")
		{
			GameMain.instance.fsm.State = 4;
			GameMain.instance.connectMapLogic.DisconnectCurrent();
		}
		if(IsShowView("SearchView"))
		{
			HideView("SearchView");
			return;
		}
		if(IsShowView("LackDiamondTipView")){
		    HideView("LackDiamondTipView");
			return;
		}
		
		
		if(IsShowView("FristJoinAllianceView")){
		    HideView("FristJoinAllianceView");
			return;
		}
			if(IsShowView("GiftItemDetailsView")){
			HideView("GiftItemDetailsView");
			return;
		}
		
		if(IsShowView("GiftDetailsView")){
			HideView("GiftDetailsView");
			return;
		}
		if(IsShowView("ContinueSignInView")){
			HideView("ContinueSignInView");
			return;
		}
		if(IsShowView("ThaneDetailView")){
			HideView("ThaneDetailView");
			if(DatabaseManager.WorldMapDatabase.isCrossServer)
			{
				UIManager.Instance.ShowView("CrossServerView");
			}
			else
			{
				UIManager.Instance.ShowView("MainUIView");
			}
			
			return;
		}
		if(IsShowView("OtherThaneDetailView")){
			HideView("OtherThaneDetailView");
			UIManager.Instance.ShowView("MainUIView");
			return;
		}
		else if(IsShowView("MarketBusinessManView")){
			// These four views are handled by message sends instead of HideView.
			Message.instance.Send(8047);
			return;
		}
		else if(IsShowView("MarketView")){
			Message.instance.Send(8048);
			return;
		}
		else if(IsShowView("AllianceTechnologyView")){
			Message.instance.Send(8049);
			return;
		}
		else if(IsShowView("WarInfoDetailView")){
			Message.instance.Send(8050);
			return;
		}
		else if(DatabaseManager.BuildingDatabase.isChangeBuild)
		{
			// Because the later branches are else-ifs, this send ends the history handling for
			// this press.
			Message.instance.Send(9039);
		}
		else if(linkList.Count == 1){
			// Only the base entry is left, so Back offers to quit.
			ShowExitMenu();
			return;
		}
		else if(linkList.Count > 1){
			// Pops the top entry: thisView is the view being left, curView the one under it.
			// Example: [MainUIView, BackageView, UIBuyGoodsView] pops UIBuyGoodsView, and curView
			// is BackageView.
			View view;
			int indx = linkList.Count - 1;
			string curView = linkList[indx - 1];
			string thisView = linkList[indx];
			linkList.RemoveAt(indx);

			// Cases that return handle the press on their own; cases that break, and any name not
			// listed, go on to the generic hide-and-reopen below.
			switch(thisView)
			{
				case "SixDayHelpView":
				{
				HideView("SixDayHelpView");
				return;
				}
				case "MoveCityTipView":
				{
					UIManager.Instance.HideView("MoveCityTipView");
					return;
				}
				case "MapMoveCityView":
				{
					Message.instance.Send(2106);
					return;
				}
				case "MapFindView":{
						HideView("MapFindView");
					} break;
				case "LackDiamondTipView":
					{
						HideView("LackDiamondTipView");
					}break;
				case "AcceptDragonView":
					{
						HideView("AcceptDragonView");
						return;
					}
				case "UIBuyGoodsView":
				{
						HideView("UIBuyGoodsView");
						return;
				}
				case "FBInviteView":
				{
					Instance.HideView("FBInviteView");
					Instance.ShowView("MainUIView");
					return;
				}
				case "SpeedUpTipView":
					{
						HideView("SpeedUpTipView");
						return;
					}
				case "GiftAchievementView":
					{
					HideView("GiftAchievementView");
						return;
					}
				case "SixDayRank":
					{
						HideView("SixDayRank");
						return;
					}
				case "WarInfoListView":
					{
						Instance.ShowView("WarInfoView");
						Instance.HideView("WarInfoListView");
						Message.instance.Send(8001);
					}return;
				case "AddFriendView":
					{
						UIManager.Instance.ShowView<FriendView>("FriendView");
						UIManager.Instance.HideView<AddFriendView>("AddFriendView");
					}return;
				case "BuildingLevelUpView":
				case "BuildingDetailsView":
				case "CastleDefenceView":
					{
						Message.instance.Send(2001);
					}return;
				case "SpyPVEView":
					{
						UIManager.Instance.HideView("SpyPVEView");
						// Camera distance grows by 20 from its current value, at the 0.02 rate set
						// on the line above.
						float old = GameMain.instance.SceneCtl.CameraDistance;
						// 返回时相机拉回的速率
						GameMain.instance.SceneCtl.CameraDistanceDelta = 0.02f;
						GameMain.instance.SceneCtl.SetCameraDistance( old + 20);
					}return;
				case "ConstructionView":
				{
					// Calls Destroy on the cached view instead of hiding it.
					if(viewDic.TryGetValue(thisView, out view))
						view.Destroy();
					Message.instance.Send(2002);
					return;
				}
				case "BuildingConstructionSecView":
				case "BattleQueueView":	
					{
					// These views get their own Back call and then still go through the generic
					// hide-and-reopen.
					if(viewDic.TryGetValue(thisView, out view))
						view.Back();
					break;
					}
				case "MapAllianceBuildView":
				{
					Message.instance.Send(2115);
					return;
				}
			}
			
			LuaView luaView2;
			// A Lua view underneath is reopened with its cached layer and full-screen flag before
			// the left view is hidden.
			if(luaViewDic.TryGetValue(curView, out luaView2))
			{
				if(luaView2 != null)
				{
					ShowLuaView(curView, luaView2.Layer, luaView2.IsFull);
				}
				
				HideView(thisView);
			}
			else
			{
				// Clearing nowView makes ShowView treat curView as a change and hide the other
				// Default-layer views.
				nowView = string.Empty;
				if(viewDic.TryGetValue(curView, out view))
				{
					if(view != null)
					{
						HideView(thisView);
						// ShowView tries to push curView again, but SetViewLink skips it because
						// it is still in the history.
						ShowView(curView);
						
						if(curView=="BuyQueueTimeView")
						{
							ShowView("MainUIView");
						}
						if(curView == "AllianceWealView")
						{
							DatabaseManager.AllianceDatabase.isOpenWealView = true;
							Client.Instance.ClientSender.RequestAllianceWeal();
						}
						if(IsShowView("PersonalInfoView"))
						{
							Client.Instance.ClientSender.CheckPlayerInfo(DatabaseManager.PlayerDatabase.Player.uid,null);//此协议,点击查看,保存了相关数据
						}
						if(IsShowView("OtherThaneDetailView"))
						{
							Message.instance.Send(9061);
						}
					}
				}
				else
				{
					// When curView is not a cached C# view, a non-empty crtSelectView is shown
					// instead.
					curView = string.IsNullOrEmpty(crtSelectView) ? curView : crtSelectView;
					
					HideView(thisView);
					ShowView(curView);
				}
			}
		}
	}
	
	/// <summary>
	/// Example: MilitaryInfoView becomes InformationView, ShopView becomes BackageView, and any
	/// other name comes back unchanged.
	/// </summary>
	private string SetSingleViewByPanel(string name)
	{
		switch(name)
		{
			case "InformationView":
			case "FriendView":
			case "WarInfoView":
			case "MilitaryInfoView":
				name = "InformationView";
				break;
			case "BackageView":
			case "ShopView":
				name = "BackageView";
				break;

			default: 
				name = name;
				break;
		}

		return name;
	}

	public void ClearLinkList(string viewName = "MainUIView")
	{
		// Keeps only slot 0 and overwrites it, so the history must hold at least one entry.
		linkList.RemoveRange(1, linkList.Count - 1);
		linkList[0] = viewName;
	}
	
	public void RemoveLinkContentByName(string name)
	{
		// Slot 0 is never checked; an entry matches when it contains name anywhere as a substring.
		for (int i = 1; i < linkList.Count; i++) 
		{
			if(linkList[i].Contains(name))
			{
				linkList.RemoveAt(i);
			}
		}
	}
	
	private void ShowExitMenu()
	{
		// The first button quits the application and the second hides DialogView; the first
		// button's text comes from the key OK.
		string title = LanguageManager.Instance.GetLanguage("CloesGame");
		string msg = LanguageManager.Instance.GetLanguage("CloseGameTip");
		string cacelText = LanguageManager.Instance.GetLanguage("OK");
		string okText = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");//Cancel
		
        DialogCallBack okCallBack=delegate
		{
			UnityEngine.Application.Quit();
		};
		DialogCallBack cancelCallBack = delegate
		{
			UIManager.Instance.HideView<DialogView>("DialogView");
		};
		
		Dialog(title, msg, cacelText, okCallBack, okText, cancelCallBack, true);
	}

	public void HideView<T>(string name) where T : View
	{
		HideView(name);
	}

	public void HideView(string name)
	{
		// Only the top history entry is compared: if it equals name, entries from slot 1 that
		// contain name are removed; hiding a view lower in the history leaves the history
		// unchanged.
		for(int i = 0;i < linkList.Count; i++)
		{
			if(i == linkList.Count -1)
			{
				if(linkList[i] == name)
				{	
					RemoveLinkContentByName(name);
				}
			}
		
		}
		View view;
		LuaView luaView;
		
		// C# views are checked first, so a name cached in both dictionaries is treated as a C#
		// view.
		if(viewDic.TryGetValue(name, out view))
		{
			view.Hiding();
            // Hiding runs even for a view not listed as shown, but the full-screen message goes
            // out only when it was listed.
            if(showList.Remove(name))
			{
				CheckFullScreen(view.IsFull, false);
			}
		}
		else if(luaViewDic.TryGetValue(name, out luaView))
		{
			luaView.Hiding();
			if(showList.Remove(name))
			{
				CheckFullScreen(luaView.IsFull, false);
			}
		}
	}

	public void HideOtherView(string name)
	{
		View view;
		LuaView luaView;
		string viewName;
		int count = showList.Count;
		
		// Hides every shown view except name and those on the Guide or TipAndWraning layers. i
		// advances only when an entry is kept, because a removal shifts the next name into slot i;
		// names in neither cache are kept.
		for(int i = 0; i < count; )
		{
			if(showList.Count == 0)
			{
				break;
			}
			
			viewName = showList[i];
			if(viewName != name)
			{
				if(viewDic.TryGetValue(viewName, out view))
				{
					if(view.Layer != UILayer.Guide)
					{
						if(view.Layer != UILayer.TipAndWraning)
						{
							showList.RemoveAt(i);
							count--;
							view.Hiding();
							CheckFullScreen(view.IsFull, false);
							continue;
						}
					}
				}
				else if(luaViewDic.TryGetValue(viewName, out luaView))
				{
					if(luaView.Layer != UILayer.Guide)
					{
						if(luaView.Layer != UILayer.TipAndWraning)
						{
							showList.RemoveAt(i);
							count--;
							luaView.Hiding();
							CheckFullScreen(luaView.IsFull, false);
							continue;
						}
					}
				}
			}

			i++;
		}
	}

	public void HideAllView()
	{
		View view;
		LuaView luaView;
		string viewName;
		int count = showList.Count;
		
		// Same index-keeping loop as HideOtherView, without layer exceptions; names in neither
		// cache stay in showList.
		for(int i = 0; i < count; )
		{
			viewName = showList[i];
			if(viewDic.TryGetValue(viewName, out view))
			{
				showList.RemoveAt(i);
				count--;
				view.Hiding();
				CheckFullScreen(view.IsFull, false);
			}
			else if(luaViewDic.TryGetValue(viewName, out luaView))
			{
				showList.RemoveAt(i);
				count--;
				luaView.Hiding();
				CheckFullScreen(luaView.IsFull, false);
			}
			else
			{
				i++;
			}
		}
	}

	public void DestroyView(string name)
	{
		View view;
		if(viewDic.TryGetValue(name, out view))
		{
			// The command is unregistered, the view is hidden if shown, destroyed and dropped from
			// the cache, so the next ShowView instantiates a fresh prefab.
			ViewControl.Instance.RemoveCommand(view.Command);
			if(showList.Remove(name))
			{
				view.Hiding();
				CheckFullScreen(view.IsFull, false);
			}
			view.Destroy();
			viewDic.Remove(name);
		}
		else
		{
			LuaView luaView;
			if(luaViewDic.TryGetValue(name, out luaView))
			{
				if(showList.Remove(name))
				{
					luaView.Hiding();
					CheckFullScreen(luaView.IsFull, false);
				}
				
				luaView.Dispose();
				luaViewDic.Remove(name);
			}
		}
		
		// Unloads unused assets and runs a full GC even when name matched nothing.
		Resources.UnloadUnusedAssets();
	    System.GC.Collect();
	}

	public void DestroyAllView()
	{
		// Every cached view is hidden if shown, then destroyed; unlike DestroyView, no full-screen
		// message is sent here.
		ViewControl.Instance.RemoveCommandAll();
		foreach(KeyValuePair<string, View> item in viewDic)
		{
			if(showList.Remove(item.Key))
			{
				item.Value.Hiding();
			}
			
			item.Value.Destroy();
		}
		
		foreach(KeyValuePair<string, LuaView> item in luaViewDic)
		{
			if(showList.Remove(item.Key))
			{
				item.Value.Hiding();
			}
			
			item.Value.Dispose();
		}
		
		viewDic.Clear();
		luaViewDic.Clear();
		
		Resources.UnloadUnusedAssets();
	    System.GC.Collect();
	}

	public bool IsShowView(string name)
	{
		return showList.IndexOf(name) >= 0;
	}

	public Transform GetLayerTransform(UILayer layer)
	{
		// A layer without a panel falls back to the root transform.
		if(layerPanelDic.ContainsKey(layer))
		{
			return layerPanelDic[layer];
		}		
		return UIRoot.transform;
	}

	public void SendNotification(string notificationName, params System.Object[] args)
	{
		// Reaches the commands that CreateView registered for notificationName.
		ViewControl.Instance.ExecuteCommand(notificationName, args);
	}

	public void AddChild(Transform view, UILayer layer)
	{
		// A transform is parented once until RemoveChild; the layer must have a panel because the
		// dictionary is indexed directly.
		if(!sceneDic.Contains(view))
		{
			TransformUtil.Reset(view, layerPanelDic[layer]);
			sceneDic.Add(view);
		}
	}

	public void RemoveChild(Transform view)
	{
		sceneDic.Remove(view);
	}
	
	private void SetViewLink(string name)
	{
		// Drops the oldest entry when ten are held, even if name is already present; a present
		// name is not added again, so reopening it does not move it to the top.
		if(linkList.Count >= 10){
			linkList.RemoveAt(0);
		}

		if(!string.IsNullOrEmpty(name) && !linkList.Contains(name)){
			linkList.Add(name);
		}
		
		// Prunes entries below the top: C# TipAndWraning views, C# Pupop views except the listed
		// names, and Lua Pupop or TipAndWraning views, so among these only a view on top stays.
		for(int i = 0; i < linkList.Count; i ++ ){
			View view;
			LuaView luaView;
			if(viewDic.TryGetValue(linkList[i], out view))
			{
				if(i != linkList.Count-1 && view.Layer == UILayer.TipAndWraning ){
					linkList.RemoveAt(i);
				}else{
					string viewName = linkList[i];
					if(i != linkList.Count-1 && view.Layer == UILayer.Pupop && 
						viewName != "AddAllianceMemView" &&
						viewName != "NewFriendView" &&
						viewName != "PVEBattleReport" &&
						viewName != "SpyPVEView" &&
						viewName != "EquipSelectEquipView" &&
						viewName != "WarinfoProcessView" &&
						viewName != "AllianceWealView"){

						linkList.RemoveAt(i);
						i -= 1;
						continue;
					}
				}
			}
			
			if(luaViewDic.TryGetValue(linkList[i], out luaView))
			{
				if(i != linkList.Count-1){
					if(luaView.Layer == UILayer.Pupop || luaView.Layer == UILayer.TipAndWraning){
						linkList.RemoveAt(i);
					}
				}
			}
		}
	}

	private void CheckFullScreen(bool isFull, bool state)
	{
		// Sends message 1010 with true on show and false on hide, only for full-screen views.
		if(isFull){
			Message.instance.Send(1010, state);
		}
	}

	private View CreateView(System.Type type, string prefabID)
	{
		// The type's UIAttribute gives the layer, the full-screen flag and an optional command
		// type.
		UIAttribute attr = (UIAttribute)System.Attribute.GetCustomAttribute(type, typeof(UIAttribute));
		GameObject viewObj = InstantiatePrefab(prefabID, attr.Layer);
		View view = null;
		
		if(viewObj != null)
		{
			view = System.Activator.CreateInstance(type) as View;
			if(attr.CommandType != null)
			{
				// The command and view are linked both ways, and the command is registered once
				// for each notification it lists.
				ICommand command = System.Activator.CreateInstance(attr.CommandType) as ICommand;   
				command.SetView(view);
				
				view.SetCommand(command);
				if(command.ListNotificationInterests().Count > 0)
				{
					foreach(string item in command.ListNotificationInterests())
					{
						ViewControl.Instance.RegisterCommand(item, command);
					}
				}
			}
			
			view.Activation(viewObj);
			view.Layer = attr.Layer;
			view.IsFull = attr.IsFull;
			
			// A view is cached under prefabID only when its prefab loaded; otherwise null is
			// returned and nothing is cached.
			viewDic.Add(prefabID, view);
		}
		
		return view;
	}
	
	private GameObject InstantiatePrefab(string prefabID, UILayer layer)
	{
		GameObject viewObj = null;
		UnityEngine.Object prefab = null;
		// Tries the View asset bundle first, then Resources at Prefabs/UI/ plus prefabID; returns
		// null if neither gives a prefab.
		AssetBundle assetBundle = ResourceManager.instance.GetResource<AssetBundle>("View");
		if(assetBundle != null)
		{
			prefab = assetBundle.LoadAsset(prefabID);
		}


		if(prefab == null)
		{
			string path = "Prefabs/UI/" + prefabID;
			prefab =  Resources.Load(path);
		}
		

		if(prefab != null)
		{
			viewObj = UnityEngine.Object.Instantiate(prefab) as GameObject;
			// Naming the instance by its ID removes Unity's "(Clone)" suffix.
			viewObj.name = prefabID;
			
			Transform panelTransform;
			if(!layerPanelDic.TryGetValue(layer, out panelTransform))
			{
				panelTransform = UIRoot.transform;
			}

			// An unknown layer parents to the root; scale and position are reset after parenting.
			viewObj.transform.parent = panelTransform;
			viewObj.transform.localScale = Vector3.one;
			viewObj.transform.localPosition = Vector3.zero;
		}
		
		return viewObj;
	}
	
	public void ReDraw(UILayer layer = UILayer.Default)
	{
		Transform transform = GetLayerTransform(layer);
		// Rebuilds draw calls of the layer's panel, or of the root's panel when the layer has
		// none.
		UIPanel uiPanel = transform.GetComponent<UIPanel>();
		
		if(uiPanel != null)
		{
			uiPanel.RebuildAllDrawCalls();
		}
	}
	
	public static void AlertView(string info, int posY = 260)
	{
		// Hiding then showing runs both steps again when the tip is already up; the text and
		// vertical position, default 260, go out as message 9014.
		Instance.HideView("TipView");
		Instance.ShowView("TipView");
		Message.instance.Send(9014, info, posY);
	}
	
	public static void AlertView(string info, Vector3 pos, bool isUI = false)
	{
		Instance.ShowView<AlertView>("AlertView");
		// isUI picks the UI-space notification over the world-position one.
		if(isUI){
			Instance.SendNotification("AlertView_UIPositionTips", info, pos);
		}else{
			Instance.SendNotification("AlertView_PositionTips", info, pos);
		}
	}
	
	public static void GuideView(string msg,bool isTween = false)
	{
		// isTween becomes the view's show data before the message text is sent.
		Instance.ShowView<GuideView>("GuideView",isTween);
		Instance.SendNotification("SET_INFO", msg);
	}
	
	/// <summary>
	/// 解锁对话框 2016/12/16
	/// </summary>
	/// <param name="title">标题</param>
	/// <param name="msg">内容</param>
	/// <param name="btn0">按钮文本</param>
	/// <param name="callBack0">回调方法</param>
	/// <param name="isClose">是否关闭di界面</param>
	public static void Dialog(string title, string msg, string btn0, DialogCallBack callBack0 = null, bool isClose = true)
	{
		Instance.ShowView<DialogView>("DialogView");
		// Message 1006 carries the texts and callbacks; the one- and two-button forms send
		// different argument counts.
		Message.instance.Send(1006, title, msg, btn0, callBack0, isClose);
	}
	
	public static void NoticeDialog(string title, string msg, string btn0, DialogCallBack callBack0,
	                                string btn1, DialogCallBack callBack1, bool isClose)
	{
		Instance.ShowView<NoticeDialogView>("NoticeDialogView");
		Message.instance.Send(1006, title, msg, btn0, callBack0, btn1, callBack1, isClose);
	}
	
	public static void NoticeDialog(string title, string msg, string btn0, DialogCallBack callBack0, bool isClose = true)
	{
		Instance.ShowView<NoticeDialogView>("NoticeDialogView");
		Message.instance.Send(1006, title, msg, btn0, callBack0, isClose);
	}
	
	public static void Dialog(string title, string msg, string btn0, DialogCallBack callBack0,
	                          string btn1, DialogCallBack callBack1 = null, bool isClose = true)
	{
		Instance.ShowView<DialogView>("DialogView");
		Message.instance.Send(1006, title, msg, btn0, callBack0, btn1, callBack1, isClose);
	}
	
	public static void CostResTip(string title,string msg,int costNum,Action action,eProperty propertyType =eProperty.Currency)
	{
		// Both cost tips use SpeedUpTipView, which ShowView records in history when it is on the
		// Guide layer.
		Instance.ShowView<SpeedUpTipView>("SpeedUpTipView");
		Message.instance.Send(9004,title,msg,costNum,action,propertyType);
	}
	
	public static void CostItemTip(string title, string msg, int costNum, Action<bool> action, int propId)
	{
		Instance.ShowView<SpeedUpTipView>("SpeedUpTipView");
		Message.instance.Send(9073, title, msg, costNum, action, propId);
	}
	/// <summary>
	/// 显示获得物品界面
	/// </summary>
	/// <param name="info">Info.</param>
	/// <param name="title">Title.</param>
	/// <param name="tip">Tip.</param>
	/// <param name="btnlabel">Btnlabel.</param>
	public static void ShowGetPropsView(Dragon.ResourceData info, string title, string tip, string btnlabel)
	{
		Instance.ShowView("GetPropsView", info, title, tip, btnlabel);
	}
	public static void ShowGetPropsView(Dragon.ResourceData info)
	{
		Instance.ShowView("GetPropsView", info);
	}
	/// <summary>
	/// 前往联盟
	/// </summary>
	public void GotoAllianceView()
	{
		// A null or empty alliance id opens JoinAllianceView with data 1.
		if(string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId)){
			ShowView<JoinAllianceView>("JoinAllianceView",1);
		}else{
			ShowView<AllianceView>("AllianceView");
		}
	}
	
	/// <summary>
	/// 隐藏地图上的操作界面(目前可能会被其他界面调用,比如被集结界面调用)
	/// </summary>
	public void HideMapOperate()
	{
			if(IsShowView("MapOperateView"))
			{
				HideView("MapOperateView");
			}
			
			// Sends 2106 and 2115 when these map flags are set, the same messages Back sends for
			// MapMoveCityView and MapAllianceBuildView.
			if(MapDatabase.isMoveCity)
			{
				Message.instance.Send(2106);
			}
			
			if(MapDatabase.isAllianceBuild)
			{
				Message.instance.Send(2115);
			}
	}

	
	public static void HelpViewShow(string helpList, string title=""){
		Instance.ShowView("HelpView");
		// The help list and title, empty by default, go out as message 8042 after HelpView is
		// shown.
		Message.instance.Send(8042, helpList, title);			
	}
}
