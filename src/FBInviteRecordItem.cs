/*
 * Fills one row of the invite record list with a zone id, a nickname decoded from its byte form
 * and a level prefixed by "Lv.". Dispose hands the object back to the pool under its own name.
 */
using UnityEngine;
using Dragon;

public class FBInviteRecordItem : MonoBehaviour 
{
    private UILabel lab1;
    private UILabel lab2;
    private UILabel lab3;
    void Awake()
    {
        lab1 = transform.Find("Lab_Show1").GetComponent<UILabel>();
        lab2 = transform.Find("Lab_Show2").GetComponent<UILabel>();
        lab3 = transform.Find("Lab_Show3").GetComponent<UILabel>();
    }
    public void SetData(UserInviteInfo info)
    {
        lab1.text = info.zoneid.ToString();
        lab2.text = GameUtils.BytesToString(info.nickname);
        lab3.text= string.Format("Lv.{0}", info.level);
    }
    public void Dispose()
    {
        PoolManager.Instance.AddToPool("FBInviteRecordItem", gameObject);
    }
  
}
