/*
 * Plays a chest-opening effect and then lists the newly obtained equipment. Enable loads the
 * effect picked by data[0] and starts a 1.2 second one-shot timer. CheckShowItem then fills the
 * grid with one pooled item per new piece, each driven by its own repeating timer, and scales the
 * panel in. The receive button commits the new equipment, scales the panel out and hides the view
 * 0.3 seconds later. Dormancy, through CloseBox, destroys the effect, disposes the items and
 * removes their timers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dragon;

/// <summary>
/// 开宝箱得到装备
/// </summary>
[UI(Layer = UILayer.Secondary, IsFull = true)]
public class UIBoxView : View
{
    GameObject _mBoxPos;
    UIScrollView _mUiScrollView;
    UIGrid _mUiGrid;
    GameObject _mReceiveBtn;
    UILabel _mReceiveLabel;
    GameObject box;
    GameObject box_UI;
    GameObject _mBackBtn;
    int index;
    List<PBEquipment> list;
    List<SmithyEquipItem> itemList;
    TweenScale tweenScale;
    UILabel _mUiLabel;
    GameObject _smithGameObject;
    protected override void Start()
    {
        _mUiScrollView = GetChild("Top/TweenScale/Scroll View").GetComponent<UIScrollView>();
        _mUiGrid = GetChild("Top/TweenScale/Scroll View/Grid").GetComponent<UIGrid>();
        tweenScale = GetChild("Top/TweenScale").GetComponent<TweenScale>();
        _mBoxPos = GetChild("Bottom/BoxPos").gameObject;
        _mReceiveBtn = GetChild("Bottom/Btn_Receive").gameObject;
        _mReceiveLabel = GetChild("Bottom/Btn_Receive/Lab_Receive").GetComponent<UILabel>();
        _mUiLabel = GetChild("Top/Spr_TopBg/Label").GetComponent<UILabel>();
        _smithGameObject = GetChild("Top/Spr_TopBg/Sprite").gameObject;
        UIEventListener.Get(_mReceiveBtn).onClick = new UIEventListener.VoidDelegate(ReceiveCallBack);
        _mReceiveLabel.text = LanguageManager.Instance.GetLanguage("ReceiveEquip");

        itemList = new List<SmithyEquipItem>();
    }

    /// <summary>
    /// Codes returned by TimerManager.Add for the per-item timers, kept so they can be removed
    /// later.
    /// </summary>
    List<int> timeCodes = new List<int>();

    /// <summary>
    /// Runs CheckShowItem once, 1.2 seconds after the view opens.
    /// </summary>
    void SetTime()
    {
        TimerManager.instance.Add(delegate (int value)
        {
            CheckShowItem();
        }, 1.2f, 1, false);
    }

    void CheckShowItem()
    {
        SoundManager.instance.Play((int)SoundIdType.openBox, null);
        SoundManager.instance.Play((int)SoundIdType.itemCome, null);
        // A zero-duration reverse snaps the panel to its start scale before the 0.5 second forward
        // play below.
        tweenScale.duration = 0;
        tweenScale.PlayReverse(); 
        itemList.Clear();
        list = DatabaseManager.EquipmentDatabase.GetNewEquipment();
        _smithGameObject.gameObject.SetActive(true);
        string str = DatabaseManager.EquipmentDatabase.forgingValues.ToString();
        // The label anchor offset is 1 minus the text length, so a forging value of 120 gives -2.
        _mUiLabel.text = str;
        //数字位置移动
        TransformUtil.SetLabelAnchor(_smithGameObject.transform, _mUiLabel.transform, 3, -str.Length + 1);
        // i holds the count and j is the index, which SetItem also receives.
        for (int i = list.Count, j = 0; j < i; j++)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "SmithyEquipItem", _mUiGrid.transform);
            var item = new SmithyEquipItem(go);
            itemList.Add(item);
            item.SetItem(list[j], j);
            // Each item gets its own repeating timer; every code is kept so CloseBox removes them
            // all.
            timeCodes.Add(TimerManager.instance.Add(delegate (int value) { item.SetTimer(); }, 0.001f, int.MaxValue, true));
        }
        tweenScale.duration = 0.5f;
        tweenScale.PlayForward();
        _mUiGrid.repositionNow = true;
    }


    protected override void Enable(params object[] data)
    {
        SoundManager.instance.Play((int)SoundIdType.getBox, null);
        // The panel is parked below the screen while the chest effect plays.
        tweenScale.transform.localPosition = new Vector3(0, -768f, 0);
        _smithGameObject.gameObject.SetActive(false);
        _mUiLabel.text = string.Empty;
        // data[0] must be a boxed int chest index.
        index = (int)data[0];
        SetOpenBox(index);
        SetTime();
    }

    protected override void Dormancy()
    {
        CloseBox();
        _smithGameObject.gameObject.SetActive(false);
        _mUiLabel.text = string.Empty;
    }

    protected override void Adaptive()
    {
        // Extra device height above the design height moves the box up. For example, a gap of 198
        // exceeds 150 and gives y 267, otherwise y is 167.
        int height = GameMain.deviceHeight - GameMain.designHeight;
        if (height > 150) {
            _mBoxPos.transform.localPosition = new Vector3(0, 267, - 10);
        } else {
            _mBoxPos.transform.localPosition = new Vector3(0, 167, -10);
        }
    }

    void ReceiveCallBack(GameObject go)
    {
        DatabaseManager.EquipmentDatabase.SetAddNewEquipment();
        tweenScale.transform.localPosition = new Vector3(227f, -938f, 0);
        tweenScale.duration = 0.3f;
        tweenScale.PlayReverse();
        // The coroutine runs on the tween's component, and its 0.3 second wait matches the reverse
        // duration set just above.
        tweenScale.StartCoroutine(CloseUI());
    }
    IEnumerator CloseUI()
    {
        yield return new WaitForSeconds(0.3f);
        UIManager.Instance.HideView("UIBoxView");
    }

    void SetOpenBox(int index)
    {
        string name = string.Empty;

        // Indexes 1 to 3 choose an effect prefab; any other value leaves the name empty.
        if (index == 1) {
            name = "Eft_UI_Baoxiang_tie";
        }
        else if (index == 2) {
            name = "Eft_UI_Baoxiang_yin";
        } else if (index == 3) {
            name = "Eft_UI_Baoxiang_jin";
        }
        GetBoxEff(name);
    }

    void GetBoxEff(string name)
    {
        // Any earlier effect, items and timers are torn down before the new effect loads.
        if (box != null) {
            CloseBox();
        }
        box = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Effect/" + name)) as GameObject;
        if (box != null) {
            box.transform.parent = _mBoxPos.transform;
            box.transform.localPosition = new Vector3(0f, -52, -174);
            box.transform.localRotation = new Quaternion(0, -180, 20, 0);
            box.transform.localScale = new Vector3(80, 80, 80);
        } 
    }


    void CloseBox()
    {
        // box is not set to null here, but a destroyed Unity object compares equal to null, so
        // GetBoxEff's check treats it as gone. box_UI is destroyed only together with box.
        if (box != null) {
            UnityEngine.Object.DestroyImmediate(box);
            UnityEngine.Object.DestroyImmediate(box_UI);
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].Dispose();
        }
        list = null;
        // Removes every per-item timer added in CheckShowItem and empties the list for the next
        // opening.
        for (int i = 0; i < timeCodes.Count; i++)
        {
            TimerManager.instance.Remove(timeCodes[i]);
        }
        timeCodes.Clear();

    }
}
