/*
 * Keeps the list of monsters shown under attack on the map, driven by messages subscribed in the
 * constructor. MAP_BOSS_SET_ONE_UNDER_ATTACK builds a monster from its prefab and wraps it in a
 * MapMonsterClient. MAP_BOSS_RECALL_ARMY removes the first monster at a tile, and
 * CAMERA_VIEW_CHANGED rescales each one. MAP_MANAGER_LOAD_FINISH clears all except GreatDragon
 * monsters. The owner must call Update every frame and Dispose to release the monsters and
 * unsubscribe.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


///攻城怪
public class MonsterAttackLogic : IMessage
{
		//军队父路径
		private UnityEngine.Transform monsterParent;
		//被攻城的怪物列表
		private System.Collections.Generic.List<MapMonsterClient> monsterAttackList;

		#region 构造函数
		public MonsterAttackLogic (UnityEngine.Transform parent)
		{
				this.monsterParent = parent;
				monsterAttackList = new System.Collections.Generic.List<MapMonsterClient> ();
				Message.instance.Add ((int)MessageID.CAMERA_VIEW_CHANGED, this);
				Message.instance.Add ((int)MessageID.MAP_BOSS_SET_ONE_UNDER_ATTACK, this);
				Message.instance.Add ((int)MessageID.MAP_BOSS_RECALL_ARMY, this);
				Message.instance.Add ((int)MessageID.MAP_MANAGER_LOAD_FINISH, this);
		}

		#endregion
		
		#region IMessage implementation
		//消息接收
		public void RecvMsg (int cmd, params object[] data)
		{
				if (cmd == (int)MessageID.MAP_BOSS_SET_ONE_UNDER_ATTACK) {
						// data[0] must be a Monster, and for a recall data[0] and data[1] must be
						// boxed ints, or the casts throw.
						this.AddUnderAttack ((Monster)data [0]);
				} else if (cmd == (int)MessageID.MAP_BOSS_RECALL_ARMY) {
						this.RemoveMonster ((int)data [0], (int)data [1]);
				}else if (cmd == (int)MessageID.CAMERA_VIEW_CHANGED) {
						for (int i = 0; i < monsterAttackList.Count; i++) {
								monsterAttackList [i].SetSclace ();
						}
				}else if (cmd == (int)MessageID.MAP_MANAGER_LOAD_FINISH) {
					RemoveAllMonster();
				}
		}
		#endregion
		#region 按帧驱动刷新
		//按帧驱动刷新
		public void Update ()
		{
				for (int i = 0; i < monsterAttackList.Count; i++) {
						monsterAttackList [i].Update ();
				}
		}
		
		#endregion


		#region 出现攻城怪

		//受到攻击的怪物
		private void AddUnderAttack (Monster data)
		{
				UnityEngine.GameObject monster = this.CreateMonster (data.res, data.mPos, data.mRoation);
				//动态军队
				monster.transform.parent = monsterParent;
				// Parenting comes first, so the scale is applied as a local scale under
				// monsterParent.
				monster.transform.localScale = data.mScale;
				MapMonsterClient client = new MapMonsterClient (monster);
				client.SetAttackData (data);
				monsterAttackList.Add (client);
		}

		//移除攻城怪
		private void RemoveMonster (int posX, int posY)
		{
				// Only the first monster on the tile is removed, and break stops the loop at once
				// after RemoveAt.
				for (int i = 0; i < monsterAttackList.Count; i++) {
						if (monsterAttackList [i].posX == posX && monsterAttackList [i].posY == posY) {
								monsterAttackList [i].Dispose ();
								monsterAttackList.RemoveAt (i);
								break;
						}
						
				}
		}
		//解散城攻怪
		public void RemoveAllMonster ()
		{
				for (int i = 0; i < monsterAttackList.Count; i++) {
						if (monsterAttackList[i].monsterType != eMonsterType.GreatDragon) {
								monsterAttackList[i].Dispose ();
								monsterAttackList.RemoveAt(i);
								// Stepping back re-checks index i, which now holds the element
								// that moved down after RemoveAt.
								i--;
						}
				}
		}
		//创建怪物
		private UnityEngine.GameObject CreateMonster (string res, UnityEngine.Vector3 monsPos, UnityEngine.Quaternion monsQua)
		{
				// res names a prefab under Resources/Prefabs/Monster and is appended as given.
				string path = "Prefabs/Monster/" + res;
				UnityEngine.GameObject monster = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (UnityEngine.Resources.Load (path), monsPos, monsQua);
				return monster;
		}
		#endregion
		
		#region IDispose implementation
		public void Dispose ()
		{
				// After this the list is null, so Update and RecvMsg must not be called again.
				for (int i = 0; i < monsterAttackList.Count; i++) {
						monsterAttackList [i].Dispose ();
				}
				monsterAttackList = null;
				Message.instance.Remove ((int)MessageID.MAP_BOSS_SET_ONE_UNDER_ATTACK, this);
				Message.instance.Remove ((int)MessageID.CAMERA_VIEW_CHANGED, this);
				Message.instance.Remove ((int)MessageID.MAP_BOSS_RECALL_ARMY, this);
				Message.instance.Remove ((int)MessageID.MAP_MANAGER_LOAD_FINISH, this);
		}
		
		#endregion
}
