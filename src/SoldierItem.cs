using UnityEngine;

/// <summary>
/// Component on the pooled "SoldierItem" object: one soldier type of a dark-door garrison with its
/// icon, name and count. Children Spr_Icon, Lab_Name and Lab_Num.
/// </summary>
public class SoldierItem : MonoBehaviour
{
    private UISprite mSprIcon;
    private UILabel mLabName;
    private UILabel mLabNum;

    private void Awake()
    {
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
    }

    /// <summary>
    /// armyId is an ArmyConfig id; an unknown id shows only the count.
    /// </summary>
    public void SetData(int armyId, int num)
    {
        gameObject.SetActive(true);
        ArmyConfig cfg = ConfigManager.Instance.GetConfig<ArmyConfig>(armyId);
        mSprIcon.atlas = ResourceManager.instance.GetAtlas("NArmy", "NArmy");
        if (cfg != null)
        {
            ArtsConfig art = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.res2);
            mSprIcon.spriteName = art != null ? art.pathWithName : string.Empty;
            mLabName.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        }
        else
        {
            mSprIcon.spriteName = string.Empty;
            mLabName.text = string.Empty;
        }
        mLabNum.text = MathUtil.SetDiamondNum(num);
    }
}
