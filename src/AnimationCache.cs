/*
 * Loads a sprite atlas by id and turns its named animations into arrays of frame sprites, one
 * array per action and direction. GetAnimationData returns the raw animation entry. GetSpriteDatas
 * looks up the entry's frame names in the atlas data table and cuts a sprite for each one from the
 * atlas texture. Each built array is kept in a two-level dictionary, so later calls return it
 * directly. Dispose empties these tables and unloads the texture and then the atlas, after which
 * the instance must not be used.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 动画缓存
/// </summary>
public class AnimationCache
{
    SpriteAtlas spriteAtlas;
    /// <summary>
    /// Arrays of built frames, keyed first by action and then by direction.
    /// </summary>
    Dictionary<ActionType, Dictionary<int, SpriteData[]>> aniDic;
    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="id"></param>
    public AnimationCache(string id)
    {
        spriteAtlas = ResourceManager.instance.GetResource<SpriteAtlas>(id);
        aniDic = new Dictionary<ActionType, Dictionary<int, SpriteData[]>>();
    }
    /// <summary>
    /// 获得动画数据
    /// </summary>
    /// <param name="action"></param>
    /// <param name="direction"></param>
    /// <returns></returns>
    public AnimationData GetAnimationData(ActionType action,int direction)
    {
        if (spriteAtlas != null && spriteAtlas.animationDic != null)
        {
            AnimationData aniData;
            // Both values are cast to byte before joining, so action value 2 with direction 3
            // gives the key "2_3".
            string key = (byte)action + "_" + (byte)direction;
            spriteAtlas.animationDic.TryGetValue(key, out aniData);
            // A missing key leaves aniData at null, so an unknown animation returns null just like
            // a missing atlas.
            return aniData;
        }
        return null;
    }
    /// <summary>
    /// 获得一个动画的精灵数组
    /// </summary>
    /// <param name="action"></param>
    /// <param name="direction"></param>
    /// <returns></returns>
    public SpriteData[] GetSpriteDatas(ActionType action, int direction)
    {
        Dictionary<int, SpriteData[]> dic;
        // The inner dictionary for an action is created on first request, even if no frames are
        // found for it.
        if (!aniDic.TryGetValue(action, out dic))
        {
            dic = new Dictionary<int, SpriteData[]>();
            aniDic.Add(action, dic);
        }
        SpriteData[] datas;
        // A key missing from the atlas caches nothing, so later calls repeat the lookup and return
        // null again.
        if (!dic.TryGetValue(direction, out datas))
        {
            if (spriteAtlas != null && spriteAtlas.dataDic != null && spriteAtlas.animationDic != null)
            {
                AnimationData aniData;
                string key = (byte)action + "_" + (byte)direction;
                if (spriteAtlas.animationDic.TryGetValue(key, out aniData))
                {
                    SpriteData data;
                    Sprite sprite;
                    // A zero pivot puts each sprite's origin at the bottom-left corner of its
                    // rectangle.
                    Vector2 pivot = Vector2.zero;
                    int count = aniData.frames.Length;
                    datas = new SpriteData[count];
                    for (int i = 0; i < count; i++)
                    {
                        // A frame name with no entry in dataDic leaves that slot at its default
                        // value.
                        if (spriteAtlas.dataDic.TryGetValue(aniData.frames[i], out data))
                        {
                            // A sprite is cut only when the frame's data does not have one yet.
                            if (data.sprite == null)
                            {
                                sprite = Sprite.Create(spriteAtlas.texture, new Rect(data.x, data.y, data.w, data.h), pivot);
                                sprite.name = aniData.frames[i];
                                data.sprite = sprite;
                            }
                            datas[i] = data;
                        }
                    }
                    // The array is stored only after the loop, so its length always equals the
                    // animation's frame count.
                    dic.Add(direction, datas);
                }
            }
        }
        return datas;
    }
    /// <summary>
    /// 删除
    /// </summary>
    public void Dispose()
    {
        foreach(var dic in aniDic.Values)
        {
            dic.Clear();
        }
        aniDic.Clear();
        // aniDic is null from here on, so GetSpriteDatas must not be called after Dispose.
        aniDic = null;

        if (spriteAtlas != null)
        {
            spriteAtlas.datas = null;
            spriteAtlas.dataDic.Clear();
            spriteAtlas.animations = null;
            spriteAtlas.animationDic.Clear();
            // The texture is unloaded before the atlas asset that refers to it.
            Resources.UnloadAsset(spriteAtlas.texture);
            spriteAtlas.texture = null;
            Resources.UnloadAsset(spriteAtlas);
            spriteAtlas = null;
        }
    }
}
