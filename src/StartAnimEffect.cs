/*
 * Drives the particle effects of an opening sequence on a map scene and a home scene. Init looks
 * up the anchors: the map's Eft node, chuan, chuanBlastPos, the castle grid, and one feature grid
 * per id in fireBuildings, in list order. SetParticle swaps the standing effects for a step id.
 * Message 9070 launches a StartAnimFireTrack from a given position toward a target index. Update
 * advances the live tracks and drops finished ones, and each arrival spawns an explosion followed
 * by a lasting fire. Lasting effects are collected in particles so that Clear can remove them
 * together.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartAnimEffect : IMessage
{
    Transform mapEftTf;
    Transform chuanTf;
    Transform chuanBlastTf;
    Transform castleTf;
    List<Transform> buildingsTf;
    
    /// <summary>
    /// Order matters here: GetBuildTf and SetBuildFire address buildingsTf by position, so their
    /// indices 0 to 3 are the first four ids in this list.
    /// </summary>
    List<int> fireBuildings = new List<int>()
    {
        9215, 9205,9201,9209,9211,9203,9204,9206,9207
    };
    List<ParticleEntity> particles = new List<ParticleEntity>();
    Dictionary<int, StartAnimFireTrack> fireTrackDict = new Dictionary<int, StartAnimFireTrack>();
    public StartAnimEffect()
    {
        Message.instance.Add(9070, this);
    }
    public void Init(Transform mapTf, Transform homeTf)
    {
        mapEftTf = mapTf.transform.Find("Eft");
        chuanTf = homeTf.transform.Find("SceneLand/chuan");
        chuanBlastTf = homeTf.transform.Find("chuanBlastPos");
        castleTf = homeTf.transform.Find("ScenePos/BuiltInPos/GridPosBuiltIn9101");
        buildingsTf = new List<Transform>();
        for (int i = 0; i < fireBuildings.Count; i++)
        {
            int bid = fireBuildings[i];
            Transform tf = homeTf.transform.Find("ScenePos/FeaPos/GridPosFea" + bid);
            buildingsTf.Add(tf);
        }
    }
    /// <summary>
    /// The keys are copied before the loop because finished tracks are removed from the dictionary
    /// inside it.
    /// </summary>
    List<int> keys;
    public void Update()
    {
        if (fireTrackDict.Count > 0)
        {
            keys = new List<int>(fireTrackDict.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                int index = keys[i];
                StartAnimFireTrack track = fireTrackDict[index];
                // A track's id drops to 0 only in its Dispose, which FireTrackCallback calls on
                // arrival. The entry is therefore removed on the Update after that.
                if (track.id > 0)
                    track.Update();
                else
                    fireTrackDict.Remove(index);
            }
        }
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9070)
            SetFireTrack((int)data[0], (Vector3)data[1]);
    }
    public void SetParticle(int currentId)
    {
        // Every call first removes all standing effects. Ids other than 1, 3 and 6 therefore just
        // clear.
        Clear();
        ParticleEntity entity;
        if (currentId == 1)
        {
            entity = ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_MiniMap", -1, mapEftTf, true);
            particles.Add(entity);
        }
        else if (currentId == 3)
        {
            entity = ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_chuan_tuowei", -1, chuanTf, true);
            particles.Add(entity);
        }
        else if (currentId == 6)
        {
            if (particles.Count > 0)
                return;
            for (int i = 0; i < buildingsTf.Count; i++)
            {
                Transform tf = buildingsTf[i];
                entity = ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_build_fire", -1, tf, true);
                particles.Add(entity);
            }
            entity = ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_castle_fire", -1, castleTf, true);
            particles.Add(entity);
        }
    }
    void SetFireTrack(int index, Vector3 dragonHeadPos)
    {
        // Index 1 skips the track and lights the castle fire at once. Indices 2 to 5 fly a track
        // first, at speed 12 for 3 and 4 and 10 otherwise. For example, a 30-unit path at speed 10
        // lasts 3 seconds.
        if (index == 1)
        {
            SetBuildFire(index);
        }
        else
        {
            StartAnimFireTrack track = new StartAnimFireTrack(index);
            Vector3 endPos = GetBuildTf(index);
            int speed = GetSpeed(index);
            track.Start(dragonHeadPos, endPos, speed, FireTrackCallback);
            fireTrackDict[index] = track;
        }
    }
    Vector3 GetBuildTf(int index)
    {
        if (index == 1)
            return castleTf.position + new Vector3(0,1,5);
        if (index == 2)
            return buildingsTf[0].position;
        if (index == 3)
            return buildingsTf[1].position;
        if (index == 4)
            return buildingsTf[2].position;
        if (index == 5)
            return chuanBlastTf.position;
        // Any other index targets the fixed point (1, 1, 1).
        return Vector3.one;
    }
    int GetSpeed(int index)
    {
        if (index == 3 || index == 4)
            return 12;
        return 10;
    }
    /// <summary>
    /// Runs when a track's time is up. It disposes the track, which zeroes its id so Update removes
    /// it, and then lights the matching fire.
    /// </summary>
    void FireTrackCallback(int index)
    {
        StartAnimFireTrack track;
        if (fireTrackDict.TryGetValue(index, out track))
            track.Dispose();
        SetBuildFire(index);
    }
    void SetBuildFire(int index)
    {
        ParticleEntity entity = null;
        if (index == 1)
        {
            entity = ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_castle_fire", -1, castleTf, true);
            particles.Add(entity);
        }
        else if (index == 2)
        {
            // The explosion is not stored in particles, so Clear does not remove it. The lasting
            // fire is added by a timer set to 0.2 seconds.
            ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_jianzhu_baozha", 0, buildingsTf[0], true); 
            TimerManager.instance.Add((value) =>
            {
                // The timer may fire after Dispose has set particles to null; this check then
                // skips adding the fire.
                if (particles == null)
                    return;
                entity = ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_build_fire", -1, buildingsTf[0], true);
                particles.Add(entity);
            }, 0.2f, 1);
        }
        else if (index == 3)
        {
            ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_jianzhu_baozha", 0, buildingsTf[1], true);
            TimerManager.instance.Add((value) =>
            {
                if (particles == null)
                    return;
                entity = ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_build_fire", -1, buildingsTf[1], true);
                particles.Add(entity);
            }, 0.2f, 1);
        }
        else if (index == 4)
        {
            // Index 4 hits two buildings, the third and fourth entries of buildingsTf.
            ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_jianzhu_baozha", 0, buildingsTf[2], true);
            ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_jianzhu_baozha", 0, buildingsTf[3], true);
            TimerManager.instance.Add((value) => {
                if (particles == null)
                    return;
                entity = ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_build_fire", -1, buildingsTf[2], true);
                particles.Add(entity);
                entity = ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_build_fire", -1, buildingsTf[3], true);
                particles.Add(entity);
            }, 0.2f, 1);
        }
        else if (index == 5)
        {
            ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_chuan_baozha", 0, chuanBlastTf, true);
            TimerManager.instance.Add((value) =>
            {
                if (particles == null)
                    return;
                entity = ParticleManager.instance.Add("Prefabs/Effect", "Eft_piantou_chuan_fire", -1, chuanTf, true);
                particles.Add(entity);
            }, 0.2f, 1);
        }
    }
    public void Clear()
    {
        for (int i = 0; i < particles.Count; i++)
        {
            ParticleEntity entity = particles[i];
            ParticleManager.instance.Remove(entity);
        }
        particles.Clear();
    }
    void ClearFire()
    {
        foreach (StartAnimFireTrack track in fireTrackDict.Values)
        {
            track.Dispose();
        }
        fireTrackDict.Clear();
        fireTrackDict = null;
    }
    /// <summary>
    /// Clear must run before particles is nulled. After that, pending timers see null and add
    /// nothing. ClearFire disposes every live track and nulls the dictionary, so Update must not be
    /// called again.
    /// </summary>
    public void Dispose()
    {
        Clear();
        particles = null;
        mapEftTf = null;
        chuanTf = null;
        castleTf = null;
        ClearFire();
        Message.instance.Remove(9070, this);
    }
}
