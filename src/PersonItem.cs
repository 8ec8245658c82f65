/*
 * One row of the personal ranking list: it fills name, alliance, honor value, head icon, rank
 * badge and rank-change arrow from a RankUser handed in through SetData. Awake caches child
 * widgets by path and subscribes the row to message 4001, and Dispose unsubscribes it, so the two
 * must stay paired. Because rows are reused by the scroll controller, SetData writes every widget
 * in both branches rather than relying on earlier state, and Clear hides the row until it is
 * filled again.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class PersonItem : ScrollItem,IMessage {


    private UISprite _SpRankP; //排名图片
    private UILabel _LabRankP;
    private UISprite _SpChangeP;
    private UILabel _LabChangeP;
    private UILabel _LabNoChangeP; //个人名次不变
    private UILabel _LabNameP;
    private UILabel _LabAllianceP;
    private UILabel _LabPowerP; //荣誉值
    private UILabel _LabLikeP;

    private TweenPosition _tween;
    private UIPlayTween _playtween;

    private RankUser userInfo;
    private Vector3 _toPos;
    
    private GameObject _SpHead;


    private UISprite _top3Sprite;
    private GameObject _top3Bg;

    void Awake()
    {
        _SpHead = transform.Find("SpHead").gameObject;                                  //头像
        _SpRankP = transform.Find("SpRank").GetComponent<UISprite>();                   //排名图片
        _LabRankP = transform.Find("LabRank").GetComponent<UILabel>();                  //排名数字
        _SpChangeP = transform.Find("SpChange").GetComponent<UISprite>();               //变化排名的图片
        _LabChangeP = transform.Find("LabChange").GetComponent<UILabel>();              //变化排名的数字
        _LabNoChangeP = transform.Find("LabNoChange").GetComponent<UILabel>();          //不变
        _LabNameP = transform.Find("LabName").GetComponent<UILabel>();                  //玩家昵称
        _LabAllianceP = transform.Find("LabAlliance").GetComponent<UILabel>();          //玩家联盟名称
        _LabPowerP = transform.Find("LabPower").GetComponent<UILabel>();                //荣誉值
        _top3Sprite = transform.Find("SprTop3Icon").GetComponent<UISprite>();
        _top3Bg = transform.Find("SprTop3").gameObject;                                 //TOP3的背景

        // Starts with no medal background or icon, so a fresh row shows neither until SetData
        // picks a rank branch.
        _top3Bg.SetActive(false);
        _top3Sprite.spriteName = string.Empty;
        Message.instance.Add(4001, this);
    }

    public override void SetData(ScrollData data)
    {
        // Throws if extraInfo is not a dictionary holding a Vector3 under "toPos"; the rank board
        // supplies the diamond button's position there for every row.
        _toPos = (Vector3)(((Dictionary<string, object>)data.extraInfo)["toPos"]);
        userInfo = data.data as RankUser;
        _LabNameP.text = GameUtils.BytesToString(userInfo.nickname);
        _LabAllianceP.text = GameUtils.BytesToString(userInfo.aname);
        _LabPowerP.text = MathUtil.SetDiamondNum(userInfo.battle);
        GameUtils.SetHead(userInfo.icon, userInfo.uid, _SpHead, 70, true);

        // Any rank of 3 or less takes the medal branch and clears the number label; ranks 1, 2 and
        // 3 each choose their own medal sprite.
        if (userInfo.rank <= 3)
        {
            _SpRankP.spriteName = string.Empty;
            _top3Bg.SetActive(true);
            if (userInfo.rank==1)
            {
                _top3Sprite.spriteName = "ico_gold";
            }
            else if (userInfo.rank == 2)
            {
                _top3Sprite.spriteName = "ico_yin";
            }
            else if (userInfo.rank == 3)
            {
                _top3Sprite.spriteName = "ico_tong";
            }
            _LabRankP.text = string.Empty;
        }
        else
        {
            _SpRankP.spriteName = "rankingdiorg";
            _top3Sprite.spriteName = string.Empty;
            _LabRankP.text = userInfo.rank.ToString();
            _top3Bg.SetActive(false);
        }
        // Lower rank numbers are better, so a negative difference is a rise: rank 5 with last_rank
        // 8 gives -3, shown as a green up arrow with 3. The result is clamped to ±999, and
        // last_rank 0 forces 0, shown as the no-change label.
        int changeRank = userInfo.rank - userInfo.last_rank;
        changeRank = Mathf.Clamp(changeRank, -999, 999);
        if (userInfo.last_rank == 0)
            changeRank = 0;

        if (changeRank < 0)
        {
            _SpChangeP.enabled = true;
            _SpChangeP.spriteName = "icon_up";
            _LabChangeP.color = Color.green;
            _LabChangeP.text = Mathf.Abs(changeRank).ToString();
            _LabChangeP.enabled = true;
            _LabNoChangeP.enabled = false;
        }
        else if (changeRank > 0)
        {
            _SpChangeP.enabled = true;
            _SpChangeP.spriteName = "icon_down";
            _LabChangeP.color = Color.red;
            _LabChangeP.text = Mathf.Abs(changeRank).ToString();
            _LabChangeP.enabled = true;
            _LabNoChangeP.enabled = false;
        }
        else
        {
            _SpChangeP.enabled = false;
            _LabChangeP.enabled = false;
            _LabNoChangeP.enabled = true;
        }
        // Clear hides rows, so a row becomes visible again only once it has been filled here.
        gameObject.SetActive(true);
    }

    public override void Clear()
    {
        base.gameObject.SetActive(false);
        base.Clear();
    }

    public override void Dispose()
    {
        Message.instance.Remove(4001, this);
        base.Dispose();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 4001)
        {
            long uid = (long)data[0];
            if (userInfo != null && uid == userInfo.uid)
            {
            }
        }
    }

}
