//********************************
//* 命名空间                        
//********************************
using System;

using Dragon;

//*********************************
//* 地图工具类                          
//*********************************
public class MapUtils
{
		/// <summary>
		/// These static rectangle fields are not read by IsPointRect or IsLineIntersectRect, whose
		/// parameters of the same names shadow them.
		/// </summary>
		public static float rectLeftTopX;
		public static float rectLeftTopY;
		public static float rectRightBottomX;
		public static float rectRightBottomY;
		//小地图比例
		public static float miniMapScale {
				get {
						// Any MapVersion other than New, including Old_900_900, yields 0.00666,
						// twice the New scale. MiniMapGridToWorld multiplies by this value and
						// MiniMapWorldToGrid divides by it.
						if (DatabaseManager.MapVersion == (int)MapVersion.New)
								return 0.00333f;
						else if (DatabaseManager.MapVersion == (int)MapVersion.Old_900_900) {
								return 0.00666f;
						}
						return 0.00666f;
				}
		}

		// 城内  格子坐标->世界坐标
		public static void RectGridToWorld (int x, int y , out float px, out float py, float width, float height)
		{
				// The column scales by width and the row by height. For example, x 2 and y 3 with
				// width and height 4 give px 8 and, after the flip below, py -12.
				px = x * width;
				py = y * height;
				// Rows grow downward, so world y is negated, and RectWorldToGrid undoes this flip.
				py = -py;
		}
		// 城内  世界坐标->格子坐标
		public static void RectWorldToGrid (float x, float y, out int gx, out int gy, float width, float height)
		{
				// The int casts truncate toward zero, which matches floor only for non-negative x
				// and non-positive y. For example, world (8, -13) gives 8/4 = 2, and -13/4 = -3.25
				// truncates to -3, then negates to row 3.
				gx = (int)(x / width);
				gy = (int)(y / height);
				gy = -gy;
		}

		//判断点是否在矩形内
		public static bool IsPointRect (float x, float y, float rectLeftTopX, float rectLeftTopY, float rectRightBottomX, float rectRightBottomY)
		{
				// Edges count as inside. y grows upward here, so the top edge has the larger y.
				if ((x >= rectLeftTopX) && (x <= rectRightBottomX) && (y <= rectLeftTopY) && (y >= rectRightBottomY))
           {
						return true;
				} else {
						return false;
				}
		}



		//判断线段是否与矩形产生交点
		public static bool IsLineIntersectRect (float lineX0, float lineY0, float lineX1, float lineY1, float rectLeftTopX, float rectLeftTopY, float rectRightBottomX, float rectRightBottomY)
		{
				// A, B and C define the infinite line A*x + B*y + C = 0 through both endpoints,
				// and substituting either endpoint gives 0.
				float A = lineY0 - lineY1;
				float B = lineX1 - lineX0;
				float C = lineX0 * lineY1 - lineX1 * lineY0;
				// Passes when the infinite line separates or touches the ends of either rectangle
				// diagonal, meaning it meets the rectangle. For example, segment (0,0)-(10,0)
				// gives A 0, B 10, C 0, and corners (2,1) and (4,-1) then give 10 and -10, so it
				// passes.
				if (((A * rectLeftTopX + B * rectLeftTopY + C >= 0 && A * rectRightBottomX + B * rectRightBottomY + C <= 0) || (A * rectLeftTopX + B * rectLeftTopY + C <= 0 && A * rectRightBottomX + B * rectRightBottomY + C >= 0) || (A * rectLeftTopX + B * rectRightBottomY + C >= 0 && A * rectRightBottomX + B * rectLeftTopY + C <= 0) || (A * rectLeftTopX + B * rectRightBottomY + C <= 0 && A * rectRightBottomX + B * rectLeftTopY + C >= 0))) {
						// Corners are reordered so that left < right and top > bottom; the
						// diagonal test above gives the same answer in either order.
						if (rectLeftTopX > rectRightBottomX) {
								float tempx = rectLeftTopX;
								rectLeftTopX = rectRightBottomX;
								rectRightBottomX = tempx;
						}
						if (rectLeftTopY < rectRightBottomY) {
								float tempy = rectLeftTopY;
								rectLeftTopY = rectRightBottomY;
								rectRightBottomY = tempy;
						}
						// The segment misses when both endpoints lie beyond the same side. In the
						// example, x values 0 and 10 straddle 2..4 and both y values lie in -1..1,
						// so the result is true.
						if ((lineX0 < rectLeftTopX && lineX1 < rectLeftTopX) || (lineX0 > rectRightBottomX && lineX1 > rectRightBottomX) || (lineY0 > rectLeftTopY && lineY1 > rectLeftTopY) || (lineY0 < rectRightBottomY && lineY1 < rectRightBottomY)) {
								return false;
						}


						// A zero-length segment makes A, B and C all 0, so the first test passes
						// and the result depends only on whether that point lies inside.
						return true;
				} else {
						return false;
				}
		}

