/*
 * Fills a pooled row with one alliance-building function: an icon chosen by its name code, the
 * localized name, and a localized description with a percentage inserted. A red penalty suffix is
 * added when a conflict cut applies. The constructor must run first to find the child widgets;
 * Dispose returns the object to the pool under the key AllianceBuildFunctionItem.
 */
using UnityEngine;

public class AllianceBuildFunctionItem {
	
	private GameObject gameObject = null;
	private Transform transform = null;
	
	private UILabel mLabName = null;
	private UILabel mLabDes = null;
	private UISprite mSprIcon = null;
	
	public AllianceBuildFunctionItem(GameObject go)
	{
		gameObject = go;
		transform = gameObject.transform;
		mLabName = transform.Find("LabName").GetComponent<UILabel>();
		mLabDes = transform.Find("Msg").GetComponent<UILabel>();
		mSprIcon = transform.Find("icon").GetComponent<UISprite>();
	}
	
	
	public void SetData(int name, int des, float param, float conflictCut)
	{
		mSprIcon.spriteName = GetIcon(name);
		mLabName.text = LanguageManager.Instance.GetLanguage(name.ToString());
		string paramStr = GetParamStr(param);
		mLabDes.text = string.Format(LanguageManager.Instance.GetLanguage(des.ToString()), paramStr);

		if (conflictCut > 0) {
			string conflictStr = string.Format("[ff0000](-{0}{1})[-]", GetParamStr(conflictCut), "%");
			mLabDes.text += conflictStr;
		}
	}
	
	private string GetIcon(int name)
	{
		switch (name) {
		case 20011:
			return "icon_shilizengchan";
		case 20012:
			return "icon_shilicaiji";
		case 20013:
			return "icon_shilibaohu";
		case 20014:
			return "icon_quzhuwaidi";
		default:
			return string.Empty;
		}
	}
	
	private string GetParamStr(float param)
	{
		// Converts a fraction to a rounded percentage, e.g. 0.125 gives 12.5 + 0.5 = 13, so "13".
		int pp = (int)(param * 100 + 0.5f);
		return pp.ToString();
	}
	
	public void Dispose()
	{
		PoolManager.Instance.AddToPool("AllianceBuildFunctionItem", gameObject);
		transform = null;
	}
	
}
