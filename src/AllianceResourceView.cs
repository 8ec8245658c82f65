/*
 * Shows one alliance resource building: its name, level and icon, how much is left against its
 * limit, the local player's collect speed and amount, and a scrolling list of the marches
 * collecting there. Enable subscribes to the resource-info message, and RecvMsg passes each
 * payload to SetData, which rebuilds the labels and the list. A pushed payload is dropped unless
 * its building key hashes the same as the key stored from the last non-push payload. SetData also
 * starts a one-second timer, and TimerCallBack uses it to count the remainder down and the
 * player's amount up between server updates. Dormancy unsubscribes, clears the list and stops that
 * timer.
 */
using UnityEngine;
using System;
using Dragon;
using System.Collections.Generic;

[UIAttribute( Layer = UILayer.Default , IsFull = true )]
public class AllianceResourceView : View, IMessage
{
    #region Attribute
    private UILabel Lbl_Title;

    private UILabel Lbl_AllianceName;

    private UILabel Lbl_CollectSpeedTitle;
    private UILabel Lbl_CollectSpeed;
    
    private UILabel Lbl_CollectAmountTitle;
    private UILabel Lbl_CollectAmount;
    
    private UISprite Icon;
    private UILabel Lbl_Level;

    private UILabel Lbl_Remain;
    
    private GameObject Btn_Remove;
    private UILabel Lbl_RemoveTitle;

    private UIPanel panel;
    private ScrollController scController;

    /// <summary>
    /// The local player's own speed from their collect record, bonus included; zero when the player
    /// has no march here.
    /// </summary>
    private int collectSpeed;
    /// <summary>
    /// Sum of every member's speed; it drives the remainder countdown and decides whether the timer
    /// starts.
    /// </summary>
    private int amountCollectSpeed;

    /// <summary>
    /// Building key adopted from the last non-push payload; pushes are matched against it and the
    /// delete request sends it.
    /// </summary>
    private byte[] bKey;
    private byte[] marchKey;
    /// <summary>
    /// Player's collected amount, advanced locally by TimerCallBack between payloads.
    /// </summary>
    private int collectNum;
    private int remainNum;
    private int limitNum;
    /// <summary>
    /// Zero means no timer is running; SetData and Dormancy both rely on this.
    /// </summary>
    private int timeId;

    /// <summary>
    /// SysTime of the last update, so each tick measures only the time elapsed since then.
    /// </summary>
    private int startTime;

    private List<ScrollData> list = new List<ScrollData>();

    #endregion

    /// <summary>
    /// Caches widgets by hierarchy path, fills the fixed localized titles, wires both buttons and
    /// registers the two prefabs named by SetData's rows.
    /// </summary>
    protected override void Start()
    {
        Lbl_Title = GetChild( "Top/Lbl_Title" ).GetComponent<UILabel>();
        Lbl_AllianceName = GetChild( "Top/CaptainGroup/Lbl_AllianceName" ).GetComponent<UILabel>();
        
        Lbl_CollectSpeedTitle = GetChild( "Top/CaptainGroup/Lbl_CollectSpeedTitle" ).GetComponent<UILabel>();
        Lbl_CollectSpeed = GetChild( "Top/CaptainGroup/Lbl_CollectSpeed" ).GetComponent<UILabel>();
        
        Lbl_CollectAmountTitle = GetChild( "Top/CaptainGroup/Lbl_CollectAmountTitle" ).GetComponent<UILabel>();
        Lbl_CollectAmount = GetChild( "Top/CaptainGroup/Lbl_CollectAmount" ).GetComponent<UILabel>();
        
        Icon = GetChild( "Top/CaptainGroup/CaptainCoord/Icon" ).GetComponent<UISprite>();
        Lbl_Level = GetChild( "Top/CaptainGroup/CaptainCoord/Lbl_Level" ).GetComponent<UILabel>();

        Lbl_Remain = GetChild( "Top/CaptainGroup/RemainInfo/Lbl_Remain" ).GetComponent<UILabel>();
        
        Btn_Remove = GetChild( "Bottom/Btn_Remove" );
        Lbl_RemoveTitle = GetChild( "Bottom/Btn_Remove/Lbl_RemoveTitle" ).GetComponent<UILabel>();

        Lbl_RemoveTitle.text = LanguageManager.Instance.GetLanguage( "BUILDINGDESTROY" );

        panel = GetChild( "Top/UIScrollView" ).GetComponent<UIPanel>();
        scController = GetChild( "Top/UIScrollView" ).GetComponent<ScrollController>();

        Lbl_CollectSpeedTitle.text = LanguageManager.Instance.GetLanguage( "AllianceResource_CollectSpeedTitle" );
        Lbl_CollectAmountTitle.text = LanguageManager.Instance.GetLanguage( "AllianceResource_CollectTitle" );
        // Placeholder until SetData writes the remainder and limit string.
        Lbl_Remain.text = LanguageManager.Instance.GetLanguage( "BUILDINGDESTROY" );

        UIEventListener.Get( GetChild( "Top/Btn_Back" ) ).onClick = OnclickBack;
        UIEventListener.Get( Btn_Remove ).onClick = OnclickRemove;

        scController.AddPrefab( "AllianceBuildDestailItem", ResourceManager.instance.GetABResource( "View", "AllianceBuildDestailItem" ) );
        scController.AddPrefab( "AllianceBuildJoinItem", ResourceManager.instance.GetABResource( "View", "AllianceBuildJoinItem" ) );
    }