		//获取相机视口(最大到90度)
		public static void GetCameraViewPoint (ref UnityEngine.Vector3[] points, UnityEngine.Camera camera, float distance)
		{
				// Corners are written top-left, top-right, bottom-left, bottom-right, each
				// distance units in front of the camera, so points needs at least four elements.
				UnityEngine.Vector3 pos;
				pos.z = distance;
				pos.x = 0f;
				pos.y = 1f;
				points [0] = camera.ViewportToWorldPoint (pos);
				pos.x = 1f;
				pos.y = 1f;
				points [1] = camera.ViewportToWorldPoint (pos);
				pos.x = 0f;
				pos.y = 0f;
				points [2] = camera.ViewportToWorldPoint (pos);
				pos.x = 1f;
				pos.y = 0f;
				points [3] = camera.ViewportToWorldPoint (pos);
		}

		//获取相机视口(最大到90度 射线交点)
		public static void GetCameraViewPoint (ref UnityEngine.Vector3 point, UnityEngine.Camera camera, int px, int py, float distance)
		{
				// px and py are viewport coordinates where 0 and 1 are the edges, so as whole
				// numbers they pick corners or edge points.
				UnityEngine.Vector3 pos;
				pos.x = px;
				pos.y = py;
				pos.z = distance;
				point = camera.ViewportToWorldPoint(pos);
		}

		//获取鼠标点击信息
		public static bool GetClickInfo (UnityEngine.Camera camera, UnityEngine.Vector3 mousePosition, out UnityEngine.RaycastHit hitInfo, float distance, int layerMask)
		{
				// hitInfo holds the nearest collider on layerMask within distance, and it is
				// meaningful only when true is returned.
				UnityEngine.Ray ray = camera.ScreenPointToRay (mousePosition);
				return UnityEngine.Physics.Raycast (ray, out hitInfo, distance, layerMask);
		}

		//获取指定名字的鼠标点击信息
		public static bool GetClickPosition (UnityEngine.Camera camera, UnityEngine.Vector3 mousePosition, out UnityEngine.Vector3 position, string collider, float distance, int layerMask)
		{
				UnityEngine.RaycastHit hitInfo;
				if (GetClickInfo (camera, mousePosition, out hitInfo, distance, layerMask)) {
						// Only the nearest hit is compared, by exact GameObject name, so a
						// matching collider behind another one on the mask is not found.
						if (hitInfo.collider.gameObject.name == collider) {
								position = hitInfo.point;
								return true;
						}
				}
				// A miss and a name mismatch both yield Vector3.zero, so callers must use the
				// return value to tell them apart.
				position = UnityEngine.Vector3.zero;
				return false;
		}

		//获取军队大小
		public static void GetArmyScale (string army, ref UnityEngine.Vector3 scale)
		{
				// Names are compared case-sensitively, and army must not be null; unlisted names
				// get 0.3 on all three axes.
				if (army.Equals ("Army201") || army.Equals ("Army202")) {
						scale.x = scale.y = scale.z = 0.25f;
				} else if (army.Equals ("Army204")) {
						scale.x = scale.y = scale.z = 0.4f;
				} else if (army.Equals ("Army205")) {
						scale.x = scale.y = scale.z = 0.23f;
				} else if (army.Equals ("SiegeWeaponMove")) {
						scale.x = scale.y = scale.z = 0.8f;
				} else {
						scale.x = scale.y = scale.z = 0.3f;
				}
		}

