/*
 * Holds an obstacle config and the position strings it covers.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapObstacleData
{
    public MapObstacleConfig config;
    public List<string> posList = new List<string>();
}
