/*
 * Holds the state of one particle effect instance; Clear resets every field so the object can be
 * reused.
 */
using UnityEngine;

/// <summary>
/// 粒子实体类
/// </summary>
public class ParticleEntity
{
    public string id;                   //粒子特效ID
    public string package;              //粒子特效存储文件夹
    public GameObject gameObject;       //粒子特效实体
    public Transform transform;         //粒子特效节点
    public ParticleSystem[] psList;     //粒子系统列表
    public float time;                  //持续时间
    public bool isDestroy;              //持续时间结束执行属性

    public ParticleEntity() { }

    /// <summary>
    /// 清空数据
    /// </summary>
    public void Clear()
    {
        id = null;
        package = null;
        // Only the reference is dropped; the GameObject itself is not destroyed here.
        gameObject = null;
        transform = null;
        psList = null;
        time = 0;
        isDestroy = false;
    }
}
