/*
 * Shows and hides clickable scene markers (BuildIdlePaoItem) over one building, keyed by
 * eIdlePaoType so each kind exists at most once. Each Check method is meant to be called every
 * frame. On every 15th frame it re-evaluates its condition from the shared databases and creates
 * or destroys its item; on every frame it repositions an item that exists. Items are taken from
 * the "View" pool under the scene UI layer and are released through DestoryItem or Dispose.
 * buildingData must be assigned before any Check call, and because Dispose nulls the dictionary,
 * no Check may follow it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildIdlePaoLogic
{
    private Transform mTransform;
    /// <summary>
    /// Set by the owner after construction; every Check method reads State, ID or buildingID from
    /// it without a null test.
    /// </summary>
    public BuildingData buildingData;
    private BuildingDatabase database;
    /// <summary>
    /// Holds at most one live item per marker type; the Check methods test for the key to avoid
    /// creating duplicates.
    /// </summary>
    private Dictionary<eIdlePaoType, BuildIdlePaoItem> IdlePaoDict;

    public BuildIdlePaoLogic(Transform tran)
    {
        this.mTransform = tran;
        IdlePaoDict = new Dictionary<eIdlePaoType, BuildIdlePaoItem>();
        database = DatabaseManager.BuildingDatabase;
    }

    /// <summary>
    /// 场景里训练
    /// </summary>
    public void CheckTraining()
    {
        // Re-evaluation runs only on frames divisible by 15 (0, 15, 30, ...); on the other 14
        // frames the method only repositions.
        if (Time.frameCount % 15 == 0)
        {
            // The marker needs a Normal building, a buildingID that is not in trainingPaoList, and
            // no running guide; if any of these fails, the marker is removed.
            if (buildingData.State == eBuildingState.Normal && !database.trainingPaoList.Contains(buildingData.buildingID) && !GuideManager.instance.IsGuide)
            {
                if (!IdlePaoDict.ContainsKey(eIdlePaoType.Training))
                {
                    IdlePaoDict.Add(eIdlePaoType.Training, CreateItem());
                    IdlePaoDict[eIdlePaoType.Training].SetData(mTransform, buildingData.ID, buildingData.buildingID, LanguageManager.Instance.GetLanguage("TrainingIdlePaoInfo"), eIdlePaoType.Training, OnClickPao);
                }
                // This runs after the creation step, so while the army database reports training
                // for this building, the item is created and removed again in the same pass.
                if (DatabaseManager.ArmyDatabase.IsTraining(buildingData.buildingID))
                {
                    DestoryItem(eIdlePaoType.Training);
                }
            }
            else
            {
                DestoryItem(eIdlePaoType.Training);
            }
        }
        // Runs every frame so the marker keeps following the building between throttled checks.
        if (IdlePaoDict.ContainsKey(eIdlePaoType.Training))
        {
            IdlePaoDict[eIdlePaoType.Training].SetPosition();
        }
    }

    /// <summary>
    /// 场景里科技
    /// </summary>
    public void CheckTechnology()
    {
        if (Time.frameCount % 15 == 0)
        {
            // Requires the laboratory flag, a Normal building, and a technology endTimer of zero
            // or below.
            if (database.isLaboratoryPao && buildingData.State == eBuildingState.Normal && (DatabaseManager.TechnologyDatabase.endTimer <= 0))
            {
                if (!IdlePaoDict.ContainsKey(eIdlePaoType.Technology))
                {
                    IdlePaoDict.Add(eIdlePaoType.Technology, CreateItem());
                    IdlePaoDict[eIdlePaoType.Technology].SetData(mTransform, buildingData.ID, buildingData.buildingID, LanguageManager.Instance.GetLanguage("TechnologyIdlePaoInfo"), eIdlePaoType.Technology, OnClickPao);
                }
            }
            else
            {
                DestoryItem(eIdlePaoType.Technology);
            }
        }
        if (IdlePaoDict.ContainsKey(eIdlePaoType.Technology))
        {
            IdlePaoDict[eIdlePaoType.Technology].SetPosition();
        }
    }

    /// <summary>
    /// 出征
    /// </summary>
    public void CheckBattle()
    {
        if (Time.frameCount % 15 == 0)
        {
            // Shown only while battle is enabled and at least one idle army exists.
            if (buildingData.State == eBuildingState.Normal && DatabaseManager.ArmyDatabase.IsBattle && DatabaseManager.ArmyDatabase.HasIdelArmy())
            {
                if (!IdlePaoDict.ContainsKey(eIdlePaoType.Battle))
                {
                    IdlePaoDict.Add(eIdlePaoType.Battle, CreateItem());
                    IdlePaoDict[eIdlePaoType.Battle].SetData(mTransform, buildingData.ID, buildingData.buildingID, LanguageManager.Instance.GetLanguage("BattleIdlePaoInfo"), eIdlePaoType.Battle, OnClickPao);
                }
            }
            else
            {
                DestoryItem(eIdlePaoType.Battle);
            }
        }
        if (IdlePaoDict.ContainsKey(eIdlePaoType.Battle))
        {
            IdlePaoDict[eIdlePaoType.Battle].SetPosition();
        }
    }

    /// <summary>
    /// 城堡修理
    /// </summary>
    public void CheckRepair()
    {
        if (Time.frameCount % 15 == 0)
        {
            // BuildingDatabase.IsRepairCastle decides, and the building must also be Normal.
            if (buildingData.State == eBuildingState.Normal && (database.IsRepairCastle()))
            {
                if (!IdlePaoDict.ContainsKey(eIdlePaoType.RepairCastle))
                {
                    IdlePaoDict.Add(eIdlePaoType.RepairCastle, CreateItem());
                    IdlePaoDict[eIdlePaoType.RepairCastle].SetData(mTransform, buildingData.ID, buildingData.buildingID, LanguageManager.Instance.GetLanguage("RepairIdlePaoInfo"), eIdlePaoType.RepairCastle, OnClickPao);
                }
            }
            else
            {
                DestoryItem(eIdlePaoType.RepairCastle);
            }
        }
        if (IdlePaoDict.ContainsKey(eIdlePaoType.RepairCastle))
        {
            IdlePaoDict[eIdlePaoType.RepairCastle].SetPosition();
        }
    }

    /// <summary>
    /// 箭矢
    /// </summary>
    public void CheckArrow()
    {
        if (Time.frameCount % 15 == 0)
        {
            // Shown while the guard database reports that the arrow supply is not full.
            if (buildingData.State == eBuildingState.Normal && !DatabaseManager.GuardDatabase.isFullArrow)
            {
                if (!IdlePaoDict.ContainsKey(eIdlePaoType.Arrow))
                {
                    IdlePaoDict.Add(eIdlePaoType.Arrow, CreateItem());
                    IdlePaoDict[eIdlePaoType.Arrow].SetData(mTransform, buildingData.ID, buildingData.buildingID, LanguageManager.Instance.GetLanguage("ArrowIdlePaoInfo"), eIdlePaoType.Arrow, OnClickPao);
                }
            }
            else
            {
                DestoryItem(eIdlePaoType.Arrow);
            }
        }
        if (IdlePaoDict.ContainsKey(eIdlePaoType.Arrow))
        {
            IdlePaoDict[eIdlePaoType.Arrow].SetPosition();
        }
    }

    /// <summary>
    /// 酒馆
    /// </summary>
    public void CheckPub()
    {
        if (Time.frameCount % 15 == 0)
        {
            // Unlike the other checks, this one ignores the building state; only the pub task flag
            // matters.
            if (DatabaseManager.BuildingDatabase.isPubTask)
            {
                if (!IdlePaoDict.ContainsKey(eIdlePaoType.Pub))
                {
                    IdlePaoDict.Add(eIdlePaoType.Pub, CreateItem());
                    IdlePaoDict[eIdlePaoType.Pub].SetData(mTransform, buildingData.ID, buildingData.buildingID, LanguageManager.Instance.GetLanguage("PubIdlePaoInfo"), eIdlePaoType.Pub, OnClickPao);
                }
            }
            else
            {
                DestoryItem(eIdlePaoType.Pub);
            }
        }
        if (IdlePaoDict.ContainsKey(eIdlePaoType.Pub))
        {
            IdlePaoDict[eIdlePaoType.Pub].SetPosition();
        }
    }

    /// <summary>
    /// Passed to every item through SetData; the item reports its own type when it is clicked.
    /// </summary>
    private void OnClickPao(eIdlePaoType type)
    {
        // Pub markers call into the building database. Every other type clears the task-skip guide
        // flag and sends message 2008 with JumpType.Building and this building's type.
        if (type == eIdlePaoType.Pub)
        {
            DatabaseManager.BuildingDatabase.IsOpenPub();
        }
        else
        {
            TaskSkipLogic.Instance.IsGuide = false;
            Message.instance.Send(2008, JumpType.Building, buildingData.Type, false);
        }
    }

    private BuildIdlePaoItem CreateItem()
    {
        Transform tran = UIManager.Instance.GetLayerTransform(UILayer.Scene);
        // Takes a pooled "BuildIdlePaoItem" object parented under the scene layer; SetData and
        // SetPosition place it later.
        GameObject go = PoolManager.Instance.GetAtPool("View", "BuildIdlePaoItem", tran);
        return new BuildIdlePaoItem(go);
    }
    private void DestoryItem(eIdlePaoType type)
    {
        // Keys that are missing are ignored, so callers may destroy a type that was never created.
        if (IdlePaoDict.ContainsKey(type))
        {
            IdlePaoDict[type].Dispose();
            IdlePaoDict.Remove(type);
        }
    }

    public void Dispose()
    {
        // Disposes every live item before dropping the dictionary, then nulls the references so
        // nothing is held after disposal.
        foreach (var item in IdlePaoDict.Values)
        {
            item.Dispose();
        }
        IdlePaoDict.Clear();
        IdlePaoDict = null;
        buildingData = null;
        database = null;
        mTransform = null;
    }
}
