/*
 * Records one hospital message or battle report with its dead soldiers.
 */
using UnityEngine;
using System.Collections.Generic;

public class HospitalInfoData
{
    public string id;
    public int time;
    public string timeStr;
    public List<Dragon.HospitalDeadSoldier> armyList;
    public bool isRead=false;
    public int type;//1 消息 2战报
    public List<byte[]> arg;

    /// <summary>
    /// Sums the dead field over armyList; an empty list gives 0, and armyList must be set first.
    /// </summary>
    public int GetArmyNum() 
    {
        int armyNum = 0;
        int count = armyList.Count;
        for (int i = 0; i < count; i++)
        {
            armyNum += armyList[i].dead;
        }

        return armyNum;
    }
}
