/*
 * Attaches battle visuals to a door object in the scene. AddPao stores the battle result, takes a
 * BlackDoorFightPao from the pool, adds it to the scene UI layer 2.5 units above this transform,
 * and plays sound 112. RemovePao later opens the PVEBattleReport view with that stored result
 * before it clears the marker, so AddPao must run first. The Effect_BlackDoor_Open effect and the
 * box collider are switched separately. Dispose releases the marker and the effect without opening
 * the report.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlackDoor : MonoBehaviour
{
    Dragon.UserDarkDoorBattleRes body;
    BlackDoorFightPao pao;
    BoxCollider bc;
    ParticleEntity effect;

    void Awake()
    {
        bc = GetComponent<BoxCollider>();
    }

    void Start()
    {

    }
    /// <summary>
    /// 添加战火
    /// </summary>
    public void AddPao(Dragon.UserDarkDoorBattleRes res)
    {
        body = res;
        GameObject tempObj = PoolManager.Instance.GetAtPool("View", "BlackDoorFightPao", null);
        UIManager.Instance.AddChild(tempObj.transform, UILayer.Scene);
        pao = tempObj.GetComponent<BlackDoorFightPao>();
        pao.SetData(transform, new Vector3(0, 2.5f, 0));
        SoundManager.instance.Play(112);
    }

    /// <summary>
    /// 设置黑烟
    /// </summary>
    public void SetEffectEnable(bool bParam)
    {
        if (bParam)
        {
            if (effect == null)
            {
                // The effect is created only when none exists, so repeated enable calls don't
                // stack effects.
                effect = ParticleManager.instance.Add("Prefabs/Effect", "Effect_BlackDoor_Open", -1, transform, true);
            }
        }
        else
        {
            if (effect != null)
            {
                ParticleManager.instance.Remove(effect);
            }
            effect = null;
        }
    }

    public void SetBoxColliderEnable(bool bParam)
    {
        bc.enabled = bParam;
    }

    /// <summary>
    /// 移除战火
    /// </summary>
    public void RemovePao()
    {
        UIManager.Instance.ShowView("PVEBattleReport", body);
        pao.Clear();
        pao = null;
        body = null;
    }
    public void Dispose()
    {
        if (pao != null)
        {
            pao.Clear();
            pao = null;
        }
        if (effect != null)
        {
            ParticleManager.instance.Remove(effect);
        }
        effect = null;
    }
}
