/*
 * Sets the siege section title of a war report detail from the report's side and outcome. Only
 * PVPSiegePlayer reports change the title; other types leave the text as it was.
 */
using UnityEngine;

public class WarInfoDetailView_SiegeInfo : ScrollItem
{
    private UILabel title;

    public override void Init(ScrollController scrollCtl)
    {
        title = transform.Find("ImgResource").Find("Lbl_ResourceTitle").GetComponent<UILabel>();
    }

    public override void SetData(ScrollData data) {
        gameObject.SetActive(true);
        WarInfoData warData = data.data as WarInfoData;
        
        // The attacker's titles are formatted with the first defender's nickname and the losing
        // defender's title with the first attacker's. The winning defender gets the unformatted
        // text.
        if (warData.Type == WarInfoType.PVPSiegePlayer && warData.IsAttacker && !warData.IsWinner) {
            title.text = string.Format(LanguageManager.Instance.GetLanguage("WarInfoSiegeTitle"), warData.defencerList[0].NikeName);
        }
        else if (warData.Type == WarInfoType.PVPSiegePlayer && warData.IsAttacker && warData.IsWinner) {
            title.text = string.Format(LanguageManager.Instance.GetLanguage("WarInfoSucForSiege"), warData.defencerList[0].NikeName);
        }
        else if (warData.Type == WarInfoType.PVPSiegePlayer && !warData.IsAttacker && warData.IsWinner) {
            title.text = LanguageManager.Instance.GetLanguage("WarInfoSiegeTitle");
        }
        else if (warData.Type == WarInfoType.PVPSiegePlayer && !warData.IsAttacker && !warData.IsWinner) {
            title.text = string.Format(LanguageManager.Instance.GetLanguage("WarInfoFaildForSiege"), warData.AttackerList[0].NikeName);
        }         
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }
}
