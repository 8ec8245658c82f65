/*
 * Keeps one siege weapon's map models in step with its MapData. Each Upadate call reads
 * mapSiegeWeaponData.state and swaps pooled models under mTransform to match. While packing or
 * unpacking, server time becomes a 0 to 100 progress figure that picks one of three staged models
 * plus a looping worker animation. In Attack and Idle the single attack model is shown; in Attack
 * its animation is re-triggered every attcakIntervalTime seconds, and AttackFrame launches a
 * stone. The constructor subscribes to message 5006, which RecvMsg uses to mark the weapon dead,
 * and Dispose unsubscribes; SetData must run before Upadate or RecvMsg.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapSiegeWeaponClient : IMessage
{
    /// <summary>
    /// Fine-grained stage cached in currDetailState, so Upadate rebuilds models only when the stage
    /// changes; the three Package and UnPackage values stand for the three thirds of the packing or
    /// unpacking progress.
    /// </summary>
    public enum eSiegeWeaponDetailStateType : byte
    {
        None,
        /// <summary>
        /// 打包1
        /// </summary>
        Package1,
        /// <summary>
        /// 打包2
        /// </summary>
        Package2,
        /// <summary>
        /// 打包3
        /// </summary>
        Package3,
        /// <summary>
        /// 解包1
        /// </summary>
        UnPackage1,
        /// <summary>
        /// 解包2
        /// </summary>
        UnPackage2,
        /// <summary>
        /// 解包3
        /// </summary>
        UnPackage3,
        /// <summary>
        /// 攻打
        /// </summary>
        Attack,
        /// <summary>
        ///闲置
        /// </summary>
        Idle
    };

    /// <summary>
    /// Parent of every pooled model and worker animation this class spawns; Dispose sets it to
    /// null, after which AttackFrame returns early.
    /// </summary>
    private Transform mTransform;
    private GameObject gameObject;
    /// <summary>
    /// Handed to each worker animation as its CameraTransform.
    /// </summary>
    private Transform cameraTf;
    /// <summary>
    /// World position of this weapon's tile; every facing direction is computed as worldPos minus
    /// toPos, and the stone's arc control point is built from it.
    /// </summary>
    private Vector3 worldPos;
    private MapData mapData;

    //投石 间隔
    private float attcakIntervalTime = 10;
    /// <summary>
    /// Seconds accumulated by Upadate since the last attack trigger; it is preset to
    /// attcakIntervalTime when a new target arrives and held at 0 outside the Attack detail state.
    /// </summary>
    public float escapeTime;

    /// <summary>
    /// World position of the current target, filled from attackPos through HexUtils.GridToWorld
    /// with y kept at 0; the stone's landing point is derived from it.
    /// </summary>
    private Vector3 toPos;
    /// <summary>
    /// Last target seen in the Attack state; compared each frame with the map data (by x and y
    /// only, per SMapPos's operators) to detect a retarget.
    /// </summary>
    public SMapPos attackPos;
    /// <summary>
    /// Staged models for packing and unpacking, each from its own pool path; each Package or
    /// UnPackage step keeps one of them and clears the other two.
    /// </summary>
    private GameObject siegeObj1;
    private GameObject siegeObj2;
    private GameObject siegeObj3;

    /// <summary>
    /// Model used in Attack and Idle; animator is read from it and cleared together with it.
    /// </summary>
    private GameObject siegeObj;
    private Animator animator;
    /// <summary>
    /// MapSiegeMono of whichever model was created last; RecvMsg acts on this one.
    /// </summary>
    private MapSiegeMono siegeComponent;

    /// <summary>
    /// Once true, every Clear method drops its reference without returning the object to the pool.
    /// </summary>
    private bool isDie = false;    //是否被击杀

    /// <summary>
    /// Applied to every siege model when it is taken from the pool.
    /// </summary>
    private Vector3 siegeScale = new Vector3(2.7f, 2.7f, 2.7f);  //缩放比率

    /// <summary>
    /// Stage last applied by Upadate; each branch runs only when the computed stage differs from
    /// it, so models are swapped once per stage rather than every frame.
    /// </summary>
    private eSiegeWeaponDetailStateType currDetailState;

    /// <summary>
    /// Worker animation shown while packing or unpacking; it is removed from AnimationManager on
    /// entering Attack or Idle and in Dispose.
    /// </summary>
    private SimpleAnimation currFarmer;

    /// <summary>
    /// Starting in None lets the first Upadate with data apply whichever stage matches; the 5006
    /// subscription lasts until Dispose removes it.
    /// </summary>
    public MapSiegeWeaponClient(Transform mTransform)
    {
        this.mTransform = mTransform;
        this.currDetailState = eSiegeWeaponDetailStateType.None;
        this.escapeTime = 0;
        Message.instance.Add(5006, this);
    }

    /// <summary>
    /// Both Upadate and RecvMsg dereference mapData, so this must be called first.
    /// </summary>
    public void SetData(Vector3 worldPos, MapData mapData, Transform cameraTf)
    {
        this.worldPos = worldPos;
        this.mapData = mapData;
        this.cameraTf = cameraTf;
    }

    /// <summary>
    /// Payloads whose first item is not a Dragon.BroadBattle are ignored. For 5006, if the battle's
    /// end grid equals this weapon's tile, the weapon is marked dead, its current MapSiegeMono is
    /// unparented from mTransform and SetDie is called on it.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        Dragon.BroadBattle message = data[0] as Dragon.BroadBattle;

        if (message == null)
        {
            return;
        }

        if (cmd == 5006)
        {
            if (message.end.x == mapData.posX && message.end.y == mapData.posY)
            {
                this.isDie = true;
                this.siegeComponent.transform.parent = null;
                this.siegeComponent.SetDie();
            }
        }
    }

    /// <summary>
    /// Advances the timer by Time.deltaTime, handles a retarget, then runs at most one of the
    /// Package, UnPackage, Attack or Idle branches chosen from the server state. It does nothing
    /// until mapSiegeWeaponData is set.
    /// </summary>
    public void Upadate()
    {
        if (this.mapData.mapSiegeWeaponData == null)
        {
            return;
        }

        this.escapeTime += Time.deltaTime;

        //设置投石机攻击方向
        if (this.mapData.mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_Attack && this.attackPos != this.mapData.mapSiegeWeaponData.attackPos)
        {
            // A new target while attacking: the model is turned and triggered at once, and
            // presetting escapeTime to the interval makes the timer check below call AttackTimeCB
            // on this same frame if the detail state is already Attack.
            this.attackPos = this.mapData.mapSiegeWeaponData.attackPos;
            this.escapeTime = this.attcakIntervalTime;
            this.CreateSiegeObj();
            // GridToWorld writes only x and z, so y is set here.
            this.toPos.y = 0;
            HexUtils.GridToWorld(this.mapData.mapSiegeWeaponData.attackPos.x, this.mapData.mapSiegeWeaponData.attackPos.y, out this.toPos.x, out this.toPos.z);
            // LookRotation of worldPos minus toPos points the model's forward axis along the line
            // from the target to this weapon.
            var rotation = Quaternion.LookRotation(this.worldPos - this.toPos, Vector3.up);
            this.siegeObj.transform.rotation = rotation;
            this.animator.SetTrigger("TriggerAttack");
        }

        // Repeated throws happen only in the Attack detail state: every attcakIntervalTime seconds
        // (10 by default) AttackTimeCB re-triggers the animation, and in any other state the timer
        // is pinned at 0.
        if (this.currDetailState == eSiegeWeaponDetailStateType.Attack)
        {
            if (this.escapeTime >= this.attcakIntervalTime)
            {
                this.AttackTimeCB();
                this.escapeTime = 0;
            }
        }
        else
        {
            this.escapeTime = 0;
        }

        if (this.mapData.mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_Package)
        {
            //计算打包时间
            int beginPackageTime = this.mapData.mapSiegeWeaponData.packageEndTime - this.mapData.mapSiegeWeaponData.packageTime;
            // Progress is the percentage of packageTime elapsed since the start, and the start is
            // taken as the end time minus the duration. Example: packageTime 30, packageEndTime
            // 1000 and SysTime 985 give a start of 970 and (985-970)/30*100 = 50, which selects
            // Package2.
            float currPackageTime = (float)(DatabaseManager.SysTime - beginPackageTime) / (float)this.mapData.mapSiegeWeaponData.packageTime * 100;
            // Clamping keeps early or late server times inside the three stage bands.
            if (currPackageTime < 0) currPackageTime = 0;
            if (currPackageTime > 100) currPackageTime = 100;

            // Local offset of the worker animation under mTransform.
            Vector3 nerv = new Vector3(0, 0.5f, -0.5f);

            // Bands split at 33.33 and 66.66. The third test is a separate if rather than an
            // else-if, but the bands do not overlap, so at most one block runs per frame. Each
            // block restarts the worker animation, removes the attack model and keeps only its own
            // staged model.
            if (currPackageTime >= 0 && currPackageTime < 33.33 && this.currDetailState != eSiegeWeaponDetailStateType.Package1)
            {
                this.SetFarmer("Farmen", ActionType.Act03, 2, false,nerv);
                this.ClearSiegeObj();
                this.CreateSiegeObj1();

                this.ClearSiegeObj2();
                this.ClearSiegeObj3();

                this.currDetailState = eSiegeWeaponDetailStateType.Package1;
            }
            else if (currPackageTime >= 33.33 && currPackageTime < 66.66 && this.currDetailState != eSiegeWeaponDetailStateType.Package2)
            {
                this.SetFarmer("Farmen", ActionType.Act03, 2, false, nerv);
                this.ClearSiegeObj();
                this.CreateSiegeObj2();

                this.ClearSiegeObj1();
                this.ClearSiegeObj3();

                this.currDetailState = eSiegeWeaponDetailStateType.Package2;
            }
            if (currPackageTime >= 66.66 && currPackageTime <= 100 && this.currDetailState != eSiegeWeaponDetailStateType.Package3)
            {
                this.SetFarmer("Farmen", ActionType.Act03, 2, false, nerv);
                this.ClearSiegeObj();
                this.CreateSiegeObj3();

                this.ClearSiegeObj1();
                this.ClearSiegeObj2();

                this.currDetailState = eSiegeWeaponDetailStateType.Package3;
            }
        }
        else if (this.mapData.mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_UnPackage)
        {
            int beginUnPackageTime = this.mapData.mapSiegeWeaponData.unPackageEndTime - this.mapData.mapSiegeWeaponData.unPackageTime;
            // Same progress formula as packing, but the staged models run in reverse order:
            // UnPackage1 shows siegeObj3 and UnPackage3 shows siegeObj1.
            float currUnPackageTime = (float)(DatabaseManager.SysTime - beginUnPackageTime) / (float)this.mapData.mapSiegeWeaponData.unPackageTime * 100;
            if (currUnPackageTime < 0) currUnPackageTime = 0;
            if (currUnPackageTime > 100) currUnPackageTime = 100;

            Vector3 nerv = new Vector3(0, 0.5f, -0.5f);

            if (currUnPackageTime >= 0 && currUnPackageTime < 33.33 && this.currDetailState != eSiegeWeaponDetailStateType.UnPackage1)
            {
                this.SetFarmer("Farmen", ActionType.Act03, 2, false, nerv);
                this.ClearSiegeObj();
                this.CreateSiegeObj3();

                this.ClearSiegeObj1();
                this.ClearSiegeObj2();

                this.currDetailState = eSiegeWeaponDetailStateType.UnPackage1;
            }
            else if (currUnPackageTime >= 33.33 && currUnPackageTime < 66.66 && this.currDetailState != eSiegeWeaponDetailStateType.UnPackage2)
            {
                this.SetFarmer("Farmen", ActionType.Act03, 2, false, nerv);
                this.ClearSiegeObj();
                this.CreateSiegeObj2();

                this.ClearSiegeObj1();
                this.ClearSiegeObj3();

                this.currDetailState = eSiegeWeaponDetailStateType.UnPackage2;
            }
            if (currUnPackageTime >= 66.66 && currUnPackageTime <= 100 && this.currDetailState != eSiegeWeaponDetailStateType.UnPackage3)
            {
                this.SetFarmer("Farmen", ActionType.Act03, 2, false, nerv);
                this.ClearSiegeObj();
                this.CreateSiegeObj1();

                this.ClearSiegeObj2();
                this.ClearSiegeObj3();

                this.currDetailState = eSiegeWeaponDetailStateType.UnPackage3;
            }
        }
        else if (this.mapData.mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_Attack && this.currDetailState != eSiegeWeaponDetailStateType.Attack)
        {
            // Entering Attack tears down the worker animation and staged models, shows the attack
            // model turned along worldPos minus toPos, and triggers it once; later throws come
            // from the timer above.
            AnimationManager am = AnimationManager.instance;
            if (this.currFarmer != null)
            {
                am.Remove(this.currFarmer);
                this.currFarmer = null;
            }

            this.ClearSiegeObj1();
            this.ClearSiegeObj2();
            this.ClearSiegeObj3();

            this.CreateSiegeObj();

            this.toPos.y = 0;
            HexUtils.GridToWorld(this.mapData.mapSiegeWeaponData.attackPos.x, this.mapData.mapSiegeWeaponData.attackPos.y, out this.toPos.x, out this.toPos.z);
            var rotation = Quaternion.LookRotation(this.worldPos - this.toPos, Vector3.up);
            this.siegeObj.transform.rotation = rotation;
            this.animator.SetTrigger("TriggerAttack");

            this.currDetailState = eSiegeWeaponDetailStateType.Attack;
        }
        else if (this.mapData.mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_Idle && this.currDetailState != eSiegeWeaponDetailStateType.Idle)
        {
            // Entering Idle performs the same teardown as Attack but fires no animation trigger.
            AnimationManager am = AnimationManager.instance;
            if (this.currFarmer != null)
            {
                am.Remove(this.currFarmer);
                this.currFarmer = null;
            }

            this.ClearSiegeObj1();
            this.ClearSiegeObj2();
            this.ClearSiegeObj3();

            this.CreateSiegeObj();

            // A target of (0, 0) gets the same fixed -120 degree yaw as the staged models; any
            // other target reuses the toPos last written by an attack branch.
            if (this.mapData.mapSiegeWeaponData.attackPos.x == 0 && this.mapData.mapSiegeWeaponData.attackPos.y == 0)
            {
                Vector3 temp = new Vector3(0,-120, 0);
                this.siegeObj.transform.localEulerAngles = temp;
            }
            else
            {
                var rotation = Quaternion.LookRotation(this.worldPos - this.toPos, Vector3.up);
                this.siegeObj.transform.rotation = rotation;
            }
           

            this.currDetailState = eSiegeWeaponDetailStateType.Idle;
        }

        

    }

    /// <summary>
    /// 动作种类
    /// </summary>
    private void SetFarmer(string aniId, ActionType action, int direction, bool flipX, Vector3 offSize)
    {
        // Replaces any existing worker animation with a new one from AnimationManager. The new one
        // is parented under mTransform at half scale and offset offSize, given cameraTf as its
        // CameraTransform, and played with int.MaxValue as its last argument.
        AnimationManager mAnimationManager = AnimationManager.instance;
        if (currFarmer != null)
        {
            mAnimationManager.Remove(currFarmer);
        }

        SimpleAnimation animation = null;
        Transform mTransform;
        Vector3 pos = Vector3.zero;
        animation = mAnimationManager.Create(true);
        animation.Layer = LayerMask.NameToLayer("Default");
        animation.SpriteLayer = aniId;

        mTransform = animation.ATransform;

        animation.CameraTransform = this.cameraTf;
        mTransform.parent = this.mTransform;
        mTransform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        mTransform.localPosition = offSize;
        currFarmer = animation;
        animation.Play(aniId, action, direction, flipX, int.MaxValue);
        mAnimationManager.Add(animation);
    }

    /// <summary>
    /// Installed as the MapSiegeMono callBack by CreateSiegeObj. It gives a pooled stone's
    /// MapSiegeBullet three points: a start 2 units above the weapon, an end 0.5 above toPos, and a
    /// control point 5 above the midpoint of worldPos and toPos. Example: worldPos (0,0,0) and
    /// toPos (10,0,0) give a control point of (5,5,0).
    /// </summary>
    private void AttackFrame()
    {
        if (null == this.mTransform || null == this.siegeObj)
        {
            return;
        }

        //投出去一颗石头
        GameObject stone = PoolManager.Instance.GetAtPool("Prefabs/Siege/SiegeWeaponStone", this.mTransform);
        if (null != stone)
        {
            MapSiegeBullet mapSiegeBullet = stone.GetComponent<MapSiegeBullet>();
            if (null == mapSiegeBullet)
            {
                mapSiegeBullet = stone.AddComponent<MapSiegeBullet>();
            }
            stone.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            stone.transform.localRotation = UnityEngine.Random.rotation;
            Vector3 temp = new Vector3(0, 2,0);
            mapSiegeBullet.FromPos = this.mTransform.TransformPoint(temp);
            mapSiegeBullet.ToPos = this.toPos + new Vector3(0,0.5f,0);
            mapSiegeBullet.ControlPos = (this.worldPos + this.toPos) / 2 + new Vector3(0, 5, 0);
            mapSiegeBullet.escapeTime = 0;
        }

    }

    /// <summary>
    /// Timer tick for repeated throws: it makes sure only the attack model is present, turns it
    /// along worldPos minus toPos again and fires TriggerAttack.
    /// </summary>
    private void AttackTimeCB()
    {
        this.ClearSiegeObj1();
        this.ClearSiegeObj2();
        this.ClearSiegeObj3();
        this.CreateSiegeObj();

        var rotation = Quaternion.LookRotation(this.worldPos - this.toPos, Vector3.up);
        this.siegeObj.transform.rotation = rotation;
        this.animator.SetTrigger("TriggerAttack");
    }

    /// <summary>
    /// Resets the stage and timer and removes the worker animation. It then hands the models back
    /// to the pool, unless the weapon is dead, and unsubscribes from 5006. The Clear methods do not
    /// read mTransform, so nulling it first is harmless.
    /// </summary>
    public void Dispose()
    {
        this.currDetailState = eSiegeWeaponDetailStateType.None;
        this.escapeTime = 0;

        AnimationManager am = AnimationManager.instance;
        if (this.currFarmer != null)
        {
            am.Remove(this.currFarmer);
            this.currFarmer = null;
        }

        this.mTransform = null;
        this.cameraTf = null;

        this.ClearSiegeObj1();
        this.ClearSiegeObj2();
        this.ClearSiegeObj3();
        this.ClearSiegeObj();
        Message.instance.Remove(5006, this);
    }

    //攻击的投石车
    private void ClearSiegeObj()
    {
        // A dead weapon's model is dropped rather than pooled; animator is reset with it so that
        // CreateSiegeObj reads the next model's Animator.
        if (null != this.siegeObj)
        {
            if (!this.isDie)
            {
                PoolManager.Instance.AddToPool("Prefabs/Siege/MapSiege", this.siegeObj);
            }
            this.siegeObj = null;
            this.animator = null;
        }
    }

    private void CreateSiegeObj()
    {
        // An existing siegeObj is reused. siegeComponent and its callBack are refreshed on every
        // call, so the attack frame always reaches this instance.
        if (null == this.siegeObj)
        {
            this.siegeObj = PoolManager.Instance.GetAtPool("Prefabs/Siege/MapSiege", this.mTransform);
            this.siegeObj.transform.localScale = this.siegeScale;

            // animator is read only while null, which ClearSiegeObj ensures after dropping the
            // model.
            if (null == this.animator)
            {
                this.animator = this.siegeObj.GetComponent<Animator>();
            }
        }

        this.siegeComponent = this.siegeObj.GetComponent<MapSiegeMono>();
        if (null == this.siegeComponent)
        {
            this.siegeComponent = this.siegeObj.AddComponent<MapSiegeMono>();
        }
        this.siegeComponent.ojbName = "MapSiege";
        this.siegeComponent.callBack = this.AttackFrame;
    }

    //打包和解包的投石车
    private void ClearSiegeObj1()
    {
        // Same pooling rule as ClearSiegeObj, applied to the first staged model's pool path.
        if (null != this.siegeObj1)
        {
            if (!this.isDie)
            {
                PoolManager.Instance.AddToPool("Prefabs/Siege/MapSiege1", this.siegeObj1);
            }
            this.siegeObj1 = null;
        }
    }

    private void CreateSiegeObj1()
    {
        // Staged models get a fixed -120 degree yaw. siegeComponent is switched to this model, so
        // RecvMsg acts on whichever model was created last.
        if (null == this.siegeObj1)
        {
            this.siegeObj1 = PoolManager.Instance.GetAtPool("Prefabs/Siege/MapSiege1", this.mTransform);
            this.siegeObj1.transform.localScale = this.siegeScale;
            Vector3 temp = new Vector3(0, -120, 0);
            this.siegeObj1.transform.localEulerAngles = temp;
        }

        this.siegeComponent = this.siegeObj1.GetComponent<MapSiegeMono>();
        if (null == this.siegeComponent)
        {
            this.siegeComponent = this.siegeObj1.AddComponent<MapSiegeMono>();
        }
        this.siegeComponent.ojbName = "MapSiege1";
    }

    //打包和解包的投石车
    private void ClearSiegeObj2()
    {
        if (null != this.siegeObj2)
        {
            if (!this.isDie)
            {
                PoolManager.Instance.AddToPool("Prefabs/Siege/MapSiege2", this.siegeObj2);
            }
            this.siegeObj2 = null;
        }
    }

    private void CreateSiegeObj2()
    {
        if (null == this.siegeObj2)
        {
            // Same as CreateSiegeObj1, for the second staged model and its pool path.
            this.siegeObj2 = PoolManager.Instance.GetAtPool("Prefabs/Siege/MapSiege2", this.mTransform);
            this.siegeObj2.transform.localScale = this.siegeScale;
            Vector3 temp = new Vector3(0, -120, 0);
            this.siegeObj2.transform.localEulerAngles = temp;
        }

        this.siegeComponent = this.siegeObj2.GetComponent<MapSiegeMono>();
        if (null == this.siegeComponent)
        {
            this.siegeComponent = this.siegeObj2.AddComponent<MapSiegeMono>();
        }
        this.siegeComponent.ojbName = "MapSiege2";
    }

    //打包和解包的投石车
    private void ClearSiegeObj3()
    {
        if (null != this.siegeObj3)
        {
            if (!this.isDie)
            {
                PoolManager.Instance.AddToPool("Prefabs/Siege/MapSiege3", this.siegeObj3);
            }
            this.siegeObj3 = null;
        }
    }

    private void CreateSiegeObj3()
    {
        if (null == this.siegeObj3)
        {
            // Same as CreateSiegeObj1, for the third staged model and its pool path.
            this.siegeObj3 = PoolManager.Instance.GetAtPool("Prefabs/Siege/MapSiege3", this.mTransform);
            this.siegeObj3.transform.localScale = this.siegeScale;
            Vector3 temp = new Vector3(0, -120, 0);
            this.siegeObj3.transform.localEulerAngles = temp;
        }

        this.siegeComponent = this.siegeObj3.GetComponent<MapSiegeMono>();
        if (null == this.siegeComponent)
        {
            this.siegeComponent = this.siegeObj3.AddComponent<MapSiegeMono>();
        }
        this.siegeComponent.ojbName = "MapSiege3";
    }
}