    protected override void Enable( params object[] data )
    {
        scController.SetParent( scController.gameObject );

        // Subscribed only while visible; Dormancy removes the same subscription, so a hidden view
        // gets no SetData calls.
        Message.instance.Add( (int)global::Command.MSG_ALLIANCE_RESOURCE_INFO , this );
    }

    protected override void Adaptive()
    {
        UpdateScrollView();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove( (int)global::Command.MSG_ALLIANCE_RESOURCE_INFO , this );
        UIManager.Instance.RemoveLinkContentByName( "AllianceResourceView" );

        scController.Clear( true );
        if( list != null )
            list.Clear();

        // Stops the tick so it no longer updates this view, and resets the id so the next SetData
        // can start a new timer.
        if( timeId != 0 )
        {
            TimerManager.instance.Remove( timeId );
            timeId = 0;
        }
    }
    
    public override void Destroy()
    {
        scController.Dispose();
    }

    private void UpdateScrollView()
    {
        // Stretches the panel by the device's extra height and recentres it: design 1136, device
        // 1280 and panel 600 give extra 144, height 744 and centre -372.
        int lastScreenHeight = GameMain.deviceHeight - GameMain.designHeight;
        
        panel.SetRect( 0,
                       -( lastScreenHeight + panel.height ) * 0.5f,
                       panel.width,
                       panel.height + lastScreenHeight
                       );
    }

    private void SetData( PBAllianceResourceInfo resourcecollectinfo , List<PBMemCollectInfo> memscollectinfo , bool isPush )
    {
        // A non-push payload adopts its key; a push applies only when its key hashes to the stored
        // one, so updates for another building are ignored.
        if( !isPush )
        {
            bKey = resourcecollectinfo.bkey;
        }
        else
        {
            if( GameUtils.GetHashCode( bKey ) != GameUtils.GetHashCode( resourcecollectinfo.bkey ) )
                return;
        }
        
        AllianceBuildingConfig config = DatabaseManager.AllianceBuildDatabase.GetBuildConfig( resourcecollectinfo.bid );

        Lbl_Title.text = LanguageManager.Instance.GetLanguage( config.name.ToString() );
        Lbl_AllianceName.text = GameUtils.BytesToString( resourcecollectinfo.alliancename );

        ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>( config.icon );
        {
            if( artsConfig != null )
                Icon.spriteName = artsConfig.pathWithName;
        }

        Lbl_Level.text = "Lv." + config.level;

        remainNum = resourcecollectinfo.last;
        limitNum = resourcecollectinfo.limit;

        Lbl_Remain.text = string.Format( LanguageManager.Instance.GetLanguage( "AllianceResource_RamainTitle" ) , remainNum , limitNum );

        // collect
        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        int alliancepos = DatabaseManager.PlayerDatabase.Player.alliancePos;

        PBMemCollectInfo myCollectInfo = null;
        // Reset before scanning, so a payload without the player's record shows zeros.
        amountCollectSpeed = 0;
        collectNum = 0;
        collectSpeed = 0;
        int collectMainloopTimes = 0;

        // One pass finds the player's record by uid and sums all speeds; speeds 5, 3 and 2 give a
        // total of 10.
        for( int i = 0; i < memscollectinfo.Count; i++ )
        {
            if( uid == memscollectinfo[ i ].marchinfo.uid )
                myCollectInfo = memscollectinfo[ i ];
            amountCollectSpeed += memscollectinfo[ i ].speed;
        }

        if( myCollectInfo != null )
        {
            marchKey = myCollectInfo.marchinfo.key;
            collectNum = myCollectInfo.current;
            collectSpeed = myCollectInfo.speed;
            collectMainloopTimes = myCollectInfo.speedadd;
        }

        // speedadd is shown separately as a bonus: the black part is speed minus speedadd, the
        // green part is speedadd, both times 3600, in NGUI colour tags. Speed 12 with speedadd 2
        // shows 36000 then +7200.
        string collectSpeedOut = string.Format( "[000000]{0}[-]" , MathUtil.SetDiamondNum( ( collectSpeed - collectMainloopTimes ) * 3600 ) );

        if( collectMainloopTimes > 0 )
            collectSpeedOut = collectSpeedOut + string.Format( "[76FF78]  +{0}[-]" , MathUtil.SetDiamondNum( collectMainloopTimes * 3600 ) );

        Lbl_CollectSpeed.text = string.Format( "[000000]{0}[-]" ,
                                               string.Format( LanguageManager.Instance.GetLanguage( "MapCollectSpeed" ) ,
                                                              collectSpeedOut
                                                              ) 
                                               );
        Lbl_CollectAmount.text = collectNum.ToString();

        Btn_Remove.SetActive( true );
        // Position value 3 hides the remove button; every other position shows it.
        if( alliancepos == 3 )
        {
            Btn_Remove.SetActive( false );
        }

        // Restarting the baseline here keeps the timer from counting time already covered by this
        // payload.
        startTime = DatabaseManager.SysTime;
        // A timer starts only when none runs and something is being collected; a later payload
        // with zero total speed leaves a running timer in place.
        if( timeId == 0 && amountCollectSpeed > 0 )
        {
            timeId = TimerManager.instance.Add( TimerCallBack , 1 );
        }
        
        scController.Clear( true );
        if( list != null ) 
            list.Clear();

        AlliBuildArmyInfo info = null;
        ScrollData data = null;
        int itemIndex = 0;
        int itemHeight = 0;
        string tags = LanguageManager.Instance.GetLanguage( "MapBattleQueueCollecting" );

        // Row order: the player's march first, then other members in payload order, then a join
        // row only when the player is not collecting. Each row's height adds a 10-unit gap.
        if( myCollectInfo != null )
        {
            info = new AlliBuildArmyInfo( myCollectInfo.marchinfo , tags , false , true , 1 , bKey , itemIndex++ );
            itemHeight = info.height + 10;
            data = new ScrollData( "AllianceBuildDestailItem" , 610 , itemHeight , info , -305 );
            list.Add( data );
        }
        
        for( int i = 0; i < memscollectinfo.Count; i++ )
        {
            if( uid == memscollectinfo[ i ].marchinfo.uid )
                continue;

            info = new AlliBuildArmyInfo( memscollectinfo[ i ].marchinfo , tags , false , true , 1 , bKey , itemIndex++ );
            itemHeight = info.height + 10;
            data = new ScrollData( "AllianceBuildDestailItem" , 610 , itemHeight , info , -305 );
            list.Add( data );
        }

        if( myCollectInfo == null )
        {
            info = new AlliBuildArmyInfo( true , 1 , itemIndex++ , ConstructionType.Collecting , resourcecollectinfo.x , resourcecollectinfo.y );
            itemHeight = info.height + 10;
            list.Add( new ScrollData( "AllianceBuildJoinItem" , 610 , itemHeight , info , -305 ) );
        }

        scController.SetData( list , true );
    }

