/*
 * AttackFun runs the stored callback if one is set; SetDie drops the callback and asks
 * TimerManager to return this object to the pool under Prefabs/Siege/ plus ojbName after a delay
 * of 10.
 */
using UnityEngine;
public class MapSiegeMono : MonoBehaviour
{
    public CallBackFun callBack;
    public string ojbName = string.Empty;
    public delegate void CallBackFun();
	// Use this for initialization
	void Start () {
	
	}

    public void SetDie()
    {
        if(callBack != null)
        {
            callBack = null;
        }

        TimerManager.instance.Add((value =>
        {
            PoolManager.Instance.AddToPool("Prefabs/Siege/" + ojbName, this.gameObject);
        }), 10F, -1, false);
        
    }

    public void AttackFun()
    {
        if(callBack != null)
        {
            callBack();
        }
    }
}
