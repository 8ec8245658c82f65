/*
 * Manages a tile's status effects: burning fire, free-war shield, white flag and reverse-spy
 * marker, each created on a true check and removed on a false one. User-tile effects attach to the
 * tile's "TR" child, while Resource-tile effects attach to the tile root and live in separate
 * fields, so both kinds can be created and removed independently. MapGrid builds one instance per
 * tile and calls Clear when the tile is recycled.
 */
using UnityEngine;

public class MapGridEffect
{
	/// <summary>
	/// The tile's "TR" child, which may be absent; CheckFreeWar handles a null container when
	/// scaling the smoke.
	/// </summary>
	private Transform container;
	private Transform Res_container;          //容器资源用
	//燃烧特效
	private ParticleEntity castleFire;
	
	//免战牌
	private ParticleEntity freeWar;
	private ParticleEntity res_freeWar;             //免战牌资源用

	//白旗
	private Animation whiteFlag;

	//反间
	private ParticleEntity reverseSpy;
	private ParticleEntity Resource_Spy;


	public MapGridEffect(Transform container)
	{
		this.container = container.Find("TR");
		Res_container = container;
	}
	
	/// <summary>
	/// A repeated true check does nothing while the fire exists; false releases it.
	/// </summary>
	public void CheckFire(bool isFire)
	{
		if(isFire)
		{
			if(castleFire == null)
			{
				castleFire = ParticleManager.instance.Add("Prefabs/Effect",
				                                          "Eft_CastleFire", 
				                                          -1,
				                                          container,
				                                          Vector3.zero,
				                                          Quaternion.identity,
				                                          false,
				                                          false);
			}
		}
		else
		{
			RemoveEffect(ref castleFire);
		}
	}
	
	/// <summary>
	/// The type picks the User or Resource version, and any other type does nothing on true; false
	/// removes both versions.
	/// </summary>
	public void CheckFreeWar(bool isFreeWar, eMapType type)
	{
		if(isFreeWar)
		{
			if(type == eMapType.User && freeWar == null)
			{
				Vector3 scale = Vector3.one;
				
				freeWar = ParticleManager.instance.Add("Prefabs/Effect",
				                                       "Eft_FreeWar",
				                                       -1,
				                                       container,
				                                       Vector3.zero,
				                                       Quaternion.identity,
				                                       false,
				                                       false);
				Transform tf = freeWar.transform.Find("Object");
				// 修改免战牌特效攻击显示
				if(container == null)
				{
					tf.Find("Effects_Smoke_06_Tex").localScale = Vector3.one * 0.4f;
				}
				else
				{
					tf.Find("Effects_Smoke_06_Tex").localScale = container.localScale * 0.4f;
				}

				tf.localScale = scale;

			}
			else if(type == eMapType.Resource && res_freeWar == null)
			{
				Vector3 scale = Vector3.one;
				
				res_freeWar = ParticleManager.instance.Add("Prefabs/Effect",
				                                           "Eft_FreeWar",
				                                           -1,
				                                           Res_container,
				                                           Vector3.zero,
				                                           Quaternion.identity,
				                                           false,
				                                           false);
				Transform tf = res_freeWar.transform.Find("Object");

				tf.Find("Effects_Smoke_06_Tex").localScale = Res_container.localScale * 0.4f;

				
				tf.localScale = scale;

			}
		}
		else
		{
			RemoveEffect(ref freeWar);
			RemoveEffect(ref res_freeWar);
		}
	}
	
	public void CheckWhiteFlag(bool isFlag)
	{
		if(isFlag)
		{
			if(whiteFlag == null)
			{
				// The flag comes from the pool and sits under TR at a small fixed local offset;
				// RemoveWhiteFlag returns it under the same pool key.
				GameObject obj = PoolManager.Instance.GetAtPool("Prefabs/Effect/Eft_WhiteFlag");
				Transform tf = obj.transform;
				tf.parent = container;
				Vector3 pos;
				pos.x = -0.01f;
				pos.y = 0.28f;
				pos.z = 0.01f;
				tf.localPosition = pos;
				whiteFlag = obj.GetComponent<Animation>();
				whiteFlag.Play();
			}
		}
		else
		{
			RemoveWhiteFlag();
		}
	}

	public void CheckReverseSpy(bool isReverseSpy, eMapType type)
	{
		if(isReverseSpy)
		{
			if(type == eMapType.User && reverseSpy == null)
			{
				Vector3 v = Vector3.zero;
				// The reverse-spy marker is raised 0.2 on y above its parent.
				v.y = 0.2f;
				reverseSpy = ParticleManager.instance.Add("Prefabs/Effect",
				                                          "Eft_ReverseSpy",
				                                          -1,
				                                          container,
				                                          v,
				                                          false,
				                                          false);
			}
			else if(type == eMapType.Resource && Resource_Spy == null)
			{
				Vector3 vv = Vector3.zero;
				vv.y = 0.2f;
				Resource_Spy = ParticleManager.instance.Add("Prefabs/Effect",
				                                          "Eft_ReverseSpy",
				                                          -1,
				                                          Res_container,
				                                          vv,
				                                          false,
				                                          false);
			}
		}
		else
		{
			RemoveEffect(ref reverseSpy);
			RemoveEffect(ref Resource_Spy);
		}
	}

	/// <summary>
	/// Releases the castle and resource effects and the white flag so this object can serve the next tile.
	/// </summary>
	public void Clear()
	{
		if(castleFire != null)
		{
			RemoveEffect(ref castleFire);
		}

		if(freeWar != null)
		{
			RemoveEffect(ref freeWar);
		}

		// RemoveEffect checks for null itself, so the guarded and unguarded calls in Clear behave
		// the same.
		RemoveEffect(ref res_freeWar);

		RemoveWhiteFlag();

		if(reverseSpy != null)
		{
			RemoveEffect(ref reverseSpy);
		}

		RemoveEffect(ref Resource_Spy);
	}
	
	/// <summary>
	/// Holds no extra state, so disposing only clears the effects.
	/// </summary>
	public void Dispose()
	{
		Clear();
	}
	
	/// <summary>
	/// Taken by ref so the caller's field becomes null, which lets the next Check call create the
	/// effect again.
	/// </summary>
	void RemoveEffect(ref ParticleEntity data)
	{
		if(data != null)
		{
			ParticleManager.instance.Remove(data);
			data = null;
		}
	}

	/// <summary>
	/// Stops and deactivates the flag before pooling, so a reused flag starts hidden and idle.
	/// </summary>
	void RemoveWhiteFlag()
	{
		if(whiteFlag != null)
		{
			whiteFlag.Stop();
			GameObject obj = whiteFlag.gameObject;
			obj.SetActive(false);
			PoolManager.Instance.AddToPool("Prefabs/Effect/Eft_WhiteFlag", obj);
			whiteFlag = null;
		}
	}
}
