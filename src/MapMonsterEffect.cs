/// <summary>
/// Attaches type-specific particle effects to named "Eft" bones of a monster model and releases
/// them again. The constructor looks up every attachment point once, and a path that does not exist
/// on this model gives null. SetData records the type and spawns particles only while none are
/// active, so repeated calls do not stack effects. Clear removes every spawned particle and lets
/// SetData spawn again.
/// </summary>
public class MapMonsterEffect
{
    private UnityEngine.Transform mTransform;
    eMonsterType type;

    /// <summary>
    /// Paths under both "Bip001" and "Bip01" are searched on whatever rig the model has; only those
    /// present are non-null.
    /// </summary>
    UnityEngine.Transform duyanguai;
    UnityEngine.Transform yezhu_L;
    UnityEngine.Transform yezhu_R;
    UnityEngine.Transform hu_L;
    UnityEngine.Transform hu_R;
    UnityEngine.Transform long1;
    UnityEngine.Transform long2;
    UnityEngine.Transform sheshou;

    //存储当前特效
    System.Collections.Generic.List<ParticleEntity> particleList;
    /// <summary>
    /// particleList keeps every particle SetParticle spawns so Clear can release them; isEffect
    /// marks that a set is active.
    /// </summary>
    bool isEffect = false;
    public MapMonsterEffect(UnityEngine.Transform transform)
    {
        mTransform = transform;
        particleList = new System.Collections.Generic.List<ParticleEntity>();

        duyanguai = mTransform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Eft");
        yezhu_L = mTransform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Eft");
        yezhu_R = mTransform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Eft");
        hu_L = mTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Eft");
        hu_R = mTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Eft");
        long1 = mTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Neck1/Bip01 Neck2/Bip01 Head/Eft");
        long2 = mTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Eft");
        sheshou = mTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Eft");
    }

    public void SetData(eMonsterType type)
    {
        this.type = type;
        // After the first call, a later type change only updates type. The new effects appear
        // after Clear and another SetData.
        if(!isEffect)
        {
            SetParticle();
        }
    }

    public void SetParticle()
    {
        // Set before spawning, so calling SetParticle directly also stops SetData from spawning a
        // second set.
        isEffect = true;
        //特效
        if (type == eMonsterType.Warrior)
        {
            // Warrior and FaerieDragon get one particle, while Magician, Knight and SiegeBeast get
            // two each. Any other type gets none, but isEffect is still set.
            ParticleEntity particle = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Monster_duyanguai", 0, duyanguai, false, false);
            TransformUtil.Reset(particle.transform);
            particleList.Add(particle);
        }
        else if (type == eMonsterType.Magician)
        {
                // The same prefab is placed on the left and the right attachment points.
                ParticleEntity particleL = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Monster_yezhu", 0, yezhu_L, false, false);
                TransformUtil.Reset(particleL.transform);

                ParticleEntity particleR = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Monster_yezhu", 0, yezhu_R, false, false);
                TransformUtil.Reset(particleR.transform);

                particleList.Add(particleL);
                particleList.Add(particleR);
        }
        else if (type == eMonsterType.Knight)
        {
            ParticleEntity particleL = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Monster_hu", 0, hu_L, false, false);
            TransformUtil.Reset(particleL.transform);

            ParticleEntity particleR = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Monster_hu", 0, hu_R, false, false);
            TransformUtil.Reset(particleR.transform);

            particleList.Add(particleL);
            particleList.Add(particleR);
        }
        else if (type == eMonsterType.SiegeBeast)
        {
            // Two different prefabs are used, one at the head point and one at the spine point.
            ParticleEntity particleH = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Monster_long1", 0, long1, false, false);
            TransformUtil.Reset(particleH.transform);

            ParticleEntity ParticleZ = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Monster_long2", 0, long2, false, false);
            TransformUtil.Reset(ParticleZ.transform);

            particleList.Add(particleH);
            particleList.Add(ParticleZ);
        }
        else if (type == eMonsterType.FaerieDragon)
        {
            ParticleEntity particleX = ParticleManager.instance.Add("Prefabs/Effect", "Eft_Monster_sheshou", 0, sheshou, false, false);
            TransformUtil.Reset(particleX.transform);
            particleList.Add(particleX);
        }
    }

    public void Clear()
    {
        isEffect = false;
        // Removal goes through ParticleManager, and the list is emptied afterwards so no entity is
        // removed twice.
        int count = particleList.Count;
        for (int i = 0; i < count; i++)
        {
            ParticleManager.instance.Remove(particleList[i]);
        }
        particleList.Clear();
    }
}
