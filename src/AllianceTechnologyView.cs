/*
 * Lists alliance technologies three per row, shows the player's alliance credits and either a tip
 * or the upgrade in progress with a countdown, and opens a detail panel for researching or voting
 * on one technology. RecvMsg routes five messages: a full list goes to SetTechInfoList, which
 * rebuilds the rows; a refresh dictionary goes to RefreshVote, which swaps updated entries into
 * the existing rows; a detail message goes to EnterResearch. curData and currentDataType remember
 * the open detail so either list update can reopen it with fresh data. Both list paths start a
 * one-second countdown if none runs, and Dormancy stops it and clears the technology database.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Payload of one AllianceItemGroup row: up to three technologies in list order, with trailing
/// slots null when the list length is not a multiple of three.
/// </summary>
public class AllianceTechGroup
{
    public AllianceTechnologyData data1;
    public AllianceTechnologyData data2;
    public AllianceTechnologyData data3;

    public AllianceTechGroup(AllianceTechnologyData data1, AllianceTechnologyData data2, AllianceTechnologyData data3)
    {
        this.data1 = data1;
        this.data2 = data2;
        this.data3 = data3;
    }
}

[UIAttribute( Layer = UILayer.Secondary , IsFull = true )]
public class AllianceTechnologyView : View , IMessage
{
    private UILabel LblMenuName;
    
    private UILabel Lbl_ScoreTitle;
    private UILabel Lbl_Score;
    
    private GameObject tip;
    private UILabel Lbl_Tip;
    private UITexture Img_Guide;
    
    private GameObject update;
    private UILabel Lbl_TipUpdate;
    private UILabel Label_Time;
    
    private ScrollController scController;
    
    private UIPanel panel;
    
    private GameObject TechDetail;
    private UILabel lbl_ResTitle;
    private UILabel lbl_ResTip;
    private UISprite img_Res;
    
    private GameObject resVote;
    private UILabel lbl_ResVoteCount;
    private UILabel lbl_ResCurLevelTitle;
    private UILabel lbl_ResNextLevelTitle;
    private UILabel lbl_ResCurLevel;
    private UILabel lbl_ResNextLevel;
    private UILabel lbl_ResScore;
    private UILabel lbl_ResBtnVote;
    private UILabel lbl_ResCd;
    private UILabel lbl_Max;

    private GameObject icon;
    private GameObject Spr_Time;
    private UISprite btnResearch;
    private UISprite btnVote;

    /// <summary>
    /// Rows built by SetTechInfoList; RefreshVote edits their groups in place, so it needs
    /// SetTechInfoList to have run first.
    /// </summary>
    private List<ScrollData> list;

    #region revised

    /// <summary>
    /// Caches widgets by hierarchy path, loads the guide texture from the asset bundle, sets the
    /// fixed localized titles and wires the back, research, vote and close buttons.
    /// </summary>
    protected override void Start()
    {
        LblMenuName = GetChild( "Top/BGTop/LblMenuName" ).GetComponent<UILabel>();
        
        Lbl_ScoreTitle = GetChild( "Top/TipBG/Lbl_ScoreTitle" ).GetComponent<UILabel>();
        Lbl_Score = GetChild( "Top/TipBG/Lbl_Score" ).GetComponent<UILabel>();
        
        tip = GetChild( "Top/TipBG/Tip" );
        Lbl_Tip = GetChild( "Top/TipBG/Tip/Lbl_Tip" ).GetComponent<UILabel>();
        Img_Guide = GetChild( "Top/TipBG/Img_Guide" ).GetComponent<UITexture>();
        Img_Guide.mainTexture = ResourceManager.instance.GetABResource( "NTexRole" , "yindaogirl" ) as Texture2D;

        update = GetChild( "Top/TipBG/Update" );
        Lbl_TipUpdate = GetChild( "Top/TipBG/Update/Lbl_UpdateTip" ).GetComponent<UILabel>();
        Label_Time = GetChild( "Top/TipBG/Update/Label_Time" ).GetComponent<UILabel>();
        
        scController = GetChild( "Top/Scroll View" ).GetComponent<ScrollController>();
        scController.AddPrefab( "AllianceItemGroup" , ResourceManager.instance.GetABResource( "View" , "AllianceItemGroup" ) );
        panel = GetChild( "Top/Scroll View" ).GetComponent<UIPanel>();
        
        TechDetail = GetChild( "Center/TechDetail" );
        
        LblMenuName.text = LanguageManager.Instance.GetLanguage( "AllianceTechTitle" );
        // Both placeholders in the tip text receive line breaks.
        Lbl_Tip.text = string.Format( LanguageManager.Instance.GetLanguage( "AllianceTechTip" ), "\n" , "\n" );

        UIEventListener.Get( GetChild( "Top/BtnBack" ) ).onClick = BackOnclick;
        
        lbl_ResTitle = GetChild( "Center/TechDetail/BackGround/Lbl_Title" ).GetComponent<UILabel>();
        lbl_ResTip = GetChild( "Center/TechDetail/BackGround/Lbl_Tip" ).GetComponent<UILabel>();
        img_Res = GetChild( "Center/TechDetail/BackGround/ImgIcon" ).GetComponent<UISprite>();
        resVote  = GetChild( "Center/TechDetail/BackGround/Vote" ).gameObject;
        lbl_ResVoteCount = GetChild( "Center/TechDetail/BackGround/Vote/Lbl_Vote" ).GetComponent<UILabel>();
        lbl_ResCurLevelTitle = GetChild( "Center/TechDetail/BackGround/Lbl_CurrentLevelTipTitle" ).GetComponent<UILabel>();
        lbl_ResNextLevelTitle = GetChild( "Center/TechDetail/BackGround/Lbl_NextLevelTipTitle" ).GetComponent<UILabel>();
        lbl_ResCurLevel = GetChild( "Center/TechDetail/BackGround/Lbl_CurrentLevel" ).GetComponent<UILabel>();
        lbl_ResNextLevel = GetChild( "Center/TechDetail/BackGround/Lbl_NextLevel" ).GetComponent<UILabel>();

        lbl_ResScore = GetChild( "Center/TechDetail/BackGround/Btn_Research/Lbl_Score" ).GetComponent<UILabel>();
        lbl_ResBtnVote = GetChild( "Center/TechDetail/BackGround/Btn_Vote/Lbl_Vote" ).GetComponent<UILabel>();
        lbl_ResCd = GetChild( "Center/TechDetail/BackGround/LblCD" ).GetComponent<UILabel>();
        lbl_Max = GetChild( "Center/TechDetail/BackGround/Btn_Research/Lbl_Max" ).GetComponent<UILabel>();

        icon = GetChild( "Center/TechDetail/BackGround/Btn_Research/Sprite" );
        Spr_Time = GetChild( "Center/TechDetail/BackGround/Spr_Time" );
        btnResearch = GetChild( "Center/TechDetail/BackGround/Btn_Research" ).GetComponent<UISprite>();
        btnVote = GetChild( "Center/TechDetail/BackGround/Btn_Vote" ).GetComponent<UISprite>();
        
        Lbl_ScoreTitle.text = LanguageManager.Instance.GetLanguage( "AllianceScoreTitle" );
        lbl_ResCurLevelTitle.text = LanguageManager.Instance.GetLanguage( "AllianceTechCurLevelTitle" );
        lbl_ResNextLevelTitle.text = LanguageManager.Instance.GetLanguage( "AllianceTechNextTitle" );
        
        UIEventListener.Get( GetChild( "Center/TechDetail/BackGround/Btn_Research" ) ).onClick = ResearchTechOnclick;
        UIEventListener.Get( GetChild( "Center/TechDetail/BackGround/Btn_Vote" ) ).onClick = VoteTechOnclick;
        UIEventListener.Get( GetChild( "Center/TechDetail/BackGround/Btn_Back" ) ).onClick = CloseResearchOnclick;
    }

    protected override void Enable( params object[] data )
    {
        // Subscriptions last only while visible; Dormancy removes the same five.
        scController.SetParent( scController.gameObject );

        Message.instance.Add( (int)global::Command.MSG_TECH_LIST , this );
        Message.instance.Add( (int)global::Command.MSG_TECH_DETAIL , this );
        Message.instance.Add( (int)global::Command.MSG_PLAYER_STATUS_NFY , this );
        Message.instance.Add( (int)global::Command.MSG_TECH_REFRESH , this );
        Message.instance.Add( (int)global::Command.MSG_ESC_PROCESSIN , this );
    }

    protected override void Adaptive()
    {
        // Grows the scroll panel by the device's extra height over the design height and recentres
        // it; extra 100 on a 500 panel gives height 600 centred at -300.
        int lastScreenHeight = GameMain.deviceHeight - GameMain.designHeight;

        panel.SetRect( 0 ,
                       -( lastScreenHeight + panel.height ) * 0.5f ,
                       panel.width ,
                       panel.height + lastScreenHeight
                       );
    }

    protected override void Dormancy()
    {
        Message.instance.Remove( (int)global::Command.MSG_TECH_LIST , this );
        Message.instance.Remove( (int)global::Command.MSG_TECH_DETAIL , this );
        Message.instance.Remove( (int)global::Command.MSG_PLAYER_STATUS_NFY , this );
        Message.instance.Remove( (int)global::Command.MSG_TECH_REFRESH , this );
        Message.instance.Remove( (int)global::Command.MSG_ESC_PROCESSIN , this );

        if( timeId != 0 )
        {
            TimerManager.instance.Remove( timeId );
            timeId = 0;
        }

        // Forgetting the open type keeps the next list from reopening a detail after the view is
        // hidden.
        currentDataType = 0;

        scController.Clear( true );

        // Clears the shared technology data, including currentUpdateId, which both list paths read
        // next time.
        DatabaseManager.AllianceTechnologyDatabase.Clear();   
    }

    public override void Destroy()
    {
        scController.Dispose();
        base.Destroy();
    }

    /// <summary>
    /// Zero when no countdown timer runs.
    /// </summary>
    private int timeId = 0;
    
    public void SetTechInfoList( List<AllianceTechnologyData> orderList , int remainTimer )
    {
        // Credits are reread from the player on each list update.
        Lbl_Score.text = MathUtil.SetDiamondNum( DatabaseManager.PlayerDatabase.Player.GetPropertyValue( eProperty.AllianceCredits ) );
        remainUpdateTimer = remainTimer;
    
        // A nonzero currentUpdateId means an upgrade is running: its name and the level it reaches
        // replace the tip, with level 0 when its config has no next level.
        if( DatabaseManager.AllianceTechnologyDatabase.currentUpdateId != 0 )
        {
            tip.SetActive( false );
            update.SetActive( true );

            AllianceTechConfig config = ConfigManager.Instance.GetConfig<AllianceTechConfig>( DatabaseManager.AllianceTechnologyDatabase.currentUpdateId );
            int level = 0;

            if( config.next != 0 )
            {
                AllianceTechConfig nextConfig = ConfigManager.Instance.GetConfig<AllianceTechConfig>( config.next );
                level = nextConfig.level;
            }

            Lbl_TipUpdate.text = string.Format( LanguageManager.Instance.GetLanguage( "AllianceTechUpdateTip" ) ,
                                                LanguageManager.Instance.GetLanguage( config.name.ToString() ) ,
                                                level );
            
            // Only the first update with an upgrade seeds startTime, the label and the timer;
            // later updates replace remainUpdateTimer and the running timer shows it on its next
            // tick.
            if( timeId == 0 )
            {
                startTime = DatabaseManager.SysTime;
                Label_Time.text = TimerUtil.SecondsToFormatTime( remainUpdateTimer );
                timeId = TimerManager.instance.Add( TimerCallBack , 1 );
            }
        }
        else
        {
            tip.SetActive( true );
            update.SetActive( false );
        }
    
        // A new list each time; RefreshVote later edits these same groups.
        list = new List<ScrollData>();
    
        // Splits the ordered list into rows of three; 7 technologies give rows 0-2 and 3-5, then a
        // last row with item 6 and two null slots.
        int count = orderList.Count / 3;
        int remain = orderList.Count % 3;
    
        for( int i = 0; i < count; i++ )
        {
            int index = i * 3;
            list.Add( new ScrollData( "AllianceItemGroup" , 560 , 196 , new AllianceTechGroup( orderList[ index ] ,
                                                                                               orderList[ index + 1 ] ,
                                                                                               orderList[ index + 2 ] ) , 0 ) );
        }
    
        if( remain > 0 )
        {
            if( remain == 1 )
            {
                // Count 1 remainder: the last technology alone.
                list.Add( new ScrollData( "AllianceItemGroup" , 560f , 196 , 
                                          new AllianceTechGroup( orderList[ orderList.Count - 1 ] , null , null ) , 0 ) );
            }
            else if( remain == 2 )
            {
                // Count 2 remainder: the last two technologies in order.
                list.Add( new ScrollData( "AllianceItemGroup" , 560f , 196 , 
                                          new AllianceTechGroup( orderList[ orderList.Count - 2 ] , 
                                                                 orderList[ orderList.Count - 1 ] ,
                                                                 null ) , 0 ) );
            }
        }
    
        scController.SetData( list , true );

        // With the detail open, reloads its technology from the database by the remembered type so
        // it shows updated values; otherwise keeps the panel hidden.
        if( TechDetail.activeSelf && currentDataType != 0 )
        {
            curData = DatabaseManager.AllianceTechnologyDatabase.GetAllianceTechDataByType( currentDataType );
            EnterResearch( curData );
        }
        else
        {
            TechDetail.SetActive( false );
        }
    }

    /// <summary>
    /// Applies a partial refresh keyed by technology type: the header is handled as in
    /// SetTechInfoList, then slots whose type appears in voteDict take the dictionary's object and
    /// rows are redrawn without being rebuilt.
    /// </summary>
    public void RefreshVote( Dictionary<int,AllianceTechnologyData> voteDict , int remainTimer )
    {
        Lbl_Score.text = MathUtil.SetDiamondNum( DatabaseManager.PlayerDatabase.Player.GetPropertyValue( eProperty.AllianceCredits ) );
        remainUpdateTimer = remainTimer;

        if( DatabaseManager.AllianceTechnologyDatabase.currentUpdateId != 0 )
        {
            tip.SetActive( false );
            update.SetActive( true );

            AllianceTechConfig config = ConfigManager.Instance.GetConfig<AllianceTechConfig>( DatabaseManager.AllianceTechnologyDatabase.currentUpdateId );
            int level = 0;

            if( config.next != 0 )
            {
                AllianceTechConfig nextConfig = ConfigManager.Instance.GetConfig<AllianceTechConfig>( config.next );
                level = nextConfig.level;
            }

            Lbl_TipUpdate.text = string.Format( LanguageManager.Instance.GetLanguage( "AllianceTechUpdateTip" ) ,
                                                LanguageManager.Instance.GetLanguage( config.name.ToString() ) ,
                                                level );
            if( timeId == 0)
            {
                startTime = DatabaseManager.SysTime;
                Label_Time.text = TimerUtil.SecondsToFormatTime( remainUpdateTimer );
                timeId = TimerManager.instance.Add( TimerCallBack , 1 );
            }
        }
        else
        {
            tip.SetActive( true );
            update.SetActive( false );
        }

        // Null checks skip the empty slots of a short last row.
        for( int i = 0; i < list.Count; i++ )
        {
            AllianceTechGroup group = (AllianceTechGroup)list[ i ].data;
            if( group.data1 != null && voteDict.ContainsKey( group.data1.type ) )
            {
                group.data1 = voteDict[group.data1.type];
            }

            if( group.data2 != null && voteDict.ContainsKey( group.data2.type ) )
            {
                group.data2 = voteDict[ group.data2.type ];
            }
            
            if( group.data3 != null && voteDict.ContainsKey( group.data3.type ) )
            {
                group.data3 = voteDict[ group.data3.type ];
            }
        }

        // Redraws the existing rows with the swapped data.
        scController.Refresh();

        if( TechDetail.activeSelf && currentDataType != 0 )
        {
            // Reopens with the refreshed data only when the open tech's type is in the dictionary.
            if( voteDict.ContainsKey( currentDataType ) )
            {
                curData = voteDict[ currentDataType ];
                EnterResearch( curData );
            }
        }
        else
        {
            TechDetail.SetActive( false );
        }
    }

    private void BackOnclick( GameObject go )
    {
        UIManager.Instance.HideView( "AllianceTechnologyView" );
        UIManager.Instance.ShowView( "AllianceManageView" );
    }

    /// <summary>
    /// Only grand or deputy leaders may request an upgrade. The checks run in order: max level, too
    /// few credits, another upgrade running; the first that fails shows its alert. When all pass,
    /// the panel closes before the request is sent.
    /// </summary>
    private void ResearchTechOnclick( GameObject go )
    {
        if( curData == null ) return;
        
        if( DatabaseManager.AllianceDatabase.getMyAlliancePosition() == (int)AlliancePosition.grand_leader ||
            DatabaseManager.AllianceDatabase.getMyAlliancePosition() == (int)AlliancePosition.deputy_leader )
        {
            if( curData.config.next == 0 )
            {
                UIManager.AlertView( LanguageManager.Instance.GetLanguage( "Max Level" ) , (int)AlertId.NORMAL );
            }
            else if( DatabaseManager.PlayerDatabase.Player.GetPropertyValue( eProperty.AllianceCredits ) < curData.config.point )
            {
                UIManager.AlertView( LanguageManager.Instance.GetLanguage( "AllianceTechLackAlertTip" ) , (int)AlertId.NORMAL );
            }
            else if( DatabaseManager.AllianceTechnologyDatabase.currentUpdateId != 0 )
            {
                UIManager.AlertView( LanguageManager.Instance.GetLanguage( "AllianceTechUpdatingAlertTip" ) , (int)AlertId.NORMAL );
            }
            else
            {
                TechDetail.SetActive( false );
                Client.Instance.ClientSender.RequestAllianceTechUpgrade( curData.type );
            }
        }
        else
        {
            UIManager.AlertView( LanguageManager.Instance.GetLanguage( "AllianceTechUpdateAlertTip" ) , (int)AlertId.NORMAL );
        }
    }

    private void VoteTechOnclick( GameObject go )
    {
        if( curData == null ) return;

        // Voting again for the type already held in currentVoteTechType alerts failure; any other
        // choice shows success at once and sends the request without waiting for a reply.
        if( DatabaseManager.AllianceTechnologyDatabase.currentVoteTechType == curData.config.type )
        {
            UIManager.AlertView( LanguageManager.Instance.GetLanguage( "AllianceTechVoteFailTip" ) , (int)AlertId.NORMAL );
        }
        else
        {
            UIManager.AlertView( LanguageManager.Instance.GetLanguage( "AllianceTechVoteSuccessTip" ) , (int)AlertId.NORMAL );
            Client.Instance.ClientSender.RequestAllianceVote( curData.type );
        }
    }

    /// <summary>
    /// Technology shown in the detail panel; null once closed, and both button handlers do nothing
    /// then.
    /// </summary>
    private AllianceTechnologyData curData;
    /// <summary>
    /// Zero means no detail is open; list updates reopen the panel only for a nonzero type.
    /// </summary>
    private int currentDataType = 0;

    /// <summary>
    /// Fills the detail panel for one technology and shows it, remembering the technology and its
    /// type for later reopening.
    /// </summary>
    public void EnterResearch( AllianceTechnologyData data )
    {
        curData = data;
        currentDataType = data.type;
        lbl_ResTip.text = LanguageManager.Instance.GetLanguage( curData.config.desc.ToString() );

        // Listed types show param as a flat bonus; others as a percentage, so param 0.5 gives
        // +50%.
        if( data.config.type == (int)AllianceTechnology.AllianceTechnologyGather ||
            data.config.type == (int)AllianceTechnology.AllianceTechnologyFortify ||
            data.config.type == (int)AllianceTechnology.AllianceTechnologyFortifydef ||
            data.config.type == (int)AllianceTechnology.AllianceTechnologyFortifyart ||
            data.config.type == (int)AllianceTechnology.AllianceTechnologyFortifycav ||
            data.config.type == (int)AllianceTechnology.AllianceTechnologyFortifyinf ||
            data.config.type == (int)AllianceTechnology.AllianceTechnologyFortifyarc )
        {
            lbl_ResCurLevel.text = "+" + data.config.param;
        }
        else
        {
            lbl_ResCurLevel.text = "+" + ( data.config.param * 100f ) + "%";
        }
        
        // Hides the next-level widgets first; only a technology with a next level turns them back
        // on, so a max-level view shows none left from an earlier one.
        icon.SetActive( false );
        lbl_Max.gameObject.SetActive( false );
        lbl_ResScore.gameObject.SetActive( false );
        Spr_Time.SetActive( false );
        lbl_ResCd.gameObject.SetActive( false );

        // With a next level, shows its bonus, its cost, its time and its level in the title.
        if( data.config.next != 0 )
        {
            AllianceTechConfig config = ConfigManager.Instance.GetConfig<AllianceTechConfig>( data.config.next );

            // Picks flat or percent format for the next level's bonus.
            if( config.type == (int)AllianceTechnology.AllianceTechnologyGather ||
                config.type == (int)AllianceTechnology.AllianceTechnologyFortify ||
                config.type == (int)AllianceTechnology.AllianceTechnologyFortifydef ||
                config.type == (int)AllianceTechnology.AllianceTechnologyFortifyart ||
                config.type == (int)AllianceTechnology.AllianceTechnologyFortifycav ||
                data.config.type == (int)AllianceTechnology.AllianceTechnologyFortifyinf ||
                data.config.type == (int)AllianceTechnology.AllianceTechnologyFortifyarc )
            {
                lbl_ResNextLevel.text = "+" + config.param;
            }
            else
            {
                lbl_ResNextLevel.text = "+" + ( config.param * 100f ) + "%";
            }

            icon.SetActive( true );
            lbl_ResScore.gameObject.SetActive( true );
            Spr_Time.SetActive( true );
            lbl_ResCd.gameObject.SetActive( true );
            lbl_ResCd.text = TimerUtil.SecondsToFormatTime( data.config.time );
            lbl_ResScore.text = MathUtil.SetDiamondNum( data.config.point );
            lbl_ResTitle.text = string.Format( LanguageManager.Instance.GetLanguage( "AllianceTechResTitle" ) , 
                                               LanguageManager.Instance.GetLanguage( curData.config.name.ToString() ) , 
                                               config.level
                                               );

            // The research button uses the normal atlas only for a grand or deputy leader with
            // enough credits while no upgrade runs, the same conditions ResearchTechOnclick
            // checks; otherwise it is grey.
            if( DatabaseManager.AllianceDatabase.getMyAlliancePosition() == (int)AlliancePosition.grand_leader ||
                DatabaseManager.AllianceDatabase.getMyAlliancePosition() == (int)AlliancePosition.deputy_leader )
            {
                if( DatabaseManager.PlayerDatabase.Player.GetPropertyValue( eProperty.AllianceCredits ) >= curData.config.point &&
                    DatabaseManager.AllianceTechnologyDatabase.currentUpdateId == 0 )
                {
                    btnResearch.atlas = ResourceManager.instance.GetAtlas( "NCommon" , "NCommon" );
                }
                else
                {
                    btnResearch.atlas = ResourceManager.instance.GetAtlas( "NCommon" , "NCommonGrey" );
                }
            }
            else
            {
                btnResearch.atlas = ResourceManager.instance.GetAtlas( "NCommon" , "NCommonGrey" );
            }
        }
        else
        {
            // At max level the title, the next-level text and the button label all read the
            // localized Max Level text, and the button is grey.
            lbl_Max.gameObject.SetActive( true );
            lbl_Max.text = LanguageManager.Instance.GetLanguage( "Max Level" );
            lbl_ResNextLevel.text = LanguageManager.Instance.GetLanguage( "Max Level" );
            lbl_ResTitle.text = LanguageManager.Instance.GetLanguage( "Max Level" );
            btnResearch.atlas = ResourceManager.instance.GetAtlas( "NCommon" , "NCommonGrey" );
        }

        ArtsConfig sprite = ConfigManager.Instance.GetConfig<ArtsConfig>( data.config.icon );

        if( sprite != null )
        {
            img_Res.spriteName = sprite.pathWithName;
        }

        // The vote badge appears only when the technology has votes.
        resVote.SetActive( false );
        if( data.voteCount > 0 )
        {
            resVote.SetActive( true );
            lbl_ResVoteCount.text = data.voteCount.ToString();
        }

        // The same test VoteTechOnclick uses to refuse: a match shows VoteTitle on a grey button,
        // otherwise NotVoteTitle on a normal one.
        if( DatabaseManager.AllianceTechnologyDatabase.currentVoteTechType == data.config.type )
        {
            lbl_ResBtnVote.text = LanguageManager.Instance.GetLanguage( "VoteTitle" );
            btnVote.atlas = ResourceManager.instance.GetAtlas( "NCommon" , "NCommonGrey" );
        }
        else
        {
            lbl_ResBtnVote.text = LanguageManager.Instance.GetLanguage( "NotVoteTitle" );
            btnVote.atlas = ResourceManager.instance.GetAtlas( "NCommon" , "NCommon" );
        }
        
        TechDetail.SetActive( true );
        
    }

    /// <summary>
    /// Clearing the type as well stops later list updates from reopening the panel.
    /// </summary>
    private void CloseResearchOnclick( GameObject go )
    {
        TechDetail.SetActive( false );
        curData = null;
        currentDataType = 0;
    }

    private int startTime;
    /// <summary>
    /// Seconds left on the running upgrade as last set by a list message, then counted down
    /// locally.
    /// </summary>
    private int remainUpdateTimer;

    /// <summary>
    /// Counts down by the SysTime elapsed since the last tick and resets the baseline each tick. A
    /// step that would go below zero is skipped, so 2 left with 3 elapsed stays at 2.
    /// </summary>
    private void TimerCallBack( int value )
    {
        int time = DatabaseManager.SysTime - startTime;
        startTime = DatabaseManager.SysTime;

        if( remainUpdateTimer - time >= 0 )
            remainUpdateTimer -= time;
        

        Label_Time.text = TimerUtil.SecondsToFormatTime( remainUpdateTimer );
    }
    
    public void RecvMsg( int cmd , params object[] data )
    {
        switch( cmd )
        {
            case (int)global::Command.MSG_TECH_LIST:
                SetTechInfoList( (List<AllianceTechnologyData>)data[ 0 ] , (int)data[ 1 ] );
                break;
            case (int)global::Command.MSG_TECH_DETAIL:
                EnterResearch( (AllianceTechnologyData)data[ 0 ] );
                break;
            case (int)global::Command.MSG_PLAYER_STATUS_NFY:
                // A player status notice hides this view and opens the main UI.
                Hiding();
                UIManager.Instance.ShowView<MainUIView>("MainUIView");
                break;
            case (int)global::Command.MSG_TECH_REFRESH:
                RefreshVote( (Dictionary<int,AllianceTechnologyData>)data[ 0 ] , (int)data[ 1 ] );
                break;
            case (int)global::Command.MSG_ESC_PROCESSIN:
                // Escape first closes an open detail panel; with none open it returns to the
                // manage view.
                if( TechDetail.activeSelf )
                {
                    TechDetail.SetActive( false );
                }
                else
                {
                    UIManager.Instance.HideView( "AllianceTechnologyView" );
                    UIManager.Instance.ShowView( "AllianceManageView" );
                }
                break;
        }
    }
    #endregion
}
