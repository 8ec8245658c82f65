/*
 * Shows the dragon that just hatched and lets the player accept it or give it away. Start must run
 * first: it caches the widgets and binds the buttons. Enable then reads the dragon id and value
 * from the dragon cliff database, fills the name and bonus labels, and loads the matching dragon
 * prefab under the container. Accepting sends a get-dragon request and hides the view, and a
 * negative value asks for confirmation first. Dormancy flags the database, destroys the loaded
 * model and drops the two guide steps that Enable attached.
 */
#region Using

using UnityEngine;

#endregion Using

[UIAttribute(Layer = UILayer.Secondary)]
public class AcceptDragonView: View
{
    #region UIName

    private UILabel _mDragonNameLabel;

    private UILabel _mDragonAddLabel;

    private UILabel _mDragonDesLabel;

    private UILabel _mAcceptLabel;

    private UILabel _mGiveLabel;

    private UILabel _mTitleLabel;

    private GameObject _mAcceptBtn;

    private GameObject _mGiveBtn;

    private GameObject _mBackBtn;

    private UISprite _tipGameObject;

    private GameObject _mDragonMode;

    #endregion UIName

    #region 数据

    /// <summary>
    /// Assigned in Enable. AcceptCallBack and Dormancy both read it, so they depend on Enable
    /// having run.
    /// </summary>
    private DragonCliffDatabase database;

    /// <summary>
    /// The instantiated dragon. ShowDragonModel destroys any earlier one before creating a new one,
    /// and Clear destroys it on dormancy.
    /// </summary>
    private GameObject dragonModel;

    private DragonConfig cfg;

    private TweenPosition tweenPosition;

    //新手引导    
    private GameObject guideGameObject;

    #endregion 数据

    protected override void Start()
    {
        _mDragonNameLabel = GetChild("Center/Sprite/Lab_DragonName").GetComponent<UILabel>();
        _mDragonAddLabel = GetChild("Center/Sprite/Lab_Add").GetComponent<UILabel>();
        _mDragonDesLabel = GetChild("Center/Sprite/Lab_Des").GetComponent<UILabel>();
        _mAcceptLabel = GetChild("Center/Btn_Accept/Label").GetComponent<UILabel>();
        _mGiveLabel = GetChild("Center/Btn_Give/Label").GetComponent<UILabel>();
        _mTitleLabel = GetChild("Center/Spr_Title/Lab_Title").GetComponent<UILabel>();
 
        _mAcceptBtn = GetChild("Center/Btn_Accept").gameObject;
        _mGiveBtn = GetChild("Center/Btn_Give").gameObject;
        _mDragonMode = GetChild("Center/Container").gameObject;
        _mBackBtn = GetChild("Top/Mask").gameObject;

        guideGameObject = GetChild("Center/Sprite").gameObject;
        _tipGameObject = GetChild("Center/Sprite/Lab_DragonName/Sprite").GetComponent<UISprite>();
        tweenPosition = GetChild("Center").GetComponent<TweenPosition>();
        // Handlers are bound once here, so Enable can run many times without binding them again.
        UIEventListener.Get(_mAcceptBtn).onClick = AcceptCallBack;
        UIEventListener.Get(_mGiveBtn).onClick = GiveCallBack;
        UIEventListener.Get(_mBackBtn).onClick = BackCallBack;
        UIEventListener.Get(guideGameObject).onClick = guideGameObjectCallBack;
        _mTitleLabel.text = LanguageManager.Instance.GetLanguage("DragonEggHatch");
        _mAcceptLabel.text = LanguageManager.Instance.GetLanguage("AcceptDragon");
        _mGiveLabel.text = LanguageManager.Instance.GetLanguage("GiveOther");
        base.Start();
    }

    private void guideGameObjectCallBack(GameObject go)
    {

    }

     

    #region  按钮回调

    private void BackCallBack(GameObject go)
    {

        //如果有新手引导，则返回。此处是规避策划需求：点击空白处返回 
        if (GuideManager.instance.IsOtherGuide)
        {
            return;
        }

        // Unlinks the view before hiding it, then broadcasts message 6082.
        UIManager.Instance.RemoveLinkContentByName("AcceptDragonView");
        UIManager.Instance.HideView("AcceptDragonView");
        Message.instance.Send(6082);
    }

    private void GiveCallBack(GameObject go)
    {
        //如果有新手引导，则返回。此处是规避策划需求：点击空白处返回 
        if (GuideManager.instance.IsOtherGuide)
        {
            return;
        }
        // Only sends the request and leaves this view open.
        Client.Instance.ClientSender.UserSendDragonInfoReq();
    }

    private void AcceptCallBack(GameObject go)
    {

        // A count of zero or less skips both accept paths and shows the DragonIsFull alert
        // instead.
        if (database.MyDragonCount > 0)
        {
            // A negative value, which ShowDragon shows with the down icon, needs confirmation. The
            // dialog gets callback1, which only closes the dialog, and callback, paired with the
            // OK text, which sends the request. A value of zero or more accepts at once.
            if (database.fDragonValue < 0)
            {
                /**孵化提示信息*/
                string msg = string.Format(LanguageManager.Instance.GetLanguage("AcceptTip"),
                   database.GetDragonMsgById(database.iDragonID));
                UIManager.Dialog(string.Empty, msg, LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21"), callback1, LanguageManager.Instance.GetLanguage("OK"), callback, true);
            }
            else {
                // Sends the request first, then unlinks and hides the view in the same order
                // BackCallBack uses.
                Client.Instance.ClientSender.UserGetDragonReq();
                UIManager.Instance.RemoveLinkContentByName("AcceptDragonView");
             UIManager.Instance.HideView("AcceptDragonView");
        
            }
             
            
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("DragonIsFull"), 260);
        }

    }

