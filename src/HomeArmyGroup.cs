/*
 * Shows a block of up to 42 soldiers for one army type, read as a number from the container's
 * name. SetArmy turns the type's troop count into a soldier count through the home-army ratio
 * list. It rebuilds every soldier only when that count changes. CreateArmy lays the soldiers out
 * row by row, in a 4 by 4 block for siege beasts and 6 by 7 for other types.
 */
using System.Collections.Generic;
using UnityEngine;

public class HomeArmyGroup
{
    const int row = 6;
    const int col = 7;
    const int maxNum = 6 * 7;

    private Transform transform;
    private eArmyType type;
    private float angle = 0;
    private List<HomeArmy> homeArmyList;
    private int currentNum;
    private int lastArmyNum = 0;
    public HomeArmyGroup(Transform containerTf)
    {
        this.transform = containerTf;
        type = (eArmyType)int.Parse(containerTf.name);
        homeArmyList = new List<HomeArmy>();
    }

    public void SetArmy()
    {
        int armyNum = DatabaseManager.ArmyDatabase.GetArmyNum(type);
        // There are two early exits: the troop count is unchanged, or the resulting soldier count
        // is unchanged.
        if (armyNum == lastArmyNum)
        {
            return;
        }
        lastArmyNum = armyNum;
        int showNum = ComputeShowNum(armyNum);

        // ComputeShowNum can return -1 for a negative troop count, and this clamp turns it into 0.
        showNum = Mathf.Clamp(showNum, 0, maxNum);
        if(currentNum == showNum)
        {
            return;
        }
        currentNum = showNum;
        CreateArmy();
    }
    /// <summary>
    /// Each ratio entry covers up to seven soldiers, and each soldier costs that entry's value in
    /// troops. A soldier that would push the count below zero is dropped. With ratios [10, 20] and
    /// 35 troops, three soldiers take the count to 5 and a fourth takes it to -5, so 3 is returned.
    /// </summary>
    private int ComputeShowNum(int armyNum)
    {
        int showNum = 0;
        List<int> arrs = DatabaseManager.ArmyDatabase.GetHomeArmyRotia();
        int l = arrs.Count;
        for (int i = 0; i < l; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                if (armyNum < 0)
                {
                    return showNum - 1;
                }
                else if (armyNum == 0)
                {
                    return showNum;
                }
                armyNum -= arrs[i];
                showNum++;
            }
        }
        return showNum;
    }

    private void CreateArmy()
    {
        ClearArmy();
        HomeArmy ha = null;
        int dir;
        bool isFlipX;
        int createNum = currentNum;

        GetDir(type, out dir, out isFlipX);
        // Spacing is set before any soldier is placed, because HomeArmy.SetSprite reads it. Siege
        // beasts switch to the other spacing, and their 4 by 4 block shows at most 16.
        DatabaseManager.ArmyDatabase.SetArmySpace(true);
        if (type == eArmyType.SiegeBeast)
        {
            DatabaseManager.ArmyDatabase.SetArmySpace(false);
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    if (createNum <= 0)
                    {
                        return;
                    }
                    ha = HomeArmy.GetArmy(transform);
                    ha.SetArmy(dir, type, isFlipX, r, c);
                    homeArmyList.Add(ha);
                    createNum--;
                }
            }

        }
        else
        {
            // Fills row by row and stops as soon as the requested count has been placed.
            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < col; c++)
                {
                    if (createNum <= 0)
                    {
                        return;
                    }
                    ha = HomeArmy.GetArmy(transform);
                    ha.SetArmy(dir, type, isFlipX, r, c);
                    homeArmyList.Add(ha);
                    createNum--;
                }
            }
        }
    }

    /// <summary>
    /// Warriors face direction 2, magicians face direction 1 mirrored, and every other type faces
    /// direction 1 unmirrored.
    /// </summary>
    private void GetDir(eArmyType type, out int dir, out bool isFlip)
    {
        dir = 1;
        isFlip = false;
        if (type == eArmyType.Warrior)
        {
            dir = 2;
        }
        else if (type == eArmyType.Magician)
        {
            isFlip = true;
        }
    }

    private void ClearArmy()
    {
        for (int i = 0; i < homeArmyList.Count; i++)
        {
            HomeArmy.AddToPool(homeArmyList[i]);
        }
        homeArmyList.Clear();
    }

    public void Dispose()
    {
        ClearArmy();
        // Resetting lastArmyNum makes the next SetArmy call rebuild even if the troop count is
        // unchanged.
        currentNum = 0;
        angle = 0f;
        lastArmyNum = 0;
    }
}
