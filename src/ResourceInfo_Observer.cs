/*
 * Builds its label-to-property map from the first constructor argument and fills each label with
 * the player's current value. Currency is formatted as a diamond amount and other properties as
 * resource counts. It then registers with the ResourceInfo_Subject singleton.
 */
using System.Collections.Generic;
using UnityEngine;


///<summary>资源本管理观察者 观察资源数据变化 更新UI</summary>
public class ResourceInfo_Observer : Observer
{
    private Subject sub;

    private Dictionary<UILabel, eProperty> lable_ResourceList = new Dictionary<UILabel, eProperty>();

    /// <summary>
    /// Player reference taken when the observer is created.
    /// </summary>
    private Player player = DatabaseManager.PlayerDatabase.Player;

    public ResourceInfo_Observer(params object[] args)
    {
        // args[0] must be a Dictionary<UILabel, eProperty>; any other type fails the cast.
        lable_ResourceList = (Dictionary<UILabel, eProperty>)args[0];
        List<UILabel> tempList = new List<UILabel>(lable_ResourceList.Keys);
        for (int i = 0; i < tempList.Count; i++)
        {
            // A label keeps 0 when its value is not positive.
            tempList[i].text = "0";

            if (lable_ResourceList[tempList[i]] == eProperty.Currency)
            {
                if (player.GetPropertyValue(eProperty.Currency) > 0)
                {
                    tempList[i].text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Currency));
                }
            }
            else
            {
                if (player.GetPropertyValue(lable_ResourceList[tempList[i]]) > 0)
                {
                    tempList[i].text = MathUtil.ResourceCountConversion(player.GetPropertyValue(lable_ResourceList[tempList[i]]));
                }
            }
        }
        //注册进对应主题模块
        sub = ResourceInfo_Subject.GetInstance();
        Register(sub);
    }
    public void Register(Subject sub)
    {
        sub.AddObserver(this);
    }

    public Dictionary<UILabel, eProperty> Lable_ResourceList
    {
        get { return lable_ResourceList; }
    }
}
