/*
 * Scroll entry for one market record. SetData shows the name and event text and, unless nEvent is
 * 4, adds one pooled resource row to the grid for each of gold, wood, stone and steel above zero.
 * It also sizes the border to the entry. The collider is fitted to the size given by the
 * ScrollData, whose height MarketDetailsView derives from the same resource tests. SetData only
 * adds rows, so Clear must return them to the pool before the entry is reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarketDetailsHeadItem : ScrollItem
{
    private GameObject mGameObject;
    private Transform mTransform;
    private BoxCollider collider;

    private UILabel nameLab;
    private UILabel stateLab;
    private GameObject borderObj;
    private UISprite borderSp;

    private UIGrid grid;

    /// <summary>
    /// Pooled resource rows added by SetResItem, kept so Clear can return each one to the pool.
    /// </summary>
    private List<GameObject> objList;

    private Dragon.UserMarketMoreInfo mData;

    private void Awake()
    {
        mGameObject = gameObject;
        mTransform = transform;

        collider = mTransform.GetComponent<BoxCollider>();
        nameLab = mTransform.Find("Name").GetComponent<UILabel>();
        stateLab = mTransform.Find("State").GetComponent<UILabel>();
        borderObj = mTransform.Find("Border").gameObject;
        borderSp = borderObj.GetComponent<UISprite>();
        grid = mTransform.Find("Grid").GetComponent<UIGrid>();
        objList = new List<GameObject>();
    }

    public override void SetData(ScrollData data)
    {
        int index = 0;
        mData = (Dragon.UserMarketMoreInfo)data.data;
        // A name that converts to "0" is replaced by the localized CofCTitle text.
        nameLab.text = GameUtils.BytesToString(mData.sName).Equals("0") ? LanguageManager.Instance.GetLanguage("CofCTitle") : GameUtils.BytesToString(mData.sName);
        // The text key is MarketState followed by nEvent, for example MarketState2 for event 2.
        stateLab.text = LanguageManager.Instance.GetLanguage("MarketState" + mData.nEvent);
        if (mData.nEvent != 4)
        {
            // index counts only the rows added so far, so positions follow the nonzero resources;
            // with gold 0 and wood 50, wood gets index 0.
            if (mData.nGold > 0)
            {
                SetResItem(eProperty.Gold, mData.nGold, index);
                ++index;
            }
            if (mData.nWood > 0)
            {
                SetResItem(eProperty.Wood, mData.nWood, index);
                ++index;
            }
            if (mData.nStone > 0)
            {
                SetResItem(eProperty.Stone, mData.nStone, index);
                ++index;
            }
            if (mData.nSteel > 0)
            {
                SetResItem(eProperty.IronOre, mData.nSteel, index);
            }
            // The border is 10 shorter than the entry. For example, an entry with three resources
            // is 151 tall, so its border is 141.
            borderSp.height = (int)data.height - 10;
            borderObj.SetActive(true);
        }
        else
        {
            borderObj.SetActive(false);
        }

        collider.size = new Vector3(data.width, data.height);
        // A centre of half the width right and half the height down makes the box span from the
        // entry origin to its full width and height.
        collider.center = new Vector3(data.width * 0.5f, -data.height * 0.5f);
        mGameObject.SetActive(true);

        grid.repositionNow = true;
        grid.Reposition();
    }

    private void SetResItem(eProperty type, int num, int index)
    {
        // Takes a row from the pool under this entry and adds it to the grid; SetData repositions
        // the grid after all rows are added.
        GameObject obj = PoolManager.Instance.GetAtPool("View", "MarketDetailsResItem", mTransform);
        Transform t = obj.transform;
        grid.AddChild(t);

        UISprite sp = t.Find("Icon").GetComponent<UISprite>();
        sp.spriteName = (index % 2 == 0) ? "list_title1" : "list_title2";

        sp = t.Find("Icon").GetComponent<UISprite>();
        sp.spriteName = LanguageManager.Instance.GetPropertyIcon((int)type);

        UILabel lab = t.Find("Name").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetPropertyName((int)type);

        lab = t.Find("Num").GetComponent<UILabel>();
        lab.text = MathUtil.SetDiamondNum(num);

        objList.Add(obj);
    }

    public override void Clear()
    {
        mData = null;
        for (int i = 0, count = objList.Count; i < count; ++i)
        {
            PoolManager.Instance.AddToPool("MarketDetailsResItem", objList[i]);
        }
        objList.Clear();
        // Repositions the grid after the rows are returned, then hides the entry until the next
        // SetData.
        grid.Reposition();

        mGameObject.SetActive(false);
    }
}
