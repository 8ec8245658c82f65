/*
 * Recommended-user row for alliance invites. Start looks up its widgets by child name and wires
 * the invite button, and SetData shows the user's name and power and keeps the uid.
 */
using UnityEngine;
using Dragon;

public class UIInviteItem : UIScrollViewItem
{
    [SerializeField]
    private UISprite _HeadIcon;
    [SerializeField]
    private UILabel _Name;
    [SerializeField]
    private UILabel _PowerValue;
    [SerializeField]
    private GameObject _BtnInvite;

    private long _Uid;
    /// <summary>
    /// Member limit that OnClickInvite compares against the current alliance's member_info count.
    /// </summary>
    private const int ALLIANCE_LIMIT_MEMBER_COUNT = 30;
    void Start()
    {
        Init();
    }

    private void Init()
    {
        // These lookups overwrite any references set in the inspector, so the prefab must have
        // these child names.
        _HeadIcon = transform.Find("Icon").GetComponent<UISprite>();
        _Name =transform.Find("NameLab").GetComponent<UILabel>();
        _PowerValue = transform.Find("PowerLab").GetComponent<UILabel>();
        _BtnInvite = transform.Find("Btn_Invite").gameObject;

        UIEventListener.Get(_BtnInvite).onClick = OnClickInvite;
    }
    public void SetData(RecommendUser data)
    {
        _Uid = data.uid;

        _Name.text = GameUtils.BytesToString(data.user_name);
        _PowerValue.text = data.user_power.ToString();
    }

    private void OnClickInvite(GameObject go)
    {
        if (DatabaseManager.AllianceDatabase.MyAllianceData.info.member_info.Count >= ALLIANCE_LIMIT_MEMBER_COUNT)
        {

        }
    }
}
