/*
 * Wraps one siege-machine slot in the UI. The constructor binds the icon, level label and overlay
 * children under the given GameObject and hooks the click handler. SetItem then fills those
 * widgets from the siege config for an id and slot index. A click sends message 7100 with the id
 * and index and stores the index in SiegeDataBase.OnclickIndex. Because that field is shared, a
 * later SetItem on the same index sends 7100 again and the selection survives refreshes. OpenColor
 * and CloseColor let the owner toggle the highlight overlay.
 */
using UnityEngine;
/// <summary>
/// 战车的item
/// </summary>
public class SiegeItem
{

    private UISprite mSprIcon; /// 战术的图片
    private UISprite mSprBg;/// 战术的背景
    private UILabel mLabNum;/// 战术的等级
    private GameObject mUpdate;/// 装备点可升级箭头显示
    private GameObject mColor;/// 装备点对出模型
    private GameObject mlock;
    private GameObject mPropBg;

    private int index;
    private string name;
    private int id;

    public GameObject gameObject { get; private set; }

    public Transform transform{ get; private set; }

    public Transform mArrowPos { get; private set; }

    public SiegeItem(GameObject go)
    {
        // The child names must match the prefab, because Find returns null for a missing child and
        // the GetComponent call on that null then throws.
        gameObject = go;
        transform = go.transform;
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
        mUpdate = transform.Find("Sprite").gameObject;
        mPropBg = transform.Find("Spr_bgkuang").gameObject;
        mColor = transform.Find("Spr_Color").gameObject;
        mlock = transform.Find("Spr_Lock").gameObject;
        UIEventListener.Get(gameObject).onClick = this.OnClickCallBack;
        // All four overlays start hidden. SetItem decides the frame, lock and arrow, and only
        // OpenColor shows the highlight.
        mColor.SetActive(false);
        mPropBg.SetActive(false);
        mUpdate.SetActive(false);
        mlock.SetActive(false);

    }
    /// <summary>
    /// 点击发送详情显示消息
    /// </summary>
    /// <param name="go"></param>
    private void OnClickCallBack(GameObject go)
    {
        Message.instance.Send(7100, id, index);
        // Storing the clicked index lets SetItem resend 7100 for this same slot when the list is
        // rebuilt.
        DatabaseManager.SiegeDataBase.OnclickIndex = index;
    }


    /// <summary>
    /// 设置item的属性
    /// </summary>
    /// <param name="id"></param>
    /// <param name="index"></param>
    /// <param name="ArmyID"></param>
    public void SetItem(int id, int index, int ArmyID)
    {
        this.index = index;

        this.id = id;
        SiegeDataBase siegeDataBase = DatabaseManager.SiegeDataBase;
        SiegeMachineConfig siegeCfg = siegeDataBase.GetSiegeCfgById(id);
        name = LanguageManager.Instance.GetLanguage(siegeCfg.partName.ToString());
        mSprIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(siegeCfg.icon).pathWithName;
        mLabNum.text = siegeCfg.level.ToString();
        if (ArmyID == 1030101 ||
        ArmyID == 1030201||
        ArmyID == 1030301)
        {
            // Only these three army ids can lock a slot, and only from index 4 (the fifth slot)
            // on. The lock shows while the BarracksMagic building level is below the "121"
            // condition, so condition 3 with building level 2 locks. A missing "121" entry leaves
            // level at 0, which keeps the slot unlocked for any non-negative building level.
            if (index >= 4)//第五个
            {
                mPropBg.SetActive(true);
                int level;
                siegeCfg.condition.TryGetValue("121", out level);
                BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.BarracksMagic);
                if (building.Level <level )
                {
                    mlock.SetActive(true);
                }
                else
                {
                    mlock.SetActive(false);
                }
            }
            else
            {
                mPropBg.SetActive(false);
                mlock.SetActive(false);
            }
        }
        else
        {
            mPropBg.SetActive(false);
            mlock.SetActive(false);
        }

        /// 箭头位置
        if (id == DatabaseManager.SiegeDataBase.UpId)
        {
            mUpdate.SetActive(true);
        }
        else
        {
            mUpdate.SetActive(false);
        }

        // Resends the detail message for the slot clicked before, so the details shown follow the
        // refreshed data.
        if (DatabaseManager.SiegeDataBase.OnclickIndex == index)
        {
            Message.instance.Send(7100, id, index);
        }
    }

    public void CloseColor()
    {
        mColor.SetActive(false);
    }

    public void OpenColor()
    {
        mColor.SetActive(true);
    }
}
