/*
 * Drives the minimap scene, and Init must run once before anything else. Init sets the hex size,
 * hands the main camera to the scene controller, centres the view, builds the marker groups and
 * subscribes to messages before asking the server for minimap data. The reply, MINIMAP_INFO_ACK,
 * fills in alliance members and buildings. Toggle messages show or hide marker groups, camera
 * changes rescale the resource labels, and clicks become MAP_JUMP messages. Dispose unsubscribes,
 * disposes each group and the controller, and deactivates the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;

public class MiniMapSceneLogic : MonoBehaviour,IMessage
{
		private Camera mCamera;
		private Transform cameraTf;
		private SceneController sceneCtl;
		//通用
		private MiniMapCommon miniMapCommon;
		//联盟
		private MiniMapAlliance miniMapAlliance;
		//城池范围
		private MiniMapTerritoryRange miniMapTerritoryRange;
		//资源发送区域
		private MiniMapDistributeResources miniMapDistributeResources;

#region MonoBehaviour相关函数
		/// <summary>
		/// LateUpdate runs after every Update of the frame, so the resource labels are placed after
		/// any camera movement in that frame.
		/// </summary>
		void LateUpdate ()
		{
				if(miniMapDistributeResources != null)
						miniMapDistributeResources.Update();
		}

		#region IMessage implementation
		/// <summary>
		/// The handlers use the marker groups without null checks, so messages must arrive only
		/// between Init and Dispose. The territory toggle is subscribed but handled with no action.
		/// </summary>
		public void RecvMsg (int cmd, params object[] data)
		{
				if(cmd == (int)MessageID.CAMERA_VIEW_CHANGED) {
						miniMapDistributeResources.SetScale();
				} else if(cmd == (int)MessageID.MINIMAP_INFO_ACK) {
						SetData ((Dragon.BigMapInfoAck)data [0]);
				} else if(cmd == (int)MessageID.MINIMAP_ALLIANCE_ARMY_TOGGLE_CHANAGED) {
						miniMapAlliance.SetState ((bool)data [0]);
				} else if(cmd == (int)MessageID.MINIMAP_ALLIANCE_TERRITORY_TOGGLE_CHANAGED) {
						
				} else if(cmd == (int)MessageID.MINIMAP_RESOURCE_TOGGLE_CHANAGED) {
						miniMapDistributeResources.SetState((bool)data[0]);
				}
		}
		#endregion


#endregion
		
#region 内部成员函数
		public void Init ()
		{
				// Must come before SetPosition, because MiniMapGridToWorld converts coordinates
				// through HexUtils.
				HexUtils.SetSize (0.77f);
				mCamera = GameMain.MainCamera;
				cameraTf = mCamera.transform;
				Transform touchContainer = transform.Find ("TouchCollider");
				sceneCtl = transform.GetComponent<SceneController> ();
				// Assigned before MiniMapDistributeResources is built, because that constructor
				// calls SetScale, which reads SceneCtl.
				GameMain.instance.SceneCtl = sceneCtl;
				sceneCtl.SetCamera (mCamera, touchContainer, MouseEventHandler,3f,5f, LayerMask.GetMask ("Touch"),100f,new Vector4 (-1.5f, 0.5f, 3.5f, -3.5f));
				sceneCtl.CameraDistanceDelta = 0.008f; 
				// SetPosition needs the camera set up on sceneCtl just above.
				SetPosition ();
				Transform container = transform.Find ("Container");
				miniMapCommon = new MiniMapCommon (container);
				container = transform.Find ("AllianceContainer");
				miniMapAlliance = new MiniMapAlliance (container);
				miniMapTerritoryRange = new MiniMapTerritoryRange ();
				container = transform.Find ("ResourceContainer");
				miniMapDistributeResources = new MiniMapDistributeResources(container);
				Message.instance.Add ((int)MessageID.CAMERA_VIEW_CHANGED, this);
				Message.instance.Add ((int)MessageID.MINIMAP_INFO_ACK, this);
				Message.instance.Add ((int)MessageID.MINIMAP_ALLIANCE_ARMY_TOGGLE_CHANAGED, this);
				Message.instance.Add ((int)MessageID.MINIMAP_ALLIANCE_TERRITORY_TOGGLE_CHANAGED, this);
				Message.instance.Add((int)MessageID.MINIMAP_RESOURCE_TOGGLE_CHANAGED,this);
				// The request is sent only after the subscriptions, so the MINIMAP_INFO_ACK reply
				// has a receiver.
				Client.Instance.ClientSender.MiniMapInfoReq ();

		}

		//释放游戏对象
		public void Dispose ()
		{
				// Subscriptions are removed first, so no message reaches a group after it has been
				// disposed.
				Message.instance.Remove ((int)MessageID.CAMERA_VIEW_CHANGED, this);
				Message.instance.Remove ((int)MessageID.MINIMAP_INFO_ACK, this);
				Message.instance.Remove ((int)MessageID.MINIMAP_ALLIANCE_ARMY_TOGGLE_CHANAGED, this);
				Message.instance.Remove ((int)MessageID.MINIMAP_ALLIANCE_TERRITORY_TOGGLE_CHANAGED, this); 
				Message.instance.Remove((int)MessageID.MINIMAP_RESOURCE_TOGGLE_CHANAGED,this);
				GameMain.instance.SceneCtl = null;
				mCamera = null;
				cameraTf = null;
				if (miniMapCommon != null) {
						miniMapCommon.Dispose ();
						miniMapCommon = null;
				}
				if (miniMapAlliance != null) {
						miniMapAlliance.Dispose ();
						miniMapAlliance = null;
				}
				if (miniMapTerritoryRange != null) {
						miniMapTerritoryRange.Dispose ();
						miniMapTerritoryRange = null;
				}
				if (miniMapDistributeResources != null) {
						miniMapDistributeResources.Dispose();
						miniMapDistributeResources = null;
				}
				if (sceneCtl != null) {
						sceneCtl.Dispose ();
						sceneCtl = null;
				}
				gameObject.SetActive (false);
		}

		//设置全图信息
		private void SetData (Dragon.BigMapInfoAck data)
		{
				// Markers are appended to what AddMember and AddBuilding already hold, so each
				// further ack adds another set.
				miniMapAlliance.AddMember (data.memberPoint);
				miniMapAlliance.AddBuilding (data.buildPoint);
		}
		//设置位置
		private void SetPosition ()
		{
				Vector3 pos = Vector3.zero;
				int posX = DatabaseManager.MapDatabase.mapCenterPosX;
				int posY = DatabaseManager.MapDatabase.mapCenterPosY;
				// When the map centre is unset (-1 on either axis), the view centres on the
				// player's own tile.
				if (posX == -1 || posY == -1) {
						posX = DatabaseManager.PlayerDatabase.Player.posX;
						posY = DatabaseManager.PlayerDatabase.Player.posY;       
				}
				MapUtils.MiniMapGridToWorld (posX, posY, out pos.x, out pos.z);
				pos.y = 0f;
				sceneCtl.Point = pos;
				//先拉近，地图会自动调整
				sceneCtl.SetCameraDistance (5f);
				sceneCtl.SetCameraPosition (false);
		}

		#region 回调
		//鼠标事件
		private void MouseEventHandler (SceneController.MouseEvent type, bool isUI, bool isInertia)
		{
				if (type == SceneController.MouseEvent.Click) {
						sceneCtl.StopMove ();
						RaycastHit hitInfo;
						// Markers on the Build layer take precedence over the map surface. A hit
						// whose collider has no parent falls through to the Touch test.
						if (MapUtils.GetClickInfo (mCamera, Input.mousePosition, out hitInfo, 100.0f, LayerMask.GetMask ("Build"))) {
								Transform tempTransform = hitInfo.collider.transform;
								if (tempTransform != null && tempTransform.parent != null) {
										string[] tempStr = tempTransform.parent.name.Split ('_');
										// The collider sits on the marker's child Object, so its
										// parent carries the posX_posY name set by
										// MiniMapSprite.SetData. For example, a marker at 120,45
										// sends the strings "120" and "45", whereas the Touch path
										// below sends ints.
										Message.instance.Send ((int)MessageID.MAP_JUMP, JumpType.MapPos, tempStr [0], tempStr [1]);
										return;
								}
						}
						if (MapUtils.GetClickInfo (mCamera, Input.mousePosition, out hitInfo, 100.0f, LayerMask.GetMask ("Touch"))) {
								int posX;
								int posY;
								// The minimap lies in the x-z plane, so the hit's z supplies the
								// second grid coordinate. Points outside 0..MaxPosX or 0..MaxPosY
								// send nothing.
								MapUtils.MiniMapWorldToGrid (hitInfo.point.x, hitInfo.point.z, out posX, out posY);
								if (posX >= 0 && posY >= 0 && posX <= MapDatabase.MaxPosX && posY <= MapDatabase.MaxPosY) {
										Message.instance.Send ((int)MessageID.MAP_JUMP, JumpType.MapPos, posX, posY);
								}       
						}

				}
		}
		#endregion
#endregion
}