		//小地图格子坐标转世界坐标
		public static void MiniMapGridToWorld (int gx, int gy, out float px, out float py)
		{
				// HexUtils computes the hex position and miniMapScale then shrinks it;
				// MiniMapWorldToGrid runs the same steps in reverse.
				HexUtils.GridToWorld (gx, gy, out px, out py);
				px = px * miniMapScale;
				py = py * miniMapScale;
		}

		//小地图世界坐标转格子坐标
		public static void MiniMapWorldToGrid (float px, float py, out int gx, out int gy)
		{
				// Dividing first hands HexUtils unscaled coordinates. For example, at scale
				// 0.00333 a minimap x of 1 becomes about 300.3.
				px /= miniMapScale;
				py /= miniMapScale;
				HexUtils.WorldToGrid (px, py, out gx, out gy);
		}

		public static int PosToValue (int posX, int posY)
		{
				// x moves to the upper 16 bits and y is added, not masked. For example, 3, 5 gives
				// 3*65536 + 5 = 196613.
				return (posX << 16) + posY;
		}

		public static void ValueToPos (int value, out int posX, out int posY)
		{
				// Shift binds tighter than &, so both halves keep 12 bits and the pair comes back
				// from PosToValue only for values 0 to 4095. For example, 196613 gives 3 and 5.
				posX = value >> 16 & 0xFFF;
				posY = value & 0xFFF;
		}

		/// <summary>
		/// Returns len positions spiralling out from the origin as a flat list of pairs, with
		/// circle set to the last ring walked. Arms are 1, 1, 2, 2, 3, 3 and so on long. For
		/// example, len 4 walks rings 1 and 2, makes 7 positions, then trims to [0,0, -1,0, -1,-1,
		/// 0,-1] with circle 2.
		/// </summary>
		public static System.Collections.Generic.List<int> GetWorldMapPos (int len, out int circle)
		{
				System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int> ();
				list.Add (0);
				list.Add (0);
				circle = 0;
				// Starting at 2 makes the first turn, (2 + 1) % 4, step in direction 3.
				int direction = 0x02;
				int directionX = 0;
				int directionY = 0;
				int circleLen = 0x01;
				int tempI = 0;
				int tempJ = 0;
				// The test runs only between rings, so a ring is always finished even when it
				// overshoots len, and the excess is trimmed below.
				while (circleLen < len) {
						circle = circle + (int)0x01;
						tempI = 0;
						while (tempI < 0x02) {
								direction = (direction + (int)0x01) % 4;
								tempJ = 0;
								while (tempJ < circle) {
										SetWorldMapPos (ref direction, ref directionX, ref directionY, list);
										tempJ = tempJ + (int)0x01;
										circleLen = circleLen + (int)0x01;
								}
								tempI = tempI + (int)0x01;
						}
				}

				// Each position takes two entries. len 0 empties the list, and len 1 keeps just
				// the origin with circle 0.
				circleLen = len << 1;
				if (list.Count > circleLen) {
						list.RemoveRange (circleLen, list.Count - circleLen);
				}
				return list;
		}

		/// <summary>
		/// Directions 0 and 2 change i, and 1 and 3 change j. j is appended before i, so each pair
		/// starts with the value passed as directionY.
		/// </summary>
		private static void SetWorldMapPos (ref int direction, ref int i, ref int j, System.Collections.Generic.List<int> list)
		{
				if (direction == 0) {
						i = i - (int)0x01;
				} else if (direction == 1) {
						j = j + (int)0x01;
				} else if (direction == 2) {
						i = i + (int)0x01;
				} else if (direction == 3) {
						j = j - (int)0x01;
				}

				list.Add (j);
				list.Add (i);
		}

