/*
 * Creates one HomeArmyGroup for each child of ScenePos/ArmyPos and fills each at once. It
 * refreshes all groups on message 9066 until Dispose clears them and unsubscribes.
 */
using System.Collections.Generic;
using UnityEngine;
public class HomeArmyLogic : IMessage
{
    Transform container;
    List<HomeArmyGroup> groups;

    public HomeArmyLogic()
    {
        groups = new List<HomeArmyGroup>();

        // Each child's name must parse as an army type number, because HomeArmyGroup reads the
        // type from it.
        container = GameObject.Find("ScenePos/ArmyPos").transform;
        HomeArmyGroup hag;
        foreach (Transform t in container)
        {
            hag = new HomeArmyGroup(t);
            hag.SetArmy();
            groups.Add(hag);
        }
        Message.instance.Add(9066, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9066)
        {
            SetArmy();
        }
    }

    private void SetArmy()
    {
        for (int i = 0; i < groups.Count; i++)
        {
            groups[i].SetArmy();
        }
    }

    public void Dispose()
    {
        for (int i = 0; i < groups.Count; i++)
        {
            groups[i].Dispose();
        }
        groups.Clear();
        Message.instance.Remove(9066, this);
    }
}
