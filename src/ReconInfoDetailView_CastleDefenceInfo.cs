/*
 * Renders one castle defence row in the scouting report scroll list. SetData picks the form from
 * the row's ReconInfoConfig: with isShowHp set it shows wall HP as a percentage, otherwise the
 * wall value against its limit, with burn speed and remaining time when burning. The row sets its
 * own widget height to 110 or 45, the same heights ReconInfoDetailView.SetDefenceInfo gives its
 * ScrollData.
 */
using UnityEngine;

public class ReconInfoDetailView_CastleDefenceInfo : ScrollItem
{
    private Transform trans;
    private UIWidget widget;

    private UILabel Lbl_DefenceTitle;
    private UILabel Lbl_Defence;

    private UILabel Lbl_SpeedTitle;
    private UILabel Lbl_Speed;

    private UILabel Lbl_TimeTitle;
    private UILabel Lbl_Time;
    // Use this for initialization
    private void Awake()
    {
        // Looks up the labels once; the two burn titles get fixed texts here, and later calls only
        // change their visibility.
        trans = transform;
        widget = GetComponent<UIWidget>();

        Lbl_DefenceTitle = trans.Find("BgTitle").Find("Lbl_DefenceTitle").GetComponent<UILabel>();
        Lbl_Defence = trans.Find("BgTitle").Find("Lbl_Defence").GetComponent<UILabel>();

        Lbl_SpeedTitle = trans.Find("Lbl_SpeedTitle").GetComponent<UILabel>();
        Lbl_Speed = trans.Find("Lbl_Speed").GetComponent<UILabel>();

        Lbl_TimeTitle = trans.Find("Lbl_TimeTitle").GetComponent<UILabel>();
        Lbl_Time = trans.Find("Lbl_Time").GetComponent<UILabel>();

        Lbl_SpeedTitle.text = LanguageManager.Instance.GetLanguage("WallFrieSpeed");
        Lbl_TimeTitle.text = LanguageManager.Instance.GetLanguage("WallFrieTime");
    }

    public override void SetData(ScrollData data)
    {
        gameObject.SetActive(true);
        ReconInfoConfig config = data.data as ReconInfoConfig;
        // The HP form is used for the row that SetDefenceInfo builds with the true flag.
        if (config.isShowHp)
        {
            SetCastleDefenceInfo(config.mData.iWallHp);
        }
        else
        {
            SetCastleDefenceInfo(config.mData.wall_value, config.mData.wall_limit, config.mData.is_burning, config.mData.burn_speed, config.mData.burnLast);
        }
    }

    public override void Clear()
    {
        // Hides the reused row before the base cleanup.
        gameObject.SetActive(false);
        base.Clear();
    }


    #region LocalMethod
    public void SetCastleDefenceInfo(int currentWallValue, int wallLimit, bool isBurn, int burnSpeed, int burnTime)
    {
        Lbl_DefenceTitle.text = LanguageManager.Instance.GetLanguage("2");
        Lbl_Defence.text = currentWallValue + "/" + wallLimit;
        Lbl_SpeedTitle.gameObject.SetActive(false);
        Lbl_TimeTitle.gameObject.SetActive(false);
        Lbl_Speed.gameObject.SetActive(false);
        Lbl_Time.gameObject.SetActive(false);
        // Burn labels appear only when the wall is burning with time left; the height switch keeps
        // the row at the 110 its ScrollData was given.
        if (burnTime > 0 && isBurn)
        {
            Lbl_SpeedTitle.gameObject.SetActive(true);
            Lbl_TimeTitle.gameObject.SetActive(true);
            Lbl_Speed.gameObject.SetActive(true);
            Lbl_Time.gameObject.SetActive(true);

            Lbl_Speed.text = string.Format(LanguageManager.Instance.GetLanguage("WallFrieSpeed1"), burnSpeed);
            Lbl_Time.text = TimerUtil.SecondsToFormatTime(burnTime);
            widget.height = 110;
        }
        else
        {
            widget.height = 45;
        }
        
    }

    public void SetCastleDefenceInfo(long currentHpValue)
    {
        Lbl_DefenceTitle.text = LanguageManager.Instance.GetLanguage("CastleDefenceHpTip"); //城墙Hp
        // The value is in hundredths of a percent: 7550 shows as 75.5%.
        Lbl_Defence.text = currentHpValue * 0.01 + "%";
        Lbl_SpeedTitle.gameObject.SetActive(false);
        Lbl_TimeTitle.gameObject.SetActive(false);
        Lbl_Speed.gameObject.SetActive(false);
        Lbl_Time.gameObject.SetActive(false);
        widget.height = 45;
    }
    #endregion

}
