/*
 * Builds and handles the action menu for a home building. SetOperate stores the building, picks
 * menu options from the building's grid, state and type and from live timers in DatabaseManager,
 * then opens BuildingView with that list and OnClickAction as its callback. When an option is
 * chosen, OnClickAction reads the stored building and does one of three things: it opens another
 * view, sends a request through Client.Instance.ClientSender, or shows a confirm, cost or
 * accelerate dialog whose callback sends the request later. SetOperate must therefore run before
 * any option is handled, and Dispose clears the stored building.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;
using System;

public class HomeBuildOperate
{
	/// <summary>
	/// Building whose menu is open. SetOperate sets it, OnClickAction and the medical-tent dialog
	/// callbacks read it, and Dispose sets it to null, so an option handled after Dispose would
	/// find no building.
	/// </summary>
	private HomeBuild homeBuild;

	//武器Upgrade
	private static UIManager.DialogCallBack WeaponUpgrade;
	//武器资源全靠抢
	private static UIManager.DialogCallBack FullRes;
	//取消
	private static UIManager.DialogCallBack Cancel;
	//购买护盾
	private static UIManager.DialogCallBack BuySafeBox;

	private static Action RefreshOpTimeEvent; //刷新操作界面时间事件
	private static Action<bool> OnPlusArrowEvent; //加箭事件
	private static Action<bool> OnArrowFullEvent; //箭已满
	private static Action<int, int, bool> SpeedAccTimeEvent; //加速事件
	private static Action<bool> OnClickWorkShopEvent; //点击造船厂
	private static Action<bool> OnClickWallEvent; //点击城墙
	private static Action<bool> OnClickCastleEvent; //点击城堡
	public HomeBuildOperate()
	{
		
	}

	public void SetOperate(HomeBuild homeBuild)
	{
		// The building is stored both here and in BuildingDatabase.crtHomeBuild before the
		// debounce check below, so both are updated even when the menu is not reopened.
		this.homeBuild = homeBuild;

		DatabaseManager.BuildingDatabase.crtHomeBuild = homeBuild;

		BuildingData buildingData = homeBuild.buildingData;
		//如果BuildingView显示着 并且之前选择的是这个建筑 时间间隔短
		if (UIManager.Instance.IsShowView("BuildingView") && DatabaseManager.BuildingDatabase.operateBuildID == buildingData.ID && (DatabaseManager.SysTime - DatabaseManager.BuildingDatabase.openBuildingViewTime) < 0.8f)
		{
			return;
		}

		// Options are added in display order. Many branches below Clear the list and rebuild it
		// when an activity is running, which drops the Info and Upgrade entries added earlier.
		List<eBuildSelect> list = new List<eBuildSelect>();

		// Level-grid buildings get their own short path and never reach the state checks. Only
		// ContinueSignIn adds options and renames itself; any other level building opens
		// BuildingView with an empty list.
		if (buildingData.Grid == eBuildingGrid.Level) //关卡建筑
		{
			if (buildingData.Type == eBuildingType.ContinueSignIn)
			{
				list.Add(eBuildSelect.SignIn);
				buildingData.Name = LanguageManager.Instance.GetLanguage("SignInShip");
				list.Add(eBuildSelect.LuckyReward);
				list.Add(eBuildSelect.FBInvite);
			}

			// View arguments in order: title, option list, click handler, building transform,
			// building data. The call at the end of the method uses the same order.
			UIManager.Instance.ShowView("BuildingView", new object[] { buildingData.Name, list, (Action<eBuildSelect>)OnClickAction, homeBuild.transform, buildingData});
			return;
		}

		// Normal state starts from Info and adds Upgrade only when the config names a next level
		// (upgradeTo > 0). The type switch then adds or replaces options.
		if (buildingData.State == eBuildingState.Normal) //正常建筑
		{
			list.Add(eBuildSelect.Info);

			if (buildingData.config.upgradeTo > 0)
			{
				list.Add(eBuildSelect.Upgrade);
			}

			switch (buildingData.Type)
			{
			case eBuildingType.Castle:
				//城堡 每日收益
				list.Add(eBuildSelect.EveryDayTask);
				break;
			case eBuildingType.Arsenal:
				// Arsenal shows either ArrowFull or AddArrow, never both, depending on
				// GuardDatabase.isFullArrow.
				list.Add(DatabaseManager.GuardDatabase.isFullArrow ? (eBuildSelect.ArrowFull): (eBuildSelect.AddArrow));
				break;
			case eBuildingType.Training:
			case eBuildingType.Training2:
			case eBuildingType.Training3:
				bool isTraingCurrI = false;
				// Scans every training entry for one belonging to this building whose end time is
				// still in the future. The loop does not stop at the first hit, but one hit is
				// enough to set the flag.
				for (int i = 0; i < DatabaseManager.ArmyDatabase.trainingArmyList.Count; i++)
				{
					if (DatabaseManager.ArmyDatabase.trainingArmyList[i].bid == buildingData.buildingID &&
					    DatabaseManager.ArmyDatabase.trainingArmyList[i].trainEndTime > DatabaseManager.SysTime)
					{
						isTraingCurrI = true;
					}
				}
				if (isTraingCurrI)
				{
					// While training is running, the menu is rebuilt with Cancel and the item
					// accelerate option. Upgrade is dropped even if upgradeTo > 0.
					list.Clear();
					//部队细节，取消，加速，训练，分配农民
					list.Add(eBuildSelect.Info);
					list.Add(eBuildSelect.Cancel);
					list.Add(eBuildSelect.ItemAccTrain);
					list.Add(eBuildSelect.Train);
					list.Add(eBuildSelect.FarmerDistribution);
				}
				else
				{
					//训练 分配农民
					list.Add(eBuildSelect.Train);
					list.Add(eBuildSelect.FarmerDistribution);
				}

				break;
			case eBuildingType.Wall:
                    //城墙只有升级和防守
                    list.Add(eBuildSelect.Defence);
                    list.Add(eBuildSelect.CastleDefence);
				break;
                case eBuildingType.Market:
                    //判断市场的当前状态
                    if (DatabaseManager.MarketDatabase.IsTrading())
                    {
                        list.Clear();
                        list.Add(eBuildSelect.Info);
                        if (buildingData.config.upgradeTo > 0)
                        {
                            list.Add(eBuildSelect.Upgrade);
                        }
                        list.Add(eBuildSelect.MarketAcc);
                        list.Add(eBuildSelect.Market);
                        list.Add(eBuildSelect.ResourcesTransport);
                    }
                    else
                    {
                        list.Add(eBuildSelect.Market);
                        list.Add(eBuildSelect.ResourcesTransport);
                    }
                    break;
			case eBuildingType.DragonCamp:
				//龙营地显示的菜单不长 城墙和兵营的一样
				list.Add(eBuildSelect.TroopDetails);
				list.Add(eBuildSelect.KonoeArmy);
				break;
			case eBuildingType.Embassy:
				//使馆  菜单不长 城墙和兵营的一样
				list.Add(eBuildSelect.Embassy);

				break;

			case eBuildingType.GoldOre:
			case eBuildingType.Sawmill:
			case eBuildingType.Quarry:
			case eBuildingType.IronOre:
				// Each ore type maps to its own fixed item id. The id is only used to check
				// whether the player owns that item.
				int itemId = 0;
				if (buildingData.Type == eBuildingType.GoldOre)
				{
					itemId = 1031501;
				}
				else if (buildingData.Type == eBuildingType.Sawmill)
				{
					itemId = 1031601;
				}
				else if (buildingData.Type == eBuildingType.Quarry)
				{
					itemId = 1031701;
				}
				else if (buildingData.Type == eBuildingType.IronOre)
				{
					itemId = 1031801;
				}
				// Exactly one boost option leads the list. Increase is used while a resource boost
				// is still running (resLastTime in the future). Otherwise IncreaseItem is used if
				// the matching item is owned, else IncreaseCurrency. Info, Upgrade and
				// FarmerDistribution follow.
				list.Clear();
				if (buildingData.resLastTime > DatabaseManager.SysTime)
				{
					list.Add(eBuildSelect.Increase);
				}
				else if (DatabaseManager.ItemDatabase.HasItem(itemId))
				{
					list.Add(eBuildSelect.IncreaseItem);
				}
				else
				{
					list.Add(eBuildSelect.IncreaseCurrency);
				}

				//添加了信息,升级，分配农民
				list.Add(eBuildSelect.Info);
				if (buildingData.config.upgradeTo > 0)
				{
					list.Add(eBuildSelect.Upgrade);
				}
				list.Add(eBuildSelect.FarmerDistribution);
				break;

			case eBuildingType.Horn:
				//角斗场  没有选项
				break;
			case eBuildingType.Hospital:
				//医院 菜单不长，城墙和兵营的一样
				list.Add(eBuildSelect.Cure);
				break;
			case eBuildingType.Laboratory:
				if (DatabaseManager.TechnologyDatabase.endTimer > DatabaseManager.SysTime)
				{
					list.Clear();
					//研究实验所，细节，取消，加速，研究and分配农民
					list.Add(eBuildSelect.Info);
					list.Add(eBuildSelect.Cancel);
					list.Add(eBuildSelect.ItemAccTechnology);
					list.Add(eBuildSelect.Technology);
					list.Add(eBuildSelect.FarmerDistribution);
				}
				else
				{
					//研究and分配农民
					list.Add(eBuildSelect.Technology);
					list.Add(eBuildSelect.FarmerDistribution);
				}
				break;
			case eBuildingType.Overlook:
				//监视哨 没有选项
				break;
			case eBuildingType.Smithy:
				//铸造厂 菜单不长，城墙和兵营的一样
				if (DatabaseManager.EquipmentDatabase.endTimer > DatabaseManager.SysTime)
				{
					list.Clear();
					list.Add(eBuildSelect.Info);
					list.Add(eBuildSelect.Cancel);
					list.Add(eBuildSelect.ItemAccForgeEquip);
					list.Add(eBuildSelect.Equipment);
				}
				else
				{
					list.Add(eBuildSelect.Equipment);
				}

				break;
			case eBuildingType.Tower:
				//箭塔
				break;
			case eBuildingType.Warehouse:
				//仓库 菜单不长 城墙和兵营的一样
				break;
			case eBuildingType.Wish:
				//祈愿喷泉 按吧喷泉
				list.Add(eBuildSelect.Wish);
				break;
                    case eBuildingType.SiegeSquare:
                        //器械广场
                        list.Clear();
                        list.Add(eBuildSelect.Info);
                        // Upgrade is offered only when neither making nor upgrading of siege
                        // equipment is in progress (both times at or before SysTime) and a next
                        // level exists.
                        if (DatabaseManager.SiegeDataBase.MakeTime <= DatabaseManager.SysTime && DatabaseManager.SiegeDataBase.UpTime <= DatabaseManager.SysTime)
                        {
                            if (buildingData.config.upgradeTo > 0)
                            {
                                list.Add(eBuildSelect.Upgrade);
                            }	
                        }

                        // Cancel and the combined accelerate option appear whenever either timer
                        // is still running. Make, StrengThen and FarmerDistribution are always
                        // listed.
                        if (DatabaseManager.SiegeDataBase.MakeTime > DatabaseManager.SysTime || DatabaseManager.SiegeDataBase.UpTime > DatabaseManager.SysTime)
                        {
                            list.Add(eBuildSelect.Cancel);
                            list.Add(eBuildSelect.MakeOrStrenfThenAcc);
                        }
                        
                        //制造 升级 分配农民
                        list.Add(eBuildSelect.Make);
                        list.Add(eBuildSelect.StrengThen);

                        list.Add(eBuildSelect.FarmerDistribution);
                        break;
                    case eBuildingType.MedicalTent:
                        list.Add(eBuildSelect.DelayDeadTime);
                        list.Add(eBuildSelect.CureMoreSoldiers);
                        break;
			}
		}
		else if (buildingData.State == eBuildingState.Levelup) //正在升级
		{
			//信息 取消 加速
			list.Add(eBuildSelect.Info);
			list.Add(eBuildSelect.Cancel);
			list.Add(eBuildSelect.SpeedUpProp);
			switch (buildingData.Type)
			{
			case eBuildingType.Castle:
				//城堡 信息 取消 加速
				break;
			case eBuildingType.Arsenal:
				list.Add(DatabaseManager.GuardDatabase.isFullArrow ? (eBuildSelect.ArrowFull) : (eBuildSelect.AddArrow));
				break;
			case eBuildingType.Training:
			case eBuildingType.Training2:
			case eBuildingType.Training3:
				bool isTraingCurrI = false;
				for (int i = 0; i < DatabaseManager.ArmyDatabase.trainingArmyList.Count; i++)
				{
					if (DatabaseManager.ArmyDatabase.trainingArmyList[i].bid == buildingData.buildingID &&
					   DatabaseManager.ArmyDatabase.trainingArmyList[i].trainEndTime > DatabaseManager.SysTime)
					{
						isTraingCurrI = true;
					}
				}
				// Training during a level-up: the list shrinks to Cancel, plus ItemAccTrain only
				// if HasAccItem finds a matching or universal accelerate item, then
				// FarmerDistribution after the switch.
				if (isTraingCurrI)
				{
					list.Clear();
					list.Add(eBuildSelect.Cancel);
					if (HasAccItem(eItemType.ArmyAcc))
					{
						list.Add(eBuildSelect.ItemAccTrain);
					}
				}
				else
				{
					list.Clear();
					//信息 取消 加速 训练
					list.Add(eBuildSelect.Info);
					list.Add(eBuildSelect.Cancel);
					list.Add(eBuildSelect.SpeedUpProp);
					list.Add(eBuildSelect.Train);
				}

				break;
			case eBuildingType.Wall:
                    list.Clear();
				list.Add(eBuildSelect.Info);
				list.Add(eBuildSelect.Cancel);
				list.Add(eBuildSelect.SpeedUpProp);
                    list.Add(eBuildSelect.Defence);
                    list.Add(eBuildSelect.CastleDefence);
				break;
			case eBuildingType.Wigwam:
				//粮仓 信息 取消 加速
				break;
                    case eBuildingType.Market:
                        //判断市场的当前状态
                        if (DatabaseManager.MarketDatabase.IsTrading())
                        { 
                            list.Clear();
                            list.Add(eBuildSelect.Cancel);
                            list.Add(eBuildSelect.Info);
                            list.Add(eBuildSelect.SpeedUpProp);
                            list.Add(eBuildSelect.MarketDetails);
                            list.Add(eBuildSelect.ResourcesTransport);
                        }
                        else
                        {
                            //市场 信息 取消 加速 交易 资源运输
                            list.Clear();
                            list.Add(eBuildSelect.Info);
                            list.Add(eBuildSelect.Cancel);
                            list.Add(eBuildSelect.SpeedUpProp);       
                            list.Add(eBuildSelect.Market);
                            list.Add(eBuildSelect.ResourcesTransport);
                        }
				break;
			case eBuildingType.DragonCamp:
				//龙营地 细节 取消 加速
				list.Add(eBuildSelect.TroopDetails);
				list.Add(eBuildSelect.KonoeArmy);
				break;
			case eBuildingType.Embassy:
				//大使馆 信息 取消 加速 使馆
				list.Add(eBuildSelect.Embassy);
				break;
			case eBuildingType.GoldOre:
			case eBuildingType.Sawmill:
			case eBuildingType.Quarry:
			case eBuildingType.IronOre:
				int itemId = 0;
				if (buildingData.Type == eBuildingType.GoldOre)
				{
					itemId = 1031501;
				}
				else if (buildingData.Type == eBuildingType.Sawmill)
				{
					itemId = 1031601;
				}
				else if (buildingData.Type == eBuildingType.Quarry)
				{
					itemId = 1031701;
				}
				else if (buildingData.Type == eBuildingType.IronOre)
				{
					itemId = 1031801;
				}
				// Same boost selection as in the Normal state, but it is followed by Info, Cancel
				// and SpeedUpProp instead of Upgrade. The options cleared here are re-added after
				// the boost option.
				list.Clear();
				if (buildingData.resLastTime > DatabaseManager.SysTime)
				{
					list.Add(eBuildSelect.Increase);
				}
				else if (DatabaseManager.ItemDatabase.HasItem(itemId))
				{
					list.Add(eBuildSelect.IncreaseItem);
				}
				else
				{
					list.Add(eBuildSelect.IncreaseCurrency);
				}

				list.Add(eBuildSelect.Info);
				list.Add(eBuildSelect.Cancel);
				list.Add(eBuildSelect.SpeedUpProp);

				//建工坊、伐木场、采石场和铁矿场 信息 取消 加速 增加
				break;
			case eBuildingType.Horn:
				//角斗场 信息 取消 加速
				break;
			case eBuildingType.Hospital:
				//医院
				list.Add(eBuildSelect.Cure);
				break;
			case eBuildingType.Laboratory:
				// While research runs during a level-up, only Cancel and ItemAccTechnology are
				// kept, plus FarmerDistribution after the switch.
				if (DatabaseManager.TechnologyDatabase.endTimer > DatabaseManager.SysTime)
				{
					list.Clear();
					//加速研究时的显示
					list.Add(eBuildSelect.Cancel);
					list.Add(eBuildSelect.ItemAccTechnology);
				}
				else
				{
					list.Clear();
					//实验所 信息 取消 加速 研究
					list.Add(eBuildSelect.Info);
					list.Add(eBuildSelect.Cancel);
					list.Add(eBuildSelect.SpeedUpProp);
					list.Add(eBuildSelect.Technology);
				}
				break;
			case eBuildingType.Overlook:
				//监视哨 信息 取消 加速
				break;
			case eBuildingType.Smithy:
				//铸造厂 信息 取消 加速 制造装备
				list.Clear();
				list.Add(eBuildSelect.Info);
				list.Add(eBuildSelect.Cancel);
				list.Add(eBuildSelect.SpeedUpProp);
				list.Add(eBuildSelect.Equipment);

				break;
			case eBuildingType.Tower:
				//箭塔
				break;
			case eBuildingType.Warehouse:
				//仓库 信息 取消 加速
				break;
			case eBuildingType.Wish:
				list.Add(eBuildSelect.Wish);
				//祈愿喷泉 信息 取消 加速
				break;
                    case eBuildingType.SiegeSquare:
                        list.Clear();
                        list.Add(eBuildSelect.Info);
                        list.Add(eBuildSelect.Cancel);
                        list.Add(eBuildSelect.SpeedUpProp);
                        list.Add(eBuildSelect.Make);
                        list.Add(eBuildSelect.StrengThen);
                        break;
                    case eBuildingType.MedicalTent:
                        list.Clear();
                        list.Add(eBuildSelect.Info);
                        list.Add(eBuildSelect.Cancel);
                        list.Add(eBuildSelect.SpeedUpProp);
                        list.Add(eBuildSelect.DelayDeadTime);
                        list.Add(eBuildSelect.CureMoreSoldiers);
                        
			break;
			}
			list.Add(eBuildSelect.FarmerDistribution);

		}
		else if (buildingData.State == eBuildingState.Construction) //正在建造
		{
			list.Add(eBuildSelect.Cancel);
			list.Add(eBuildSelect.SpeedUpProp);
			list.Add(eBuildSelect.FarmerDistribution);

		}
        		else if(buildingData.State == eBuildingState.Destroy)
        		{
        			list.Add(eBuildSelect.Cancel);
			list.Add(eBuildSelect.SpeedUpProp);
			
        		}


		

		UIManager.Instance.ShowView("BuildingView", new object[] { buildingData.Name, list, (Action<eBuildSelect>)OnClickAction, homeBuild.transform, buildingData });
	}

	/// <summary>
	/// Returns true if the player holds any AlmightyAcc item or any item of the requested type.
	/// Either one counts as usable acceleration.
	/// </summary>
	private bool HasAccItem(eItemType type)
	{
		if (DatabaseManager.ItemDatabase.HasType(eItemType.AlmightyAcc) || DatabaseManager.ItemDatabase.HasType(type))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Callback handed to BuildingView. It acts on the building stored by SetOperate. After the
	/// switch it hides BuildingView and plays button sound 3; the early returns in the medical-tent
	/// cases skip both steps.
	/// </summary>
	private void OnClickAction(eBuildSelect type)
	{
		BuildingData buildingData = homeBuild.buildingData;
		BuildingConfig cfg = buildingData.config;
		switch (type)
		{
		case eBuildSelect.Info:
			// The same message 2003 with the building is also sent for Upgrade, Defence and
			// CastleDefence. For Info, the farmer work request is sent as the details view opens.
			Message.instance.Send(2003, homeBuild);
			UIManager.Instance.HideView<MainUIView>("MainUIView");
			Client.Instance.ClientSender.UserFarmerWorkReq();
			UIManager.Instance.ShowView("BuildingDetailsView", buildingData);
			break;
		case eBuildSelect.DelayDeadTime:
			{
				// The handler stays null unless the player can pay. In that case Dialog is still
				// called, but with empty content and no confirm action, after the shortage alert.
				string tipContent = string.Empty;
				UIManager.DialogCallBack handle = null;
				// Choosing the mode the tent is already in does nothing and returns before
				// BuildingView is hidden.
				if(buildingData.eResMode == eResMode.ProtectCurrency)
				{
					return;
				}
				
				// The switch cost is read as text from a language parameter. int.Parse throws
				// FormatException if that text is not a whole number. Example: with a parameter of
				// 50 and a balance of 40, the LackDiamond alert is shown.
				int consumeData = int.Parse(LanguageManager.Instance.GetParameter("SwitchMadicalTentAttributeCost"));
				if (DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) >= consumeData)  //有足够的钻石
				{
					
					tipContent = LanguageManager.Instance.GetLanguage("Equip_tab1").Replace("<br>", "\n");
					handle = () =>
					{
						// isChangeMode is raised before the request is sent, and only when the
						// player confirms. The tent is identified by its grid number.
						DatabaseManager.BuildingDatabase.isChangeMode = true;
						Client.Instance.ClientSender.MadicalTentAttributeTypeReq(homeBuild.gridData.Num , (int)eResMode.ProtectCurrency);
					};
				}
				else 
				{
					UIManager.AlertView(LanguageManager.Instance.GetLanguage("LackDiamond"), 260);
				}
				UIManager.Dialog(string.Empty, tipContent, null, handle);
				break;
			}
		case eBuildSelect.CureMoreSoldiers:
			{
				string tipContent = string.Empty;
				UIManager.DialogCallBack handle = null;
				if(buildingData.eResMode == eResMode.CureMoreSoldiers)
				{
					return;
				}
				
				int consumeData = int.Parse(LanguageManager.Instance.GetParameter("SwitchMadicalTentAttributeCost"));
				// Unlike DelayDeadTime, this switch is also allowed when
				// buildingData.IsChangeModeFree is true, whatever the currency balance.
				if (DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) >= consumeData || buildingData.IsChangeModeFree)
				{
					tipContent = LanguageManager.Instance.GetLanguage("Equip_tab2").Replace("<br>", "\n");
					handle = () =>
					{
						DatabaseManager.BuildingDatabase.isChangeMode = true;
						Client.Instance.ClientSender.MadicalTentAttributeTypeReq(homeBuild.gridData.Num , (int)eResMode.CureMoreSoldiers);
					};
				}
				else
				{
					UIManager.AlertView(LanguageManager.Instance.GetLanguage("LackDiamond"), 260);
				}
				UIManager.Dialog(string.Empty, tipContent, null, handle);
				break;
			}
		case eBuildSelect.Cancel:
			// Text and callback are chosen by state. For a Normal building that matches none of
			// the sub-cases, the dialog opens with empty text and no confirm action.
			string text = string.Empty;
			UIManager.DialogCallBack dialogCallback = null;

			if (buildingData.State == eBuildingState.Construction)
			{
				text = LanguageManager.Instance.GetLanguage("CancelConstruction");
				dialogCallback = () =>
				{
					DatabaseManager.BuildingDatabase.ReqsBuildRef(BuildRequestCommand.CancleBuild, buildingData.ID, buildingData.config);
				};
			}
			else if (buildingData.State == eBuildingState.Levelup)
			{
				text = LanguageManager.Instance.GetLanguage("CancelLevel");
				dialogCallback = () =>
				{
					DatabaseManager.BuildingDatabase.ReqsBuildRef(BuildRequestCommand.CancleLevelUp, buildingData.ID, buildingData.config);
				};
			}
			else if (buildingData.State == eBuildingState.Destroy)
			{
				text = LanguageManager.Instance.GetLanguage("CancelDestory");
				dialogCallback = () =>
				{
					DatabaseManager.BuildingDatabase.ReqsBuildRef(BuildRequestCommand.CancleDestroy, buildingData.ID, buildingData.config);
				};
			}
			else if (buildingData.State == eBuildingState.Normal)
			{
				// In the Normal state, Cancel means cancelling the activity running inside the
				// building, tried in order: training, research, forging, then siege work.
				if ((buildingData.Type == eBuildingType.Training
                    || buildingData.Type == eBuildingType.Training2
					|| buildingData.Type == eBuildingType.Training3 )
					&& DatabaseManager.ArmyDatabase.IsTraining(buildingData.buildingID))
				{
					text = LanguageManager.Instance.GetLanguage("CancelTrain");
					dialogCallback = () =>
					{
						Client.Instance.ClientSender.CancelTrainSoldier(buildingData.buildingID);
					};
				}
				else if (buildingData.Type == eBuildingType.Laboratory && DatabaseManager.TechnologyDatabase.endTimer > DatabaseManager.SysTime && DatabaseManager.TechnologyDatabase.endTimer != 0)
				{
					text = LanguageManager.Instance.GetLanguage("CancelTechnology");

					dialogCallback = () =>
					{
						// The tech type is read when the player confirms, not when the dialog
						// opens. It selects which of the three cancel requests is sent.
						if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.General)
						{
							Client.Instance.ClientSender.TechnologyCancel();
						}
						else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
						{
							Client.Instance.ClientSender.RequestSkillCancelUpdate();
						}
                        else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                        {
                            Client.Instance.ClientSender.UserBuildTechCancelUpdateReq();
                        }
					};
				}
                    else if (buildingData.Type == eBuildingType.Smithy && DatabaseManager.EquipmentDatabase.endTimer > DatabaseManager.SysTime && DatabaseManager.EquipmentDatabase.endTimer != 0)
				{
					text = LanguageManager.Instance.GetLanguage("ForgeEquipCancleDes");

					dialogCallback = () =>
					{
						Client.Instance.ClientSender.ForgeEquipmentCancelReq();
					};
				}
                    else if (buildingData.Type == eBuildingType.SiegeSquare && DatabaseManager.SiegeDataBase.MakeTime > 0 || DatabaseManager.SiegeDataBase.UpTime > 0)
                    {
                        // Making is checked before upgrading, so if both timers are set only the
                        // make cancel is offered.
                        if (DatabaseManager.SiegeDataBase.MakeTime > 0)
                        {
                            text = LanguageManager.Instance.GetLanguage("CancelMake");

                            dialogCallback = () =>
                            {
                                Client.Instance.ClientSender.UserCancelMakeApparatusReq();
                            };
                        }
                        else if (DatabaseManager.SiegeDataBase.UpTime > 0)
                        {
                            text = LanguageManager.Instance.GetLanguage("CancelUpdate");

                            dialogCallback = () =>
                            {
                                Client.Instance.ClientSender.UserCancelUpLvApparatusReq();
                            };
                        }

                        // isShowUI is cleared as soon as the dialog is prepared, whether or not
                        // the player confirms.
                        DatabaseManager.SiegeDataBase.isShowUI = false;
                    }
			         
			}
			UIManager.Dialog(string.Empty, text, null, dialogCallback);
			break;
		case eBuildSelect.FarmerDistribution:
			// The first argument tells the farmer request what kind of work is running. The
			// mapping is: 1 = building not in Normal state, 5 = training, 2/3/4 =
			// general/skill/wall research, 6/7 = siege making/upgrading, 8 = anything else.
			if (buildingData.State != eBuildingState.Normal)
			{
				Client.Instance.ClientSender.UserGetAreaFarmerReq(1, buildingData.ID);
			}
			else
			{
					if ((buildingData.Type == eBuildingType.Training
                        || buildingData.Type == eBuildingType.Training2
						|| buildingData.Type == eBuildingType.Training3)
						&& DatabaseManager.ArmyDatabase.IsTraining(buildingData.buildingID))
					{
						Client.Instance.ClientSender.UserGetAreaFarmerReq(5, buildingData.ID);
					}
					else if (buildingData.Type == eBuildingType.Laboratory && DatabaseManager.TechnologyDatabase.endTimer > DatabaseManager.SysTime && DatabaseManager.TechnologyDatabase.endTimer != 0)
					{
						// If research runs with a tech type other than the three checked, no
						// request is sent.
						if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.General)
						{
							Client.Instance.ClientSender.UserGetAreaFarmerReq(2, buildingData.ID);
						}
						else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
						{
							Client.Instance.ClientSender.UserGetAreaFarmerReq(3, buildingData.ID);
						}
                        else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                        {
                            Client.Instance.ClientSender.UserGetAreaFarmerReq(4, buildingData.ID);
                        }
					}
                    else if (buildingData.Type == eBuildingType.SiegeSquare && (DatabaseManager.SiegeDataBase.MakeTime > DatabaseManager.SysTime || DatabaseManager.SiegeDataBase.UpTime > DatabaseManager.SysTime))
                    { 
                            if (DatabaseManager.SiegeDataBase.MakeTime > DatabaseManager.SysTime)
                            {
                                Client.Instance.ClientSender.UserGetAreaFarmerReq(6, buildingData.ID);
                            }
                            else if (DatabaseManager.SiegeDataBase.UpTime > DatabaseManager.SysTime)
                            {
                                Client.Instance.ClientSender.UserGetAreaFarmerReq(7, buildingData.ID);
                            }
                    }
					else
					{
						Client.Instance.ClientSender.UserGetAreaFarmerReq(8, buildingData.ID);
					}
			}

			break;
		case eBuildSelect.SpeedUpCurrency:
			DatabaseManager.BuildingDatabase.ReqsBuildSpeedRef(buildingData);
			break;
		case eBuildSelect.Upgrade:
			Message.instance.Send(2003, homeBuild);
			UIManager.Instance.ShowView("BuildingLevelUpView", buildingData);



			break;
		case eBuildSelect.AddArrow:
			DatabaseManager.GuardDatabase.OnClickAddArrow();
			break;
		case eBuildSelect.ArrowFull:
			break;
		case eBuildSelect.Train:
			UIManager.Instance.HideView<MainUIView>("MainUIView");

			// Passes TaskSkipLogic.Instance.armyCfg along with the building to the training view.
			UIManager.Instance.ShowView<TrainSoldierView>("TrainSoldierView", buildingData, TaskSkipLogic.Instance.armyCfg);

			break;
		case eBuildSelect.Wish:
			DatabaseManager.ActivityDatabase.isShowWish = true;
			Client.Instance.ClientSender.WishPollFreshRequest();
			break;
		case eBuildSelect.Cure:
			UIManager.Instance.ShowView("HospitalView");
			UIManager.Instance.HideView("MainUIView");
			Client.Instance.ClientSender.HospitalState();
			break;
		case eBuildSelect.Technology:
			//半黑新手指导, 研究所按钮进入时
			TaskSkipLogic.Instance.AddCondition(6);
			UIManager.Instance.HideView<MainUIView>("MainUIView");
			UIManager.Instance.ShowView<TechnologyView>("TechnologyView");
			break;
        case eBuildSelect.Defence:
            {
                Message.instance.Send(2003, homeBuild);
                // Defence and CastleDefence differ only in isDefence (true here, false there).
                // Both set isShow and request wall soldier info and build tech info.
                DatabaseManager.SiegeDataBase.isDefence = true;
                DatabaseManager.SiegeDataBase.isShow = true;
                Client.Instance.ClientSender.UserWallSoldierInfoReq();
                Client.Instance.ClientSender.UserBuildTechnfoReq();
			break;
            }
		case eBuildSelect.CastleDefence:
                BuildingData towerWarBuilding = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Castle);
                // Castle defence opens only when the Castle is level 6 or higher. For example, at
                // level 5 the LockTip alert is shown instead.
                if (towerWarBuilding.Level >= 6)
                {
                    Message.instance.Send(2003, homeBuild);
                    DatabaseManager.SiegeDataBase.isDefence = false;
                    DatabaseManager.SiegeDataBase.isShow = true;
                    Client.Instance.ClientSender.UserWallSoldierInfoReq();
                    Client.Instance.ClientSender.UserBuildTechnfoReq();
                }
                else
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("LockTip"), 260);
                }
                break;
		case eBuildSelect.Embassy:
			// Sets the current embassy id to the player's own uid before querying assistance for
			// that uid.
			DatabaseManager.EmbassyDatabase.currentId = DatabaseManager.PlayerDatabase.Player.uid;
			Client.Instance.ClientSender.QueryAssistanceReq(DatabaseManager.PlayerDatabase.Player.uid);

			UIManager.Instance.HideView("MainUIView");
			UIManager.Instance.ShowView("EmbassyView");
			break;
		case eBuildSelect.TroopDetails:
			UIManager.Instance.ShowView("TroopDetailsView");
			break;
		case eBuildSelect.DiamondAccTrain:
			ArmyDatabase armyDatabase = DatabaseManager.ArmyDatabase;
			TechnologyDatabase technologyDatabase = DatabaseManager.TechnologyDatabase;

			// title, content, consumeCount and callback are declared in this switch section. C#
			// switch sections share one scope, so IncreaseCurrency below assigns them without
			// declaring them again.
			string title = string.Empty;
			string content = string.Empty;
			int consumeCount = 0;
			Action callback = null;

			if (buildingData.Type == eBuildingType.Training ||
                buildingData.Type == eBuildingType.Training2 ||
			    buildingData.Type == eBuildingType.Training3)
			{
				title = "";
				content = string.Format(LanguageManager.Instance.GetLanguage("TrainSpeedUpTip"), armyDatabase.trainingArmy.Name);
				// Cost comes from ArmyDatabase for this building's training. The confirm action
				// sends mode 1 with no item.
				consumeCount = armyDatabase.SpeedUpCostDiamond(buildingData.buildingID);
				callback = () =>
				{
					Client.Instance.ClientSender.AccTrainSoldier(1, null, buildingData.buildingID);
				};
			}
			else if (buildingData.Type == eBuildingType.Laboratory)
			{
				title = "";

				if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.General)
				{
					content = string.Format(LanguageManager.Instance.GetLanguage("TechnologySpeedUpTip"), armyDatabase.GetArmyName((eArmyType)technologyDatabase.curUpgradeType));
				}
				else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
				{
					//攻击、防御、治疗
					content = string.Format(LanguageManager.Instance.GetLanguage("TechnologySpeedUpTip")
					                        , technologyDatabase.GetPlayerSkillNameById(technologyDatabase.curUpgradeId));
				}else if(DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                {
                    content = string.Format(LanguageManager.Instance.GetLanguage("TechnologySpeedUpTip"),
                                            technologyDatabase.GetWallTechNameById(technologyDatabase.curUpgradeId));
                }
				// Research cost comes from TechnologyDatabase. The confirm action again picks the
				// request by the tech type current at confirm time. For a building that is neither
				// training nor laboratory, CostResTip gets empty text, zero cost and no callback.
				consumeCount = technologyDatabase.SpeedUpCostDiamond();
				callback = () =>
				{
					if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.General)
					{
						Client.Instance.ClientSender.TechnologyAccUpgrade(1, null);
					}
					else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
					{
						Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1, null);
					}
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                    {
                        Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1, null);
                    }
				};
			}
			UIManager.CostResTip(title, content, consumeCount, callback, eProperty.Currency);
			break;
		case eBuildSelect.IncreaseCurrency:
			title = LanguageManager.Instance.GetLanguage("SpeedUpResTitle");
			content = string.Format(LanguageManager.Instance.GetLanguage("SpeedUpResInfo"), 1, buildingData.Name);
			// Cost grows with level: a level 5 building costs 5 * 2 = 10 currency. The request
			// uses mode 1 with no item.
			consumeCount = buildingData.Level*2;
			callback = () =>
			{
				Client.Instance.ClientSender.ResourceAcc(buildingData.ID, 1, null);
			};
			UIManager.CostResTip(title, content, consumeCount, callback, eProperty.Currency);

			break;
		case eBuildSelect.IncreaseItem:
			UIManager.Instance.ShowView("ItemIncreaseView", new Action<int>(itemId => {

				// The item view returns the chosen item id. The request uses mode 2 with a single
				// item of that id.
				Client.Instance.ClientSender.ResourceAcc(buildingData.ID, 2, NewItem(itemId, 1));
			}), buildingData);
			break;
		case eBuildSelect.SpeedUpProp:
			// Each accelerate flow opens ItemAccView and then sends message 9019 with the
			// acceleration kind, total duration, end time, a callback for using items (id, count,
			// free flag), a callback for finishing at once, and the building.
			int allTime = DatabaseManager.BuildingDatabase.GetBuildQueueAllTime(buildingData);
			UIManager.Instance.ShowView("ItemAccView");
			Message.instance.Send(9019, eAccType.BuildAcc, allTime, buildingData.lastTime, new Action<int, int, bool>((id, num, isfree) =>
			{
				DatabaseManager.BuildingDatabase.ReqsBuildItemAcc(buildingData, isfree, NewItem(id, num));
			}), new Action<bool>((isfree) =>
			{
				DatabaseManager.BuildingDatabase.ReqsBuildItemAcc(buildingData, isfree);
			}), buildingData);
			break;
		case eBuildSelect.ItemAccTrain:
			ArmyData currTrainingArmy = null;
			// Takes the last training entry for this building. Unlike the menu check in
			// SetOperate, this loop ignores end times, and the view opens only if the chosen
			// entry's end time is still ahead.
			for (int i = 0; i < DatabaseManager.ArmyDatabase.trainingArmyList.Count; i++)
			{
				if (DatabaseManager.ArmyDatabase.trainingArmyList[i].bid == buildingData.buildingID)
				{
					currTrainingArmy = DatabaseManager.ArmyDatabase.trainingArmyList[i];

				}
			}
			if (currTrainingArmy.trainEndTime > DatabaseManager.SysTime)
			{
				UIManager.Instance.ShowView("ItemAccView");
				Message.instance.Send(9019, eAccType.ArmyAcc, currTrainingArmy.trainAllTime, currTrainingArmy.trainEndTime, new Action<int, int, bool>((id, num, isfree) =>
				{
					Client.Instance.ClientSender.AccTrainSoldier(2, NewItem(id, num), buildingData.buildingID);
				}), new Action<bool>((isfree) =>
				{
					Client.Instance.ClientSender.AccTrainSoldier(1, null, buildingData.buildingID);
				}), buildingData);

			}
			break;
		case eBuildSelect.ItemAccForgeEquip:
			int forgetotalTime = DatabaseManager.EquipmentDatabase.curForgeAmountTimer;
			int forgeEndtime = DatabaseManager.EquipmentDatabase.endTimer;

			UIManager.Instance.ShowView("ItemAccView");
			Message.instance.Send(9019, eAccType.ForgeEquipAcc, forgetotalTime, forgeEndtime, new Action<int, int, bool>((id, num, isfree) =>
			{
				// When the item callback reports free use, the forge request goes out as mode 1
				// with no item, the same as the instant callback. Otherwise it goes out as mode 2
				// with the chosen items.
				if (isfree)
				{
					Client.Instance.ClientSender.ForgeEquipmentSpeedReq(1,null);
				}
				else
				{
					Client.Instance.ClientSender.ForgeEquipmentSpeedReq(2, NewItem(id, num));
				}
				
			}), new Action<bool>((isfree) =>
			{
				Client.Instance.ClientSender.ForgeEquipmentSpeedReq(1,null);
			}), buildingData);

			break;
		case eBuildSelect.ItemAccTechnology:
			int tateltotalTime = DatabaseManager.TechnologyDatabase.curUpgradeAmountTimer;
			int tatelEndtime = DatabaseManager.TechnologyDatabase.endTimer;

			UIManager.Instance.ShowView("ItemAccView");
			Message.instance.Send(9019, eAccType.TechnologyAcc, tateltotalTime, tatelEndtime, new Action<int, int, bool>((id, num, isfree) =>
			{
				// Mode 1 with no item for free or instant use, mode 2 with the chosen item
				// otherwise. The request is chosen by the tech type current when the callback
				// runs.
				if (isfree)
				{
					if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.General)
					{
						Client.Instance.ClientSender.TechnologyAccUpgrade(1, null);
					}
					else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
					{
						Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1, null);
					}
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                    {
                        Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1, null);
                    }
				}
				else
				{
					if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.General)
					{
						Client.Instance.ClientSender.TechnologyAccUpgrade(2, NewItem(id, num));
					}
					else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
					{
						Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(2, NewItem(id, num));
					}
                    else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                    {
                        Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(2, NewItem(id, num));
                    }
				}
			}), new Action<bool>((isfree) =>
			{
				if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.General)
				{
					Client.Instance.ClientSender.TechnologyAccUpgrade(1, null);
				}
				else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.Skill)
				{
					Client.Instance.ClientSender.RequestPlayerSkillUpgradeAcceleration(1, null);
				}
                else if (DatabaseManager.TechnologyDatabase.techType == TechnologyType.WallTech)
                {
                    Client.Instance.ClientSender.UserBuildTechUpgradeSpeedReq(1, null);
                }
			}), buildingData);
			break;
		case eBuildSelect.SignIn:
			DatabaseManager.ActivityDatabase.OpenContinueSignInView();
			break;
		case eBuildSelect.Equipment:
			UIManager.Instance.ShowView("EquipShopView", 1);
			UIManager.Instance.HideView("MainUIView");
			break;
		case eBuildSelect.Decompose:
			UIManager.Instance.ShowView("EquipmentDecomposeView");
			UIManager.Instance.HideView("MainUIView");
			break;
		case eBuildSelect.Market:
		case eBuildSelect.MarketDetails:
                //判断玩家是否有联盟 通过联盟查询数据返回市场交易界面
                if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
                {
                    Client.Instance.ClientSender.UserMarketInfoReq();
                }
                else
                {
			        UIManager.Instance.ShowView("MarketView");         
                }
			break;
		case eBuildSelect.MarketAcc:
			List<ItemData> itemList = DatabaseManager.ItemDatabase.GetItemsByType(eItemType.RunMarketAcc);
			// The accelerate view opens only if the player owns at least one market accelerate
			// item. Otherwise the shop opens on the run-speed page.
			if (itemList.Count > 0)
			{
				int totalTime = DatabaseManager.MarketDatabase.endTime;
				int fastTime = DatabaseManager.MarketDatabase.marketTimeNum;

				UIManager.Instance.ShowView("ItemAccView");
				// marketTimeNum goes in the slot other cases fill with the total duration, and
				// endTime in the end-time slot. No building is passed, and the instant callback
				// only logs an error.
				Message.instance.Send(9019, eAccType.RunMarketAcc, fastTime, totalTime, new Action<int, int, bool>((id, num, isfree) =>
				{
					Client.Instance.ClientSender.UserMarketAddSpeed(id,num);
				}), new Action<bool>((isfree) =>
				{
					//不可能发生
					Debuger.LogError( "跑商不能直接秒.............");
				}));
			}
			else
			{
                UIManager.Instance.ShowView("FastShopView", eShopType.RunAddSpeed, (long)0, 0, false, false);
			}
			break;
		case eBuildSelect.EveryDayTask:
			// Tax is drawn only once the activity end time has been reached. For example, endTime
			// 1000 with SysTime 1000 gives 0, so the request is sent; at SysTime 990 the
			// RevenueTip1 alert is shown.
			if (DatabaseManager.ActivityDatabase.endTime - DatabaseManager.SysTime <= 0)
			{
				Client.Instance.ClientSender.SendDrawTax();
			}
			else
			{
				UIManager.AlertView(LanguageManager.Instance.GetLanguage("RevenueTip1"),260);
			}
			break;
		case eBuildSelect.LuckyReward:
			Client.Instance.ClientSender.SlotsInfo();
			break;
		case eBuildSelect.FBInvite:
			Client.Instance.ClientSender.UserInviteInfoReq();
			break;
        case eBuildSelect.Make:
        {
                Client.Instance.ClientSender.UserApparatusInfoReq();
                // Make and StrengThen send the same info request. isMake tells the later UI which
                // mode to open, and isShowUI allows it to show.
                DatabaseManager.SiegeDataBase.isMake = true;
                DatabaseManager.SiegeDataBase.isShowUI = true;
        }
            break;
        case eBuildSelect.StrengThen:
        {
                Client.Instance.ClientSender.UserApparatusInfoReq();
                DatabaseManager.SiegeDataBase.isMake = false;
                DatabaseManager.SiegeDataBase.isShowUI = true;
        }
            break;
            case eBuildSelect.ResourcesTransport:
                //判断玩家是否有联盟 通过联盟查询数据返回资源运输界面
                if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
                {
                    // With an alliance, the member list is requested using the bytes of an empty
                    // string. Without one, MarketView opens with the ResourceTransport title.
                    Client.Instance.ClientSender.AllianceMembersListReq(GameUtils.StringToBytes(string.Empty));
                }
                else
                {
                    string title1 = LanguageManager.Instance.GetLanguage("ResourceTransport");
                    UIManager.Instance.ShowView("MarketView", title1);
                }
            break;
            case eBuildSelect.KonoeArmy:
                //请求军团信息
                Client.Instance.ClientSender.TrainLegionInfoReq(1);
            break;
            case eBuildSelect.MakeOrStrenfThenAcc:
                int maketimes = 0;
                int makelefttimes = 0;
                SiegeDataBase siege = DatabaseManager.SiegeDataBase;
                int armyId = siege.GetArmyId();
                eAccType acctype = eAccType.None;

                // Army ids above 1030400 use RecoverAcc; all others use SiegeAcc.
                if (armyId > 1030400)
                {
                    acctype = eAccType.RecoverAcc;
                }
                else
                {
                    acctype = eAccType.SiegeAcc;
                }

                // A positive maketimeNum selects the make acceleration; otherwise the upgrade
                // acceleration is used. In both, the item callback sends mode 1 with the item, and
                // the instant callback sends mode 2 without one, then hides ItemAccView.
                if (siege.maketimeNum > 0)
                {
                    maketimes = siege.maketimeNum;
                    makelefttimes = siege.MakeTime;

                    UIManager.Instance.ShowView("ItemAccView");
                    Message.instance.Send(9019, acctype, maketimes,
                                          makelefttimes,
                                          new Action<int, int, bool>((id, num, isfree) =>
                                      {
                                          Client.Instance.ClientSender.UserAddMakeApparatusReq(1, NewItem(id, num));
                                      }),
                                          new Action<bool>((isDiamond) =>
                                      {
                                          Client.Instance.ClientSender.UserAddMakeApparatusReq(2,null);

                                          UIManager.Instance.HideView("ItemAccView");
                                      }), buildingData);
                }
                else
                {
                    maketimes = siege.UpTimeNum;
                    makelefttimes = siege.UpTime;

                    UIManager.Instance.ShowView("ItemAccView");
                    Message.instance.Send(9019, acctype,
                                          maketimes, makelefttimes,
                                          new Action<int, int, bool>((id, num, isfree) =>
                                      {
                                          Client.Instance.ClientSender.UserAddUpLvApparatusReq(1, NewItem(id, num));
                                      }),
                                          new Action<bool>((isDiamond) =>
                                      {
                                          Client.Instance.ClientSender.UserAddUpLvApparatusReq(2,null);
                                          UIManager.Instance.HideView("ItemAccView");
                                      }), buildingData);
                }

                // isShowUI is cleared once the accelerate view has been set up, for either path.
                siege.isShowUI = false;

                break;
		}
		UIManager.Instance.HideView("BuildingView");
		
		// 播放按钮音效
		SoundManager.instance.Play(3, null);
	}

	/// <summary>
	/// Wraps an item id and count in the Dragon.Item request object. Every item-based request in
	/// OnClickAction uses it.
	/// </summary>
	private Dragon.Item NewItem(int id, int num)
	{
		return new Dragon.Item
		{
			item_id = id,
			item_num = num
		};
	}

	public void Dispose()
	{
		// Drops the stored building. SetOperate must be called again before OnClickAction can run.
		homeBuild = null;
	}
}
