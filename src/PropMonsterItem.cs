/*
 * One pooled monster icon in the raid card picker. SetData draws the monster's sprite, greyed out
 * for a level-1 monster that cannot be attacked yet. SetMark shows a highlight when its type
 * matches, and a click broadcasts message 7149 with the config so the owning view can select it.
 */
using UnityEngine;

public class PropMonsterItem : MonoBehaviour
{
    private GameObject go;
    private UISprite _img;
    private GameObject _mark;
    private MonsterConfig cfg;
    void Awake()
    {
        go = gameObject;
        _img = go.transform.Find("Icon").GetComponent<UISprite>();
        _mark = go.transform.Find("Mark").gameObject;

        _mark.SetActive(false);

        UIEventListener.Get(_img.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        // cfg is whatever SetData last stored; the receiver reads it as data[0].
        Message.instance.Send(7149, cfg);
    }


    public void SetData(MonsterConfig cfg)
    {
        this.cfg = cfg;
        //判断兵种是不是有了
        if (!DatabaseManager.MapDatabase.IsCanAttack((eMonsterType)(byte)cfg.type, cfg.id) && cfg.level == 1)
        {
            // Only level-1 monsters can be greyed; every higher level uses the normal atlas
            // whatever IsCanAttack returns.
            _img.atlas = ResourceManager.instance.GetAtlas("Building", "BuildingAtlasGrey");
        }
        else
        {
            _img.atlas = ResourceManager.instance.GetAtlas("Building", "BuildingAtlas");
        }
        _img.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.res).pathWithName;
    }

    public void SetMark(int armyType)
    {
        if (armyType == cfg.type)
        {
            _mark.SetActive(true);
        }
        else
        {
            _mark.SetActive(false);
        }
    }




    public void Clear()
    {
        if (go != null)
        {
            // Returns the object to the pool under the same "PropMonsterItem" name that
            // RaidCardView uses to fetch it.
            PoolManager.Instance.AddToPool("PropMonsterItem", go);
        }
        
    }


}