    private void TimerCallBack( int value )
    {
        // Remainder drops by total speed times elapsed time; remain 100 with speed 10 after 3
        // units becomes 70.
        int time = DatabaseManager.SysTime - startTime;
        int lastNum = remainNum;
        remainNum -= ( amountCollectSpeed * time );

        if( remainNum <= 0 && amountCollectSpeed > 0 )
        {
            // Integer division: lastNum 25 with speed 10 gives 2, so the amount shown becomes
            // collectNum times 2 before the view closes.
            int over = lastNum / amountCollectSpeed;
            Lbl_Remain.text = string.Format( LanguageManager.Instance.GetLanguage( "AllianceResource_RamainTitle" ) , 
                                             0 ,
                                             limitNum
                                             );
            Lbl_CollectAmount.text = ( collectNum * over ).ToString();
            UIManager.Instance.HideView( "AllianceResourceView" );
            UIManager.Instance.ShowView( "MainUIView" );
            // This path returns before startTime is refreshed.
            return;
        }
        else
        {
            // Own amount rises by own speed times elapsed time.
            collectNum += ( collectSpeed * time );
            Lbl_CollectAmount.text = collectNum.ToString();
            Lbl_Remain.text = string.Format( LanguageManager.Instance.GetLanguage( "AllianceResource_RamainTitle" ) ,
                                             remainNum , 
                                             limitNum
                                             );
        }

        startTime = DatabaseManager.SysTime;
    }
    
    private void OnclickBack( GameObject go )
    {
        UIManager.Instance.HideView( "AllianceResourceView" );
        UIManager.Instance.ShowView( "MainUIView");
    }

    private void OnclickRemove( GameObject go )
    {
        // The dialog's callback sends the delete with the stored key and leaves for the main view.
        UIManager.Dialog( string.Empty, 
                          LanguageManager.Instance.GetLanguage( "DestoryAlliBuildConfirm" ) ,  
                          null,
                          () => {
                              Client.Instance.ClientSender.AllianceBuildDelReq( bKey );
                              UIManager.Instance.HideView( "AllianceResourceView" );
                              UIManager.Instance.ShowView( "MainUIView");
                          }, true
                      );
    }
    
    public void RecvMsg( int cmd , params object[] data )
    {
        switch( cmd )
        {
            case (int)global::Command.MSG_ALLIANCE_RESOURCE_INFO:
                // Payload order: resource info, member list, then the push flag.
                SetData( (PBAllianceResourceInfo)data[0] , (List<PBMemCollectInfo>)data[1] , (bool)data[2] );
                break;
        }
    }
}
