/*
 * Shows seven labelled resource-region markers on the UI layer that follow anchor points in the
 * minimap scene. The constructor pairs each pooled UI marker with the scene child ResourcePos1 to
 * ResourcePos7, so resList and resPosList stay index-aligned. Update must run each frame to
 * project each anchor's world position into UI space. SetScale resizes the markers to the scene
 * controller's scale. While hidden through SetState, both Update and SetScale skip their work.
 */
using System.Collections.Generic;
using UnityEngine;

//世界发送资源区
public class MiniMapDistributeResources
{
		private Transform container;
		private List<Transform> resList;
		private List<Transform> resPosList;
		private bool isShow;
		#region 构造函数
		public MiniMapDistributeResources(Transform container) {
				this.container = container;
				resList = new List<Transform>();
				resPosList = new List<Transform>();
				isShow = true;
				InitPos();
				// SetScale reads GameMain.instance.SceneCtl, so that controller must be assigned
				// before this object is constructed.
				SetScale();
		}
		#endregion

		#region 内部base函数
		public void Update() {
				if(isShow) {
						int size = resList.Count;
						// Relies on the two lists having the same length and order, as InitPos
						// builds them.
						for(int i = 0 ; i < size ; i++)
								resList[i].position = GameUtils.World2UIPosition(resPosList[i].position);
				}
		}

		public void SetScale() {
				if(isShow) {
						float scale =  GameMain.instance.SceneCtl.GetScale();
						int size = resList.Count;
						for(int i = 0 ; i < size ; i++)
								resList[i].localScale = Vector3.one * scale;
				}
		}
		public void SetState(bool flag) {
				isShow = flag;
				container.gameObject.SetActive(flag);
				int size = resList.Count;
				for(int i = 0 ; i < size ; i++) {
						resList[i].gameObject.SetActive(flag);
				}
		}
		#endregion
		#region IDispose implementation
		public void Dispose() {
				if(resList != null) {
						int size = resList.Count;
						for(int i = 0 ; i < size ; i++) {
								// The pooled markers are destroyed outright, and the anchors are
								// only dropped from the list, not destroyed.
								GameObject.DestroyImmediate(resList[i].gameObject);
						}
						resList.Clear();
						resList = null;
				}
				if(resPosList != null) {
						resPosList.Clear();
						resPosList = null;
				}
				container = null;
		}
		#endregion

		#region 采矿区域
		private void InitPos() {
				for(int i = 1 ; i <= 7 ; i++) {
						// Levels run 1 to 7 and each adds one label and one anchor, keeping index
						// i-1 matched in both lists.
						Transform Pos = container.Find("ResourcePos" + i);
						AddResRegion(i);
						resPosList.Add(Pos);
				}
		}

		private void AddResRegion(int level) {
				GameObject atPool = PoolManager.Instance.GetAtPool("View", "MiniMapResRegion", null);
				Transform tr = atPool.transform;
				UILabel label = tr.Find("Label").GetComponent<UILabel>();
				// The localized format string receives the level number, 1 to 7, as its argument.
				label.text = string.Format(LanguageManager.Instance.GetLanguage("MiniMapResourceRegion"), level);
				UIManager.Instance.AddChild(tr, UILayer.Scene);
				resList.Add(tr);
		}
		#endregion


}
