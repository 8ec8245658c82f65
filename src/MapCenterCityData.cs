/*
 * Holds the position strings covered by a center city.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapCenterCityData
{
    public List<string> posList = new List<string>();
}
