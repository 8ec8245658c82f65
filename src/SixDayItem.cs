/*
 * Pooled ranking row that shows one rank entry. Awake caches the child widgets and hides the head.
 * SixDayView takes instances from the pool, calls SetData once per rank, and later calls Dispose
 * to clear the labels and return the object to the pool under the same key.
 */
using UnityEngine;

public class SixDayItem : MonoBehaviour
{

    private UILabel ranLabel;
    private UISprite rankSprite;
    private GameObject head;
    private UILabel nameLabel;
    private UISprite flag;
    void Awake()
    {
        ranLabel = transform.Find("Sprite/Label").GetComponent<UILabel>();
        nameLabel = transform.Find("Label").GetComponent<UILabel>();
        rankSprite = transform.Find("Sprite").GetComponent<UISprite>();
        flag = transform.Find("flag").GetComponent<UISprite>();
        head = transform.Find("Head").gameObject;
        head.gameObject.SetActive(false);

    }

    /// <summary>
    /// Type 1 shows a player head built from icon and uid; any other type hides the head and uses
    /// icon as the flag sprite name.
    /// </summary>
    public void SetData(Dragon.ActivityRank info, int type)
    {
        if (type == 1)
        {
            flag.gameObject.SetActive(false);
            head.gameObject.SetActive(true);
            GameUtils.SetHead(info.icon, info.uid, head, 80, true, 0, 0);
        }
        else
        {
            flag.gameObject.SetActive(true);
            head.gameObject.SetActive(false);
            flag.spriteName = info.icon + "";
        }
        ranLabel.text = info.rank.ToString();
        nameLabel.text = GameUtils.BytesToString(info.name) + "\n" + info.score;


        // Ranks at or below 3 get the first background sprite; higher ranks get the second.
        if (info.rank <= 3)
        {
            rankSprite.spriteName = "rankingdiyellow";
        }
        else
        {
            rankSprite.spriteName = "rankingdiorg";
        }
    }

    public void Dispose()
    {
        flag.spriteName = string.Empty;
        ranLabel.text = string.Empty;
        nameLabel.text = string.Empty;
        PoolManager.Instance.AddToPool("SixDayItem", gameObject);
    }
}
