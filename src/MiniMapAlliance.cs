/*
 * Builds the alliance layer of the minimap from the server's member and building lists, and does
 * nothing for either list while the world map is in cross-server mode. AddMember places a marker
 * for each member with non-negative coordinates. AddBuilding places a marker only for buildings
 * whose type is KingDom. Markers are MiniMapSprite objects parented under the given container, so
 * SetState shows or hides them all at once. Dispose destroys every marker and leaves the object
 * unusable.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

//联盟小地图
public class MiniMapAlliance
{
		private Transform container;
		private List<MiniMapSprite> objList;

		#region 构造函数
		public MiniMapAlliance (Transform container)
		{
				this.container = container;
				objList = new List<MiniMapSprite> ();
		}

		#endregion

		#region 内部base函数
		public void SetState (bool flag)
		{
				container.gameObject.SetActive (flag);
		}

		//添加联盟玩家
		public void AddMember (List<Dragon.MemberPoint> list)
		{
				if (DatabaseManager.WorldMapDatabase.isCrossServer)
						return;
				MiniMapSprite miniMapSprite;
				int posX;
				int posY;
				Vector3 pos = Vector3.zero;
				// pos is reused for every member: MiniMapGridToWorld overwrites only x and z, so y
				// stays at 0.025 for each marker.
				pos.y = 0.025f;
				Player player = DatabaseManager.PlayerDatabase.Player;
				for (int i = 0, listCount = list.Count; i < listCount; i++) {
						posX = list [i].iX;
						posY = list [i].iY;
						// Negative coordinates on either axis are skipped before any marker is
						// created.
						if (posX < 0|| posY < 0)
								continue;
						// Only a member on the player's own tile is skipped; sharing a
						// row or column with the player still gets a marker.
						if (posX != player.posX || posY != player.posY) {
								miniMapSprite = new MiniMapSprite (container);
								MapUtils.MiniMapGridToWorld (posX, posY, out pos.x, out pos.z);
								miniMapSprite.SetData (posX, posY, "Tex_posAlliMember", ref pos, 0.25f, 0.35f, 0.5f, 0.7f);
								objList.Add (miniMapSprite);
						}

				}
		}

		//添加联盟建筑
		public void AddBuilding (List<Dragon.BuildPoint> list)
		{
				if (DatabaseManager.WorldMapDatabase.isCrossServer)
						return;
				Dragon.BuildPoint buildPoint;
				int listCount = list.Count;
				MiniMapSprite miniMapSprite;
				// Building markers keep y at 0, so they sit lower than the member markers at
				// 0.025.
				Vector3 pos = Vector3.zero;
				for (int i = 0; i < listCount; i++) {
						buildPoint = list [i];
						// Only KingDom buildings get a marker; other building types in the list
						// are ignored.
						if (buildPoint.iType == (int)eUnitKind.KingDom) {
								miniMapSprite = new MiniMapSprite (container);
								MapUtils.MiniMapGridToWorld (buildPoint.iX, buildPoint.iY, out pos.x, out pos.z);
								miniMapSprite.SetData (buildPoint.iX, buildPoint.iY, "Tex_posAlliBuild", ref pos, 0f, 0f, 0f, 0f);
								objList.Add (miniMapSprite);
						}

				}
		}
		#endregion
		#region IDispose implementation
		/// <summary>
		/// After Dispose, objList is null, so a later AddMember or AddBuilding outside cross-server
		/// mode would throw.
		/// </summary>
		public void Dispose ()
		{
				if (objList != null) {
						int listCount = objList.Count;
						for (int i = 0; i < listCount; i++) {
								objList [i].Dispose ();
						}
						objList.Clear ();
						objList = null;
				}
				container = null;
		}
		#endregion
}
