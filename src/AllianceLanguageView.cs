/*
 * Shows a pooled list of alliance languages with one marked as selected. Each Enable builds an
 * AllianceLanguageItem per language, naming each object after its loop index, and Dormancy returns
 * them all to the pool. A click broadcasts AllianceSetLanguage, which the view answers by clearing
 * the highlight on every grid child. The item then highlights itself, hides the view and passes on
 * its index.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllianceLanguageItem
{
    // 每一条语言的物体
    private  GameObject obj;
    private Transform mTrans;

    private UISprite _SprChanged;   //用来标识当前选中的语言

    private UILabel _LabLanguage;   // 显示各种语言的标签

    // 点击后的选中效果节点
    private GameObject _boardNormal;
    private GameObject _boardLight;

    public AllianceLanguageItem(GameObject obj)
    {
        this.obj = obj;
        mTrans = obj.transform;

        _SprChanged = mTrans.Find("Spr_ischange").GetComponent<UISprite>();

        _LabLanguage = mTrans.Find("Lab_language").GetComponent<UILabel>();

        _boardNormal = mTrans.Find("Spr_Board").gameObject;
        _boardLight = mTrans.Find("Spr_Board_Light").gameObject;

        _SprChanged.gameObject.SetActive(false);

        // The handler is added with += each time an item is built, and Dispose removes it,
        // so a reused pooled object keeps only one click handler.
        UIEventListener.Get(this.obj).onClick += OnClickLanguage;
    }

    /// <summary>
    /// A null config gets the localized "AllLanguage" text instead of a name. Both selection nodes
    /// are switched off here so that a reused pooled object starts unselected.
    /// </summary>
    public void SetData(LanguageTypeConfig cfg)
    {
        // 默认全部选择，和后台规定的语言种类不一样， 自行设置
        if (cfg == null)
        {
            _LabLanguage.text = LanguageManager.Instance.GetLanguage("AllLanguage");
        }
        else
        { 
            _LabLanguage.text = cfg.name;
        }

        _SprChanged.gameObject.SetActive(false);
        _boardLight.gameObject.SetActive(false);
    }


    // 点击第i条语言后要进行的操作
    void OnClickLanguage(GameObject go)
    { 
        //先发送消息， 把之前选中语言的那一个取消选中
        Message.instance.Send((int)MessageID.AllianceSetLanguage);

        // 在把这一个设置为选中
        _SprChanged.gameObject.SetActive(true);

        _boardLight.gameObject.SetActive(true);

        // The AllianceView check picks the outcome. With it showing, the index parsed from the
        // object name, which ShowlanguageItem set to the loop index, goes to the server as a
        // language change; otherwise it is broadcast as AllianceSelectLanguage. int.Parse throws
        // if the object name is not a number.
        UIManager.Instance.HideView("AllianceLanguageView");
        
        // 如果是从AllianceView界面进入到这个界面的就要做出修改语言的处理
        if (UIManager.Instance.IsShowView("AllianceView"))
        {

            // 先找到对应的语言Id, 这个Id 对应后台语言的key
            Client.Instance.ClientSender.AllianceModifyLanguage(int.Parse(go.name));
        }
        else
        {
            Message.instance.Send((int)MessageID.AllianceSelectLanguage, int.Parse(go.name));
        }
    }

    // 回收到缓冲池
    public void Dispose()
    {
         UIEventListener.Get(this.obj).onClick -= OnClickLanguage;
         this.obj.SetActive(false);
         PoolManager.Instance.AddToPool("AllianceLanguageItem", this.obj);
    }
}

[UIAttribute(Layer = UILayer.Pupop, IsFull = false)]
public class AllianceLanguageView : View,IMessage
{
    // 点击进行关闭当前界面
    private GameObject _BtnClose;

   //界面显示的标题 --- 联盟语言
    private UILabel _LabTitle;

    // 语言的容器

    private UIGrid mGrid;

    // 记录当前的索引
    private int languageIndex;

    // 联盟语言项目
    private List<AllianceLanguageItem> mList;

    protected override void Start()
    {
        _BtnClose = GetChild("Center/Mask");
       
        _LabTitle = GetChild("Center/Title/Lab_Title").GetComponent<UILabel>();

        mGrid = GetChild("Center/Scroll/Grid").GetComponent<UIGrid>();

        _LabTitle.text = LanguageManager.Instance.GetLanguage("ChoiceLanguage");
        
        UIEventListener.Get(_BtnClose).onClick += OnClickClose;

        mList = new List<AllianceLanguageItem>();
    }

    /// <summary>
    /// languageIndex changes only when data is passed, so an Enable with no arguments highlights
    /// the index used last time, or 0 the first time.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        // 传过来的第一个参数 ---用于标识当前语言

        if (data.Length > 0)
        {
            languageIndex = (int)data[0];

        }
       

        Message.instance.Add((int)MessageID.AllianceSetLanguage, this);

        ShowlanguageItem();

    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.AllianceSetLanguage, this);

        ClearItem();

    }

    public void RecvMsg(int cmd, params object[] data)
    {


        switch (cmd)
        {
            case (int)MessageID.AllianceSetLanguage:
                // Clears both selection nodes on every grid child by the same node names the item
                // uses; the clicked item turns its own nodes back on after sending this message.
                for (int i = 0; i < mGrid.GetChildList().Count; i++)
                {
                    mGrid.GetChild(i).Find("Spr_ischange").gameObject.SetActive(false);
                    mGrid.GetChild(i).Find("Spr_Board_Light").gameObject.SetActive(false);
                }
                break;

        }
    }



    // 显示联盟的语言种类
    void ShowlanguageItem(){

        // The loop runs from 0 through GetlanguageCount inclusive, so a count of 5 builds six
        // items named "0" to "5". Any index whose Getlanguagetype result is null shows the
        // all-languages label.
        for (int i = 0; i <= DatabaseManager.LanguageDatabase.GetlanguageCount(); i++) {
			GameObject t = PoolManager.Instance.GetAtPool("View", "AllianceLanguageItem", mGrid.transform);
			t.name =i.ToString();
			AllianceLanguageItem alitem = new AllianceLanguageItem(t);
			LanguageTypeConfig config = DatabaseManager.LanguageDatabase.Getlanguagetype (i);
			alitem.SetData (config);

			mList.Add (alitem);
		}

        mGrid.Reposition();

		mGrid.GetChild (languageIndex).Find("Spr_ischange").gameObject.SetActive(true);
		mGrid.GetChild (languageIndex).Find("Spr_Board_Light").gameObject.SetActive(true);
	
	}

   
    void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("AllianceLanguageView");

      
    }

    // 清除掉缓冲池中的东西
	void ClearItem(){
	
		for (int i = 0; i < mList.Count; i++) {
			mList[i].Dispose ();		
		
		}
		
		mList.Clear ();
	}


}
