/*
 * Places the fixed markers of the minimap when the object is constructed. Outside cross-server
 * mode it adds the player's own position and the city entry position. In cross-server mode it adds
 * only the transfer door, and only when that door belongs to the server currently being viewed. A
 * value of -1 on either axis suppresses the entry or door marker. Dispose destroys every marker
 * created.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

//通用小地图
public class MiniMapCommon
{
		private Transform container;
		private List<MiniMapSprite> objList;

		#region 构造函数
		public MiniMapCommon (Transform container)
		{
				this.container = container;
				objList = new List<MiniMapSprite> ();
				if (!DatabaseManager.WorldMapDatabase.isCrossServer) {
						AddMy ();
						AddEnterPos ();
				}
				else {
						AddTransferPos();
				}
		}
		#endregion
		
		#region 内部base函数
		//显示自己位置
		private void AddMy ()
		{
				// The player's own marker is added unconditionally, whatever the stored position
				// is.
				Player player = DatabaseManager.PlayerDatabase.Player;
				MiniMapSprite miniMapSprite = new MiniMapSprite (container);
				Vector3 pos = Vector3.zero;
				pos.y = 0.025f;
				MapUtils.MiniMapGridToWorld (player.posX, player.posY, out pos.x, out pos.z);
				miniMapSprite.SetData (player.posX, player.posY, "Tex_posMe", ref pos, 0.25f, 0.35f, 0.5f, 0.7f);
				objList.Add (miniMapSprite);
		}

		//显示进城位置
		private void AddEnterPos ()
		{
				int posX = DatabaseManager.MapDatabase.mapCenterPosX;
				int posY = DatabaseManager.MapDatabase.mapCenterPosY;
				// -1 on either axis means no entry position is stored, and then no marker is
				// added.
				if (posX != -1 && posY != -1) {
						MiniMapSprite miniMapSprite = new MiniMapSprite (container);
						Vector3 pos = Vector3.zero;
						pos.y = 0.025f;
						MapUtils.MiniMapGridToWorld (posX, posY, out pos.x, out pos.z);
						miniMapSprite.SetData (posX, posY, "Tex_posEnter", ref pos, 0.25f, 0.35f, 0.5f, 0.7f);
						objList.Add (miniMapSprite);
				}
		}

		//传送门
		private void AddTransferPos ()
		{
				int posX = DatabaseManager.PlayerDatabase.Player.crossDoor.x;
				int posY = DatabaseManager.PlayerDatabase.Player.crossDoor.y;
				// A door stored for a different server than currentCheckServerId is not drawn.
				if (posX != -1 && posY != -1 && DatabaseManager.PlayerDatabase.Player.crossDoor.serverid == DatabaseManager.WorldMapDatabase.currentCheckServerId) {
						MiniMapSprite miniMapSprite = new MiniMapSprite (container);
						Vector3 pos = Vector3.zero;
						pos.y = 0.025f;
						MapUtils.MiniMapGridToWorld (posX, posY, out pos.x, out pos.z);
						// The door reuses the Tex_posMe texture, so in cross-server mode it looks
						// the same as the own-position marker.
						miniMapSprite.SetData (posX, posY, "Tex_posMe", ref pos, 0.25f, 0.35f, 0.5f, 0.7f);
						objList.Add (miniMapSprite);
				}
		}

		//显示王城位置
		private void AddKingCastle ()
		{
				// Places a larger king-castle marker at the fixed grid tile 300,300, leaving pos.y
				// at 0 unlike the other markers here.
				MiniMapSprite miniMapSprite = new MiniMapSprite (container);
				Vector3 pos = Vector3.zero;
				MapUtils.MiniMapGridToWorld (300, 300, out pos.x, out pos.z);
				miniMapSprite.SetData (300, 300, "Tex_KingCastle", ref pos, 0.43f, 0.43f, 0.86f, 0.86f);
				objList.Add (miniMapSprite);
		}
		#endregion
		#region IDispose implementation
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
