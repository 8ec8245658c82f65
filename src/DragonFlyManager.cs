/*
 * Spawns, animates and removes dragon models and their effects at numbered scene slots, and moves
 * the camera onto a slot. Slot anchors added through Add live in objDic, spawned models in
 * dragonDic, altar particles in EftDic and hatch effects in eftList, all keyed by slot index.
 * GetdragonByIndex or GetdragonById stores an anchor in the transform field, and SetDragon,
 * SetHatchEft and DragonEft parent new objects to it, so an anchor must be selected first. Delayed
 * steps run through TimerManager callbacks.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class DragonFlyManager : MonoBehaviour
{
    public static DragonFlyManager instance;

    public const int id1 = 7;
    public const int id2 = 8;
    public const int id3 = 9;
    public const int id4 = 10;
    public const int id5 = 11;
    public const int ship = 2;
    

    private GameObject eft1;
    private GameObject eft2;
    private GameObject eft3;
    private GameObject eft4;
    private Vector3 position;
    /// <summary>
    /// This field hides the inherited Component.transform, so inside this class transform means the
    /// last selected slot anchor, not this manager's own Transform; it is null until an anchor is
    /// selected.
    /// </summary>
    private Transform transform;

    private Dictionary<int, GameObject> dragonDic;
    private List<GameObject> eftList;
    private ParticleEntity data2;
    private Dictionary<int, ParticleEntity> EftDic;

    public static string Fly = "fly";
    public static string Down = "down";
    public static string Huaxiang = "Huaxiang";
    public static string Stand = "stand";
    public static string Stand1 = "stand1";
    public static string Stand2 = "stand2";
    public static string Up = "up";

    private Dictionary<int, GameObject> objDic;

    void Awake()
    {
        instance = this;
        objDic = new Dictionary<int, GameObject>();
        dragonDic = new Dictionary<int, GameObject>();
        EftDic = new Dictionary<int, ParticleEntity>();
        eftList = new List<GameObject>();
    }

    /// <summary>
    /// Inserts or replaces, so registering the same slot twice never throws; the last object wins.
    /// </summary>
    public void Add(int index, GameObject obj)
    {
        if (objDic.ContainsKey(index))
        {
            objDic[index] = obj;
        }
        else
        {
            objDic.Add(index, obj);
        }
    }

    public void AddDragon(int index, GameObject obj)
    {
        if (dragonDic.ContainsKey(index))
        {
            dragonDic[index] = obj;
        }
        else
        {
            dragonDic.Add(index, obj);
        }
    }

    /// <summary>
    /// Requires a dragon at index, since its components are used without a check. The altar effect
    /// stops at once, the fly trigger follows after 2.26 seconds and the model is destroyed after 6
    /// seconds; until then the entry stays in dragonDic, so HasDragon still reports true and
    /// SetDragon for that slot spawns nothing.
    /// </summary>
    public void RemoveDragon(int index)
    {
        GameObject obj = FindDragonByIndex(index);
        RemoveDragonEft(index);

        Animation ator = obj.GetComponent<Animation>();
        ator.Play("J2away");
        
        Animator anima = obj.GetComponent<Animator>();
        anima.SetTrigger("GoAwayUp");
        
        TimerManager.instance.Add(value =>
        {
            anima.SetTrigger("GoAwayFly");
        }, 2.26f, 1, false);

        TimerManager.instance.Add(value =>
        {
            DestroyImmediate(obj);
            dragonDic.Remove(index);
        }, 6f, 1, false);
    }

    public void AcceptDragon(int index = 0)
    {
        GameObject obj = FindDragonByIndex(index);
        DestroyImmediate(obj);
        dragonDic.Remove(index);
    }

    public bool HasDragon(int index)
    {
        return dragonDic.ContainsKey(index);
    }

    public GameObject FindDragonByIndex(int index)
    {
        GameObject go = null;
        dragonDic.TryGetValue(index, out go);

        return go;
    }

    //设置指定东西为焦点
    public void GetdragonById(int index, bool isSendInfo, bool islook = false)
    {
        GameObject o;
        // A found anchor becomes the selected transform, and the camera moves over a duration of 5
        // to its position as adjusted by the scene controller, with isLimitRect turned off. The
        // islook branch runs even without an anchor and shows the slot one second later.
        if (objDic.TryGetValue(index, out o))
        {
            SceneController sceneController = GameMain.instance.SceneCtl;
            transform = o.transform;
            position = o.transform.position;
            sceneController.GetIgnoreYPos(ref position);
            sceneController.isLimitRect = false;

            if (isSendInfo)
            {
                GetDragonInfo(index);
            }
            
            sceneController.MoveTo(position, MovePosCallBack, 5f);
        }

        if (islook)
        {
            TimerManager.instance.Add(value2 =>
            {
                DatabaseManager.BuildingDatabase.IsShowDragon(index);
            }, 1f, 1, false);
        }
    }

    /// <summary>
    /// A missing or destroyed anchor leaves the previous selection in place.
    /// </summary>
    public void GetdragonByIndex(int pid)
    {
        GameObject o;
        if (objDic.TryGetValue(pid, out o))
        {
            if (o != null)
            {
                transform = o.transform;
                return;
            }
        }
    }

    public Transform GetdragontTransformByIndex(int pid)
    {
        GameObject o;
        if (objDic.TryGetValue(pid, out o))
        {
            if (o != null)
            {
                return o.transform;
            }
        }
        return null;
    }

    public Vector3 GetVector3ByIndex(int id)
    {
        GameObject o;
        if (objDic.TryGetValue(id, out o))
        {
            // Returns a copy of the anchor position; Vector3.one is the fallback, so (1,1,1) may
            // mean the slot has no anchor.
            return new Vector3(o.transform.position.x, o.transform.position.y, o.transform.position.z);
        }
        else
        {
            return Vector3.one;
        }
    }

    private void MovePosCallBack()
    {
    }

    //发送龙信息
    private void GetDragonInfo(int dragonIndex)
    {
        AllDragonInfo dragon = DatabaseManager.DragonCliffDatabase.GetDragonInfo(dragonIndex);
        // Only an occupied record (iID not 0) is sent, with the slot as a zero-based position:
        // slot 3 is sent as 2.
        if (dragon.iID != 0)
        {
            Message.instance.Send(6076, dragon, dragonIndex - 1);
        }
    }

    public void ShowDragonModel(bool isAccept)
    {
        // Uses the first free slot, or 0 when none is left; focusing first also selects the anchor
        // that SetDragon parents the model to.
        int index = GetNullDragon();

        GetdragonById(index, true);
        DatabaseManager.BuildingDatabase.IsShowDragon(index);
        DragonCliffDatabase dragon = DatabaseManager.DragonCliffDatabase;
        SetDragon(dragon.iDragonID, index, isAccept);
    }

    public void ShowAllDragonInScene(List<AllDragonInfo> infos)
    {
        int length = infos.Count;
        for (int i = 0; i < length; i++)
        {
            // Each occupied record selects its own anchor before spawning; without that step the
            // model would go under whichever anchor was selected last.
            if (infos[i].iID != 0)
            {
                GetdragonByIndex(infos[i].iIndex);
                SetDragon(infos[i].iID, infos[i].iIndex, false);
            }
        }
    }

    // 设置龙
    private void SetDragon(int id, int index, bool isAccept = false)
    {
        // Nothing is spawned unless the game state machine is in Enter.
        if (GameMain.instance.fsm.State != GameState.Enter)
        {
            return;
        }

        string path = null;
        DragonCliffDatabase data = DatabaseManager.DragonCliffDatabase;
        DragonConfig dragon = data.GetConfig(id);
        if (dragon != null)
        {
            ArtsConfig ac = ConfigManager.Instance.GetConfig<ArtsConfig>(dragon.mod);
            if (ac != null)
            {
                path = "Prefabs/Effect/" + ac.pathWithName;
            }
            // A slot that already holds a model, including one still leaving, is left alone, so
            // repeated calls never duplicate a dragon.
            if (FindDragonByIndex(index) != null)
            {
                return;
            }

            GameObject dragonModel = Instantiate(Resources.Load(path)) as GameObject;
            // After the reset against the selected anchor, local position is zeroed, world yaw set
            // to 139 degrees and scale reset.
            TransformUtil.Reset(dragonModel.transform, transform);
            dragonModel.transform.localPosition = new Vector3(0, 0, 0);
            dragonModel.transform.eulerAngles = new Vector3(0, 139, 0);
            dragonModel.transform.localScale = Vector3.one;
            AddDragon(index, dragonModel);

            // An accepted dragon stays hidden for one second, then lands and its record is sent
            // with message 6076; infos is read at index - 1, so index must be 1 or more here.
            if (isAccept && dragonModel != null)
            {
                dragonModel.SetActive(false);
                TimerManager.instance.Add(value2 =>
                {
                    DatabaseManager.BuildingDatabase.IsShowDragon(index);
                    dragonModel.SetActive(true);
                    Animator anin = dragonModel.GetComponent<Animator>();
                    anin.SetTrigger("AcceptDown");
                    Animation ator1 = dragonModel.GetComponent<Animation>();
                    ator1.Play("J2down");

                    List<AllDragonInfo> infos = DatabaseManager.DragonCliffDatabase.GetdragonInfos();
                    if (infos[index - 1].iID != 0)
                    {
                        Message.instance.Send(6076, infos[index - 1], index - 1);
                    }
                }, 1, 1, false);
            }

            SetDragonEft(index);
            SetDragonAnin(dragonModel, index);
        }
    }

    // 龙动画
    private void SetDragonAnin(GameObject dragonModel, int index)
    {
        // Every 20 seconds without end picks 1, 2 or 3, as the int form of Random.Range excludes
        // 4. Cases 1 and 2 fire a stand trigger; case 3 flies: longFly on at 2.26 s, off with Down
        // on at 14.5 s, Down off and the clip stopped at 17.5 s, before the next tick. The null
        // checks use Unity's destroyed-object equality, so after destruction the timers keep
        // firing but do nothing.
        Animator anin = dragonModel.GetComponent<Animator>();
        TimerManager.instance.Add(value =>
        {
            if (dragonModel != null)
            {
                int cur_Id = UnityEngine.Random.Range(1, 4);

                switch (cur_Id)
                {
                    case 1: anin.SetTrigger(DragonFlyManager.Stand1); break;
                    case 2: anin.SetTrigger(DragonFlyManager.Stand2); break;
                    case 3:
                        anin.SetTrigger(DragonFlyManager.Up);
                        Animation ator = dragonModel.GetComponent<Animation>();
                        ator.Play("J2");
                        TimerManager.instance.Add(value2 =>
                        {
                            if (dragonModel == null) { return; }
                            anin.SetBool("longFly", true);
                        }, 2.26f, 1, false);
                        TimerManager.instance.Add(value2 =>
                        {
                            if (dragonModel == null) { return; }
                            anin.SetBool("longFly", false);
                            anin.SetBool(DragonFlyManager.Down, true);
                        }, 14.5f, 1, false);
                        TimerManager.instance.Add(value2 =>
                        {
                            if (dragonModel == null) { return; }
                            anin.SetBool(DragonFlyManager.Down, false);
                            ator.Stop();
                        }, 17.5f, 1, false);
                        break;
                }
            }
        }, 20f, int.MaxValue, false);
    }

    /// <summary>
    /// 设置龙
    /// </summary>
    /// <param name="id"></param>
    /// <param name="index"></param>
    public void SetDragon(int id, int index)
    {
        // A two-argument call binds here rather than to the private overload, since C# prefers the
        // candidate needing no default argument. It selects the anchor itself, skips the
        // game-state check, uses a fixed offset and plays the Longyaloop loop instead of the idle
        // timer and altar effect.
        GetdragonByIndex(index);

        string path = null;
        DragonCliffDatabase data = DatabaseManager.DragonCliffDatabase;
        DragonConfig dragon = data.GetConfig(id);
        if (dragon != null)
        {
            ArtsConfig ac = ConfigManager.Instance.GetConfig<ArtsConfig>(dragon.mod);
            if (ac != null)
            {
                path = "Prefabs/Effect/" + ac.pathWithName;
            }
            if (FindDragonByIndex(index) != null)
            {
                return;
            }

            GameObject dragonModel = Instantiate(Resources.Load(path)) as GameObject;
            TransformUtil.Reset(dragonModel.transform, transform);
            dragonModel.transform.localPosition = new Vector3(-1.32f, 7.96f, 0.92f);
            dragonModel.transform.eulerAngles = new Vector3(0, 139, 0);
            dragonModel.transform.localScale = Vector3.one;
            dragonModel.SetActive(true);
            AddDragon(index, dragonModel);

            if (dragonModel == null) { return; }
            Animation ator = dragonModel.GetComponent<Animation>();
            ator.Play("Longyaloop");
            Animator anin = dragonModel.GetComponent<Animator>();
            anin.SetTrigger("longyaLoop");
        }
    }

    //---龙

    //找一个没有龙的空位置
    private int GetNullDragon()
    {
        DragonCliffDatabase data = DatabaseManager.DragonCliffDatabase;
        // NullDragon lists free slots; 0 signals that none is left.
        if (data.NullDragon.Count > 0)
        {
            return data.NullDragon[0];
        }
        Debuger.Log("没有龙位了");
        return 0;
    }

    private void SetDragonEft(int index)
    {
        // The effect goes under the slot anchor from objDic, not the dragon model, raised 0.13 and
        // turned -135 degrees locally; a newer effect replaces the stored one.
        Transform t = GetdragontTransformByIndex(index);
        var ent = ParticleManager.instance.Add("Prefabs/Effect", "Effects_long_jitan_01", 0, t, false, false);
        ent.transform.localScale = Vector3.one;
        ent.transform.localPosition = new Vector3(0, 0.13f, 0);
        ent.transform.localEulerAngles = new Vector3(0, -135, 0);

        if (EftDic.ContainsKey(index))
        {
            EftDic[index] = ent;
        }
        else
        {
            EftDic.Add(index, ent);
        }
    }

    private void RemoveDragonEft(int index)
    {
        ParticleEntity ent;
        EftDic.TryGetValue(index, out ent);
        if (ent != null)
        {
            ParticleManager.instance.Remove(ent);
            ent = null;
        }
    }

    public void SetHatchEft()
    {
        // Earlier hatch effects are destroyed first; destroyed objects compare equal to null, so
        // both effects are rebuilt under anchor 0 on each call.
        RemoveHatchEft();
        GetdragonByIndex(0);

        if (eft3 == null)
        {
            eft3 = Instantiate(Resources.Load("Prefabs/Effect/Effects_longdao_fudan_01")) as GameObject;
            eft3.transform.parent = transform;
            eft3.transform.localPosition = new Vector3(0, 4.66f, 0);
            eft3.transform.localScale = Vector3.one;
            eftList.Add(eft3);
        }
        if (eft2 == null)
        {
            eft2 = Instantiate(Resources.Load("Prefabs/Effect/xinlongdao_xiaodao")) as GameObject;
            eft2.transform.parent = transform;
            eft2.transform.localPosition = new Vector3(0.67f, -3.88f, -2.7f);
            eft2.transform.localScale = Vector3.one;
            eftList.Add(eft2);
        }
    }

    public void DragonEft()
    {
        // Runs only while eft1 is missing or destroyed.
        if (eft1 == null)
        {
            RemoveHatchEft();
            GetdragonByIndex(0);
            eft1 = Instantiate(Resources.Load("Prefabs/Effect/Effects_longdao_New")) as GameObject;
            eft1.transform.parent = transform;
            eft1.transform.localPosition = new Vector3(-1.48f, -0.96f, 0.82f);
            eft1.transform.localScale = Vector3.one;
            eftList.Add(eft1);
        }
    }

    private void RemoveHatchEft()
    {
        // Entries are never taken out of eftList; destroyed ones compare equal to null and are
        // skipped.
        for (int i = 0; i < eftList.Count; i++)
        {
            if (eftList[i] != null)
            {
                DestroyImmediate(eftList[i]);
            }
        }
    }

    public void SetDragoninfo(int iUseTime)
    {
        // A use time ahead of system time means hatching: with iUseTime 1000 and SysTime 900 the
        // hatch effects show; at 1000 or later the finished effect shows.
        if (iUseTime > DatabaseManager.SysTime)
        {
            SetHatchEft();
        }
        else
        {
            DragonEft();
        }
    }
}