		/// <summary>
		/// Walks a square spiral of (x, y) pairs from the origin, with arms 1, 1, 2, 2, ... heading
		/// +x, +y, -x, -y, and fold returns the arm length in use at the end. A count of 0 or 1
		/// yields only the origin, while a larger count adds count positions after it. For example,
		/// count 3 gives [0,0, 1,0, 1,1, 0,1] with fold 2.
		/// </summary>
		public static System.Collections.Generic.List<int> GetWorldMapData (int count, out int fold)
		{
				fold = (count <= 1 ? 0 : 1);
				int temp = 0;
				bool sign = true;
				bool kind = true;
				System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int> ();
				int x = 0;
				int y = 0;
				list.Add (x);
				list.Add (y);
				if (fold < 1) {
						return list;
				}
				while (true) {
						while (fold > temp) {
								// kind true steps along x and false along y, and sign picks the
								// direction of the step.
								x = x + ((kind ? 1 : 0) * (sign ? 1 : -1));
								y = y + ((!kind ? 1 : 0) * (sign ? 1 : -1));
								list.Add (x);
								list.Add (y);
								temp = temp + (int)0x01;
								count = count - (int)0x01;
								if (count <= 0) {
										return list;
								}
						}

						// The direction flips and the arm grows only after a y arm, so each length
						// serves one x arm and one y arm.
						temp = 0x00;
						if (kind == false) {
								sign = !sign;
						}
						if (kind == false) {
								fold = fold + 0x01;
						}
						kind = !kind;
				}
		}

		public static float floorWidth = 11.55f;
		public static float floorHeight = 13.337f;
		public static float floorOffsetX = 5.77f;
		public static float floorOffsetY = 6.668f;
		// 军队间距
		public static float armyRowSpace = 0.2f;
		public static float armyColSpace = 0.15f;
		/// <summary>
		/// armyHalfSpace equals half of armyColSpace, but changing one does not update the other.
		/// </summary>
		public static float armyHalfSpace = 0.075f;
		// 地图每次刷新大小6*6
		public static int mapUpdateSize = 6;
		// 世界地图格子长度
		public static float worldMapGridWidth = 4;
		public static float worldMapGridHeight = 4;
		// 世界地图格块大小
		public static float worldFloorSide = 10;
}

/// <summary>
/// Plays a monster's attack effect and sound; the effect attaches to the child atkEffect found in
/// Awake, and type, plus GreatDragonType for GreatDragon, selects both.
/// </summary>
public class MonsterAtkEft:UnityEngine.MonoBehaviour
{
		public eMonsterType type;
		public int GreatDragonType;
		private UnityEngine.Transform atkTf;
		void Awake ()
		{
				// Find with a plain name searches direct children only, and AddAtkEft relies on
				// Awake having run first.
				atkTf = this.transform.Find("atkEffect");
		}

		public void AddAtkEft ()
		{
				// The effect spawns at zero offset and identity rotation under atkTf; an unmatched
				// type passes string.Empty as its id.
				string eftId = GetAtkEftStr(type);
				ParticleManager.instance.Add("Prefabs/Effect",eftId,0,atkTf,UnityEngine.Vector3.zero,UnityEngine.Quaternion.identity,true );
				PlaySound(type);
		}

		private string GetAtkEftStr (eMonsterType type)
		{
				switch (type) {
				case eMonsterType.Warrior:
						return "Eft_Monster_duyanguai_atk";
				case eMonsterType.FaerieDragon:
						return "Eft_Monster_sheshou_atk";
				case eMonsterType.Knight:
						return "Eft_Monster_hu_atk";
				case eMonsterType.SiegeBeast:
						return "Eft_Monster_long_atk";
				case eMonsterType.Magician:
						return "Eft_Monster_yezhu_atk";
				case eMonsterType.GreatDragon:
						// GreatDragonType 1, 2 and 3 all return the same effect id, and other
						// values fall through to string.Empty.
						if (GreatDragonType == 1) {
								return "Eft_Monster_greatDragon_atk1";
						} else if (GreatDragonType == 2 || GreatDragonType == 3) {
								return "Eft_Monster_greatDragon_atk1";
						}
						break;
				}
				return string.Empty;
		}

		private void PlaySound (eMonsterType type)
		{
				// GreatDragon and any unlisted type leave soundId at 0, which is still passed to
				// Play.
				int soundId = 0;
				switch (type) {
				case eMonsterType.Warrior:
						soundId = 75;
						break;
				case eMonsterType.FaerieDragon:
						soundId = 77;
						break;
				case eMonsterType.Knight:
						soundId = 79;
						break;
				case eMonsterType.SiegeBeast:
						soundId = 81;
						break;
				case eMonsterType.Magician:
						soundId = 83;
						break;

				}

				SoundManager.instance.Play (soundId);
		}
}
