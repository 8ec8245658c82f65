/*
 * Fills one pooled scroll-list row with two players' heads and names and four transported resource
 * amounts taken from a WarInfoData. Init(ScrollController) caches the child widgets. SetData
 * activates the row, reads the data nested two levels down, fills the widgets, and then calls the
 * base SetData. Clear deactivates the row, and Dispose returns its GameObject to the pool under
 * "WarInfo_ResourcesItem".
 */
using UnityEngine;

public class WarInfo_ResourcesItem : ScrollItem
{
	private UILabel lab_coin;
	private UILabel lab_wood;
	private UILabel lab_stone;
	private UILabel lab_steel;
	private UILabel lab_meName;
	private UILabel lab_otherName;

	private GameObject me_Icon;
	private GameObject other_Icon;
    private WarInfoItemConfig itemConfig;
    private WarInfoData info;
    private float offsetX = 110;

	public override void Init(ScrollController scrollCtl)
	{
		base.Init(scrollCtl);

        me_Icon = transform.Find("me_icon").gameObject;
        other_Icon = transform.Find("other_icon").gameObject;

		lab_coin = transform.Find("Lab_Coin").GetComponent<UILabel>();
		lab_wood = transform.Find("Lab_Wood").GetComponent<UILabel>();
		lab_stone = transform.Find("Lab_Stone").GetComponent<UILabel>();
		lab_steel = transform.Find("Lab_Steel").GetComponent<UILabel>();
        lab_meName = transform.Find("Lab_myName").GetComponent<UILabel>();
        lab_otherName = transform.Find("Lab_otherName").GetComponent<UILabel>();
	}

	public override void SetData(ScrollData data)
	{
        Init();
        // data.data must be a WarInfoItemConfig whose own data is a WarInfoData; otherwise these
        // as-casts yield null and the lines below throw.
        itemConfig = data.data as WarInfoItemConfig;
        info = itemConfig.data as WarInfoData;

        GameUtils.SetHead((int)info.icon, info.uid, me_Icon, 98, true); 
        GameUtils.SetHead((int)info.target_icon, info.target_uid, other_Icon, 98, true); 

		// Each of the four amounts is formatted by MathUtil.ResourceCountConversion before it is
		// shown.
		lab_coin.text = MathUtil.ResourceCountConversion(info.transport_coin);
		lab_wood.text = MathUtil.ResourceCountConversion(info.transport_wood);
		lab_stone.text = MathUtil.ResourceCountConversion(info.transport_stone);
		lab_steel.text = MathUtil.ResourceCountConversion(info.transport_steel);

        lab_meName.text = info.meName;
        lab_otherName.text = info.otherName;

		base.SetData(data);
	}	

    private void Init()
    {
        this.gameObject.SetActive(true);
    }

    public override void Clear()
    {
        this.gameObject.SetActive(false);
    }

    public void Dispose()
    {
        PoolManager.Instance.AddToPool("WarInfo_ResourcesItem", this.gameObject);
    }
}
