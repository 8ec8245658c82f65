/*
 * Serializable atlas data: SpriteData entries carry a name and integer layout values, and
 * AnimationData lists frame names with a count and rate. The sprite reference and both lookup
 * dictionaries are not saved with the asset and are null after loading.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SpriteData {
    public string name;
    public int x;
    public int y;
    public int w;
    public int h;
    public int ox;
    public int oy;
    public int sw;
    public int sh;

    [System.NonSerialized]
    public Sprite sprite;
}

[System.Serializable]
public class AnimationData {
    public string name;
    public int totalFrame;
    public int frameRate;
    public string[] frames;
}

[System.Serializable]
public class SpriteAtlas : ScriptableObject {
    public string name;
    public SpriteData[] datas;
    public Texture2D texture;
    public AnimationData[] animations;

    [System.NonSerialized]
    public Dictionary<string, SpriteData> dataDic;

    [System.NonSerialized]
    public Dictionary<string, AnimationData> animationDic;
}
