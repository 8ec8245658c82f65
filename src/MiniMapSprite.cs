/*
 * Wraps one minimap marker. The constructor instantiates the MiniMapSprite prefab under a
 * container and caches the SpriteRenderer and BoxCollider of its child named Object. SetData
 * assigns the sprite, offsets and scales that child, places the root, fits the collider to the
 * sprite and names the root posX_posY, which the click handler splits back into coordinates.
 * Dispose destroys the instantiated object immediately.
 */
using System;
using UnityEngine;

///小地图精灵
public class MiniMapSprite
{
		private GameObject mGameObject;
		private Transform mTransform;
		private Transform spriteTransform;
		private SpriteRenderer mSprite;
		private BoxCollider mCollider;
		public int posX;
		public int posY;

		#region 构造函数
		public MiniMapSprite (Transform container)
		{
				mGameObject = (GameObject)GameObject.Instantiate (Resources.Load ("Prefabs/Map/MiniMapSprite"));
				mTransform = mGameObject.transform;
				mTransform.parent = container;
				spriteTransform = mTransform.Find ("Object");
				mSprite = spriteTransform.GetComponent<SpriteRenderer> ();
				mCollider = spriteTransform.GetComponent<BoxCollider> ();
				mTransform = mGameObject.transform;
		}
		#endregion


		#region Interface
		//存储数据
		public void SetData (int posX, int posY, string resId, ref Vector3 pos, float centerX, float centerY, float sizeX, float sizeY)
		{
				this.posX = posX;
				this.posY = posY;
				SpriteData spriteData = ResourceManager.instance.GetSpriteData ("MapRes", resId);
				mSprite.sprite = spriteData.sprite;
				float pixelDepth = 0.2f;
				Vector3 tempPos;
				// Sprite pixel values are scaled by 0.01, half the sheet size is subtracted, and
				// the result is multiplied by pixelDepth. For example, ox 10 and sw 40 give (0.1 -
				// 0.2) * 0.2 = -0.02.
				tempPos.x = (spriteData.ox * 0.01f - spriteData.sw * 0.005f) * pixelDepth;
				tempPos.y = 0f;
				tempPos.z = (spriteData.oy * 0.01f - spriteData.sh * 0.005f) * pixelDepth;
				spriteTransform.localPosition = tempPos;
				Vector2 size;
				size.x = size.y = pixelDepth;
				// A Vector2 converts to Vector3 with z 0, so the child is scaled 0.2 on x and y
				// and flattened on z.
				spriteTransform.localScale = size;
				mTransform.position = pos;
				//中心点以及大小
				Vector2 center;
				float width = spriteData.w * 0.01f;
				float height = spriteData.h * 0.01f;
				center.x = width * 0.5f;
				center.y = height * 0.5f;
				// The centre at half width and height makes the collider span from the child's
				// local origin to (w, h). For example, w 64 gives size 0.64 and centre 0.32.
				mCollider.center = center;
				mCollider.size = new Vector2 (width, height);
				// The click handler splits this name on '_' to get the grid position.
				mGameObject.name = posX + "_" + posY;
				mGameObject.SetActive (true);
		}

		#endregion
		#region IDispose
		public void Dispose ()
		{
				
				if (mSprite != null) {
						mSprite.sprite = null;
						mSprite = null;
				}
				spriteTransform = null;
				mTransform = null;
				mCollider = null;
				if (mGameObject != null) {
						GameObject.DestroyImmediate (mGameObject);
						mGameObject = null;
				}
		}
		#endregion
}
