/*
 * Tracks per-id load fractions and reports their average as a whole-number percentage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Progress
{
    private Dictionary<string, float> progressDic;
    private float totalProgress;

    public Progress()
    {
        progressDic = new Dictionary<string, float>();
    }

    public void Add(string id)
    {
        if (!progressDic.ContainsKey(id))
        {
            progressDic.Add(id, 0);
            // totalProgress counts registered ids and is the divisor in GetProgress.
            totalProgress ++ ;
        }
    }

    public void Remove(string id)
    {
        if (progressDic.ContainsKey(id))
        {
            progressDic.Remove(id);
            totalProgress-- ;
        }
    }

    public void SetProgress(string id, float progress)
    {
        // Unknown ids are ignored, so ids that were removed no longer count.
        if (progressDic.ContainsKey(id))
        {
            progressDic[id] = progress;
        }
    }

    public float GetProgress()
    {
        float total = 0;
        foreach (float value in progressDic.Values)
        {
            total += value;
        }
        if (totalProgress > 0)
        {
            // Example: three ids at 1, 0.5 and 0 sum to 1.5, giving floor(1.5 / 3 * 100) = 50;
            // with no ids, the sum 0 is returned.
            total = Mathf.Min(Mathf.Floor(total / totalProgress * 100), 100);
        }
        return total;
    }

    public void Clear()
    {
        progressDic.Clear();
        totalProgress = 0;
    }

}  
