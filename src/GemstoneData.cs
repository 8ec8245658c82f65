/*
 * Holds a gemstone's name and icon path; the constructor and SetData do nothing.
 */
using UnityEngine;

public class GemstoneData {

    public string Name;
    public string Icon;

    public GemstoneData()
    {
        
    }

    public void SetData()
    {
        
    }
}
