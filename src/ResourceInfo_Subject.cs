/*
 * Keeps a single lazily created subject holding a list of observers, and writes the player's
 * current resource values into their labels. NotifyObservers casts each observer to
 * ResourceInfo_Observer and walks its label-to-property map. It formats Currency with
 * MathUtil.SetDiamondNum and every other property with ResourceCountConversion. AddObserver and
 * RemoveObserver ignore null and keep the list free of duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class ResourceInfo_Subject : Subject 
{
    private ResourceInfo_Observer resourceInfo_Observer;

    /// <summary>
    /// Double-checked locking; volatile makes the null check outside the lock read the latest
    /// instance.
    /// </summary>
    private static readonly object staticSyncRoot = new object(); 
    private static volatile ResourceInfo_Subject instance = null;

    //观察这信息列表
    private List<Observer> resourceInfoList = new List<Observer>();
    private Dictionary<UILabel, eProperty> dictResourceLabels = new Dictionary<UILabel, eProperty>();
    /// <summary>
    /// Read once when the singleton is built; this field keeps that same player reference
    /// afterwards.
    /// </summary>
    private Player player = DatabaseManager.PlayerDatabase.Player;

    //构造函数
    private ResourceInfo_Subject() { }

    //获取该对象的实例函数
    public static ResourceInfo_Subject GetInstance()
    {
        if (instance == null)
        {
            lock (staticSyncRoot)
            {
                if (instance == null)
                {
                    instance = new ResourceInfo_Subject();
                }
            }
        }
        return instance;
    }

    //增加观察者
    public void AddObserver(Observer obs)
    {
        if (obs != null && !resourceInfoList.Contains(obs))
        {
            resourceInfoList.Add(obs);
        }
    }

    //移除观察者
    public void RemoveObserver(Observer obs)
    {
        if (obs != null && resourceInfoList.Contains(obs))
        {
            resourceInfoList.Remove(obs);
        }
    }

    //通知观察者
    public void NotifyObservers()
    {
        for (int i = 0; i < resourceInfoList.Count; i++)
        {
            // Throws InvalidCastException for any observer that is not a ResourceInfo_Observer.
            resourceInfo_Observer = (ResourceInfo_Observer)resourceInfoList[i];
            // The field is overwritten for each observer, so ClearObservers clears whichever
            // dictionary it held last.
            dictResourceLabels = resourceInfo_Observer.Lable_ResourceList;

            // The keys are copied into a list so they can be indexed by position.
            List<UILabel> labelList = new List<UILabel>(dictResourceLabels.Keys);
            for (int j = 0; j < labelList.Count; j++)
            {
                labelList[j].text = MathUtil.ResourceCountConversion(player.GetPropertyValue(dictResourceLabels[labelList[j]]));

		if (dictResourceLabels[labelList[j]] == eProperty.Currency)
                    {
                        labelList[j].text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Currency));

		    }
		    else
		    {
		      	labelList[j].text = MathUtil.ResourceCountConversion(player.GetPropertyValue(dictResourceLabels[labelList[j]]));
		    
		    }
            }
        }
     }

    //清除观察者
    public void ClearObservers()
    {
        resourceInfoList.Clear();
        dictResourceLabels.Clear();
    }
}