    /// <summary>
    /// Confirmed path from the dialog: sends the same request as the direct path and hides this
    /// view.
    /// </summary>
    private void callback()
    {
        Client.Instance.ClientSender.UserGetDragonReq();
        UIManager.Instance.HideView("AcceptDragonView");
    }

    private void callback1()
    {
        UIManager.Instance.HideView<DialogView>("DialogView");

    }

    #endregion  按钮回调
    protected override void Enable(params object[] data)
    {
        // A zero duration makes PlayReverse snap the panel to its start at once. Restoring 0.5
        // then slides it in over half a second on every enable.
        tweenPosition.duration = 0f;
        tweenPosition.PlayReverse();
        tweenPosition.duration = 0.5f;
        tweenPosition.PlayForward();

        // Guide steps 218 and 220 go to the info panel and the accept button through TimerManager
        // with 0.5, the same as the tween's duration. Dormancy removes both ids.
        TimerManager.instance.Add((value) => 
        {
            GuideManager.instance.Add(218, this.guideGameObject);
            GuideManager.instance.Add(220, _mAcceptBtn);
        },0.5f,1);
        // Must be set before ShowDragon, which reads iDragonID and fDragonValue from it.
        database = DatabaseManager.DragonCliffDatabase;
        ShowDragon();
       
    }

    private void ShowDragon()
    {
        cfg = database.GetConfig(database.iDragonID);

        // cfg.name holds language keys, and the label joins the translations of its first two
        // entries.
        _mDragonNameLabel.text = LanguageManager.Instance.GetLanguage(cfg.name[0].ToString())+LanguageManager.Instance.GetLanguage(cfg.name[1].ToString());
        _mDragonNameLabel.color = DatabaseManager.MissionDatabase.GetNameColor((eItemQuality)(byte)cfg.colour);

        // 龙的攻击力增加文本
        string flag = string.Empty;
        string format = string.Empty;
        format = LanguageManager.Instance.GetLanguage(cfg.description[0].ToString());
        // The stored value is ten times the shown percentage. For example, 150 gives a rate of 15,
        // shown as "+15%" with the up icon, and -50 gives -5, shown as "-5%" because the minus
        // sign comes from the number itself.
        float rate = database.fDragonValue / 10;

        // Zero falls into the else branch, so a dragon with no bonus gets the red down text and
        // icon.
        if (rate > 0)
        {

            // The bracket codes are colour markup inside the label text, green here and red below,
            // each closed by [-]. The description format receives the coloured word and the rate.
            flag = string.Format("[27FF28FF]{0}[-]", LanguageManager.Instance.GetLanguage("Dragon_up"));
            _mDragonDesLabel.text = string.Format(format, flag, rate);
            _mDragonAddLabel.text = "+" + rate + "%" + database.GetDragonMsgById(database.iDragonID);
            _tipGameObject.spriteName = "icon_up";
        } else {
            flag = string.Format("[ff0000]{0}[-]", LanguageManager.Instance.GetLanguage("Dragon_down"));
            _mDragonDesLabel.text = string.Format(format, flag, rate);
            _mDragonAddLabel.text = rate + "%" + database.GetDragonMsgById(database.iDragonID);
            _tipGameObject.spriteName = "icon_down";
        }

        ShowDragonModel();
    }

    private void ShowDragonModel()
    {
        string path = null;
        string modId = string.Empty;

        DragonCliffDatabase _dragoncliffDatabase = DatabaseManager.DragonCliffDatabase;
        DragonConfig tableCfg = _dragoncliffDatabase.GetConfig(_dragoncliffDatabase.iDragonID);

        if (tableCfg != null)
        {

            ArtsConfig artsCfg = ConfigManager.Instance.GetConfig<ArtsConfig>(tableCfg.mod);
            if (artsCfg != null)
            {
                path = "Prefabs/Dragon_UI/" + artsCfg.pathWithName;
            }
            // The last character of pathWithName is parsed as a number. A name ending in 7 gives
            // 7, which picks the flying placement below, and one ending in 3 keeps the ground
            // values.
            modId = artsCfg.pathWithName[artsCfg.pathWithName.Length - 1].ToString();

            // Destroying the earlier model first means that showing the view again never leaves
            // two dragons under the container.
            if (dragonModel != null)
            {

                Object.DestroyImmediate(dragonModel);
            }

            dragonModel = Resources.Load(path) as GameObject;
            dragonModel = GameObject.Instantiate(dragonModel) as GameObject;
            TransformUtil.Reset(dragonModel.transform, _mDragonMode.transform);
            
            //这几个龙用空中飞行的数值
            if (int.Parse(modId) > 5)
            {
                dragonModel.transform.localPosition = new Vector3(0, -420, -500);
                dragonModel.transform.eulerAngles = new Vector3(0, -150, 0);
                dragonModel.transform.localScale = new Vector3(120, 120, 120);
            }
            else
            {
                dragonModel.transform.localPosition = new Vector3(0f, 55, -500f);
                dragonModel.transform.eulerAngles = new Vector3(0f, -133f, 0f);
                dragonModel.transform.localScale = new Vector3(18, 18, 18);
            }
            dragonModel.SetActive(true);
            Animator animator = dragonModel.GetComponent<Animator>();
            animator.SetTrigger("Showfly");
        }
    }

	protected override void Dormancy()
	{
		database.isAttack = true;

		Clear ();

		GuideManager.instance.Remove (218);

		GuideManager.instance.Remove (220);

		base.Dormancy();
	}

    private void Clear()
    {

        // Nulling the field after destroying the model lets ShowDragonModel's null check skip a
        // second destroy.
        if (dragonModel != null)
        {
            Object.DestroyImmediate(dragonModel);
            dragonModel = null;
        }
        
    }

}
