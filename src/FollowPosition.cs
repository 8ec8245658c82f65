/*
 * Each LateUpdate maps the target's position plus offset, or the fixed position plus offset when
 * no target is set, through main-camera screen space into the UI camera's world with z zeroed.
 */
using UnityEngine;

public class FollowPosition : MonoBehaviour
{
	public Vector3 offset = Vector3.zero;

	public Vector3 position;
	public Transform target;

	private Transform mTransform;
	private Vector3 mPos;

	void Awake ()
	{
		mTransform = transform;
	}

	void LateUpdate ()
	{
		SetPosition ();
	}

	public void SetPosition ()
	{
		mPos = GameMain.MainCamera.WorldToScreenPoint (target != null ? target.position + offset : position + offset);
		mPos = UIManager.UICamera.ScreenToWorldPoint (mPos);
		mPos.z = 0;
		mTransform.position = mPos;
	}
}
