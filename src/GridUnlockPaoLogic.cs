/*
 * Places a clickable unlock marker above each of five resource-field grids that is still locked
 * but whose unlock limit the castle level has reached. AddPao rebuilds the markers from scratch on
 * message 2012. Message 1004 rescales and reprojects them. Each marker's object name carries its
 * grid config id, so the click handler can look the config up again. lockList and paoList are
 * filled together, so entry i in each list describes the same grid. After Dispose unsubscribes and
 * nulls the lists, the object cannot be used.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridUnlockPaoLogic : IMessage
{
    private int[] lockId;

    private Transform sceneLand;

    private List<Transform> lockList;
    private List<Transform> paoList;

    /// <summary>
    /// Lifts each marker 1.5 world units above its grid before projecting it into UI space.
    /// </summary>
    private Vector3 offset = new Vector3(0, 1.5f, 0);
    /// <summary>
    /// Builds no markers itself. They first appear on message 2012 or an explicit AddPao call.
    /// </summary>
    public GridUnlockPaoLogic(Transform sceneLand)
    {
        this.sceneLand = sceneLand;

        lockId = new int[]
        {
            9003, 9004, 9005, 9006, 9007
        };

        lockList = new List<Transform>();
        paoList = new List<Transform>();
        Message.instance.Add(1004, this);
        Message.instance.Add(2012, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 1004)
        {
            SetScale();
            SetPosition();
        }
        else if (cmd == 2012)
        {
            AddPao();
        }
    }

    public void Dispose()
    {        
        Message.instance.Remove(1004, this);
        Message.instance.Remove(2012, this);
        RemovePao();
        sceneLand = null;
        lockList = null;
        paoList = null;
    }

    public void AddPao()
    {
        // Removes the old markers first, so repeated calls replace the markers instead of stacking
        // them.
        RemovePao();
        Transform lockTf, paoTf;
        GridLimitConfig config;

        BuildingDatabase bd = DatabaseManager.BuildingDatabase;
        int level = bd.CastleBuilding.Level;
        int length = lockId.Length;

        // A grid gets a marker only if its scene transform exists, its config exists, the grid is
        // still locked and the castle level is at least the config's unLockLimit.
        for (int i = 0; i < length; i++)
        {
            lockTf = sceneLand.Find("ziyuantian/" + lockId[i]);
            if (lockTf != null)
            {
                config = bd.GetGridLimitConfig(lockId[i]);
                if (config != null)
                {
                    if (bd.IsLockGrid(config))
                    {
                        if (level >= config.unLockLimit)
                        {
                            lockList.Add(lockTf);

                            paoTf = CreatePao();
                            // For config id 9005 the name becomes "GridUnlockPao9005", and
                            // ClickPao parses 9005 back out of it.
                            paoTf.name = "GridUnlockPao" + config.id;
                            UIEventListener.Get(paoTf.gameObject).onClick = ClickPao;

                            paoList.Add(paoTf);                         
                        }
                    }
                }
            }         
        }
        
        SetScale();
        SetPosition();
    }

    private void RemovePao()
    {
        int length = paoList.Count;
        for (int i = 0; i < length; i++)
        {
            UIManager.Instance.RemoveChild(paoList[i]);
            PoolManager.Instance.AddToPool("GridUnlockPao", paoList[i].gameObject);
        }

        lockList.Clear();
        paoList.Clear();
    }

    private void SetPosition()
    {
        // Counts lockList but indexes paoList, which is correct only because AddPao adds to both
        // lists in step.
        int length = lockList.Count;

        for (int i = 0; i < length; i++)
        {
            paoList[i].position = GameUtils.World2UIPosition(lockList[i].position + offset);
        }
    }

    private void SetScale()
    {
        int length = paoList.Count;
        if (length > 0)
        {
            Vector3 localScale = Vector3.one * GameMain.instance.SceneCtl.GetScale();
            for (int i = 0; i < length; i++)
            {
                paoList[i].localScale = localScale;
            }
        }
    }

    private Transform CreatePao()
    {
        GameObject obj = PoolManager.Instance.GetAtPool("View", "GridUnlockPao", null);
        UIManager.Instance.AddChild(obj.transform, UILayer.Scene);
        return obj.transform;
    }

    private void ClickPao(GameObject obj)
    {
        // Strips the name prefix to recover the config id. The unlock view opens only when
        // IsUnlockGrid accepts the config, but the guide flag is cleared either way.
        int id = int.Parse(obj.name.Replace("GridUnlockPao", string.Empty));
        GridLimitConfig config = DatabaseManager.BuildingDatabase.GetGridLimitConfig(id);
        if(config != null)
        {
            if (DatabaseManager.BuildingDatabase.IsUnlockGrid(config))
            {
                UIManager.Instance.ShowView("UnlockGridView", config);
            }
        }
        TaskSkipLogic.Instance.IsGuide = false;
    }
}
