using Dragon;
using UnityEngine;

/// <summary>
/// The dragon cliff: the buffs the dragons give and the egg (hatch it, hatch it now, open the hatched
/// dragon); opened on a dragon's place (data false and the place), that dragon, which can be dismissed.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class DragonBuffView : View, IMessage
{
    // Language keys of the buffs, by the keys DragonCliffDatabase.SetDragonBuff stores them under (1..9).
    private static readonly string[] BuffKeys = { "Equip_gold", "Equip_wood", "Equip_stone", "Equip_iron",
        "Equip_resource", "Equip_atk", "Equip_def", "Equip_troop", "Equip_mSpeed" };

    private UILabel _mBuffLabel;

    private UILabel _mEggLabel;

    private UILabel _mHatchLabel;

    private GameObject _mHatchBtn;

    private GameObject _mDeleteBtn;

    private DragonCliffDatabase database;

    /// <summary>The dragon of the place the view was opened on (6076), else null.</summary>
    private AllDragonInfo dragon;

    protected override void Start()
    {
        database = DatabaseManager.DragonCliffDatabase;
        _mBuffLabel = GetChild("Center/Lab_Buff").GetComponent<UILabel>();
        _mEggLabel = GetChild("Center/Lab_Egg").GetComponent<UILabel>();
        _mHatchBtn = GetChild("Center/Btn_Hatch");
        _mHatchLabel = GetChild("Center/Btn_Hatch/Label").GetComponent<UILabel>();
        _mDeleteBtn = GetChild("Center/Btn_Delete");
        GetChild("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("DragonBuffTitle");
        GetChild("Center/Btn_Delete/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("DeleteDragon");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go => UIManager.Instance.HideView("DragonBuffView");
        UIEventListener.Get(_mHatchBtn).onClick = HatchCallBack;
        UIEventListener.Get(_mDeleteBtn).onClick = go => Client.Instance.ClientSender.UserDelDragonReq(GameUtils.StringToBytes(dragon.iIndex.ToString()));
    }

    protected override void Enable(params object[] data)
    {
        dragon = null;
        Message.instance.Add(6076, this);
        Message.instance.Add(6079, this);
        Refresh();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(6076, this);
        Message.instance.Remove(6079, this);
        base.Dormancy();
    }

    private void Refresh()
    {
        string buffs = string.Empty;
        for (int type = 1; type <= BuffKeys.Length; type++)
        {
            float value;
            if (database.dragonBuff.TryGetValue(type, out value) && value != 0)
            {
                buffs += LanguageManager.Instance.GetLanguage(BuffKeys[type - 1]) + (value > 0 ? " +" : " ") + value * 100 + "%\n";
            }
        }
        _mBuffLabel.text = buffs;
        _mDeleteBtn.SetActive(dragon != null);
        _mHatchBtn.SetActive(dragon == null);
        if (dragon != null)
        {
            DragonConfig cfg = database.GetConfig(dragon.iID);
            _mEggLabel.text = LanguageManager.Instance.GetLanguage(cfg.name[0].ToString()) + LanguageManager.Instance.GetLanguage(cfg.name[1].ToString());
        }
        else if (database.iDragonID != 0)
        {
            _mEggLabel.text = LanguageManager.Instance.GetLanguage("DragonHatched");
            _mHatchLabel.text = LanguageManager.Instance.GetLanguage("DragonOpen");
        }
        else if (database.iUseTime > DatabaseManager.SysTime)
        {
            _mEggLabel.text = string.Format(LanguageManager.Instance.GetLanguage("DragonHatching"), TimerUtil.SecondsToFormatTime(database.iUseTime - DatabaseManager.SysTime));
            _mHatchLabel.text = LanguageManager.Instance.GetLanguage("DragonHatchNow");
        }
        else
        {
            bool hasEgg = DatabaseManager.ItemDatabase.HasItem(database.DragonId);
            _mEggLabel.text = hasEgg ? string.Empty : LanguageManager.Instance.GetLanguage("DragonNoEgg");
            _mHatchLabel.text = LanguageManager.Instance.GetLanguage("DragonHatch");
            _mHatchBtn.SetActive(hasEgg);
        }
    }

    /// <summary>Opens the dragon that hatched, hatches the egg now while it hatches, or hatches an egg.</summary>
    private void HatchCallBack(GameObject go)
    {
        if (database.iDragonID != 0)
        {
            UIManager.Instance.HideView("DragonBuffView");
            UIManager.Instance.ShowView("BlackView");
        }
        else if (database.iUseTime > DatabaseManager.SysTime)
        {
            Client.Instance.ClientSender.UserUseEggNowReq();
        }
        else
        {
            Client.Instance.ClientSender.UserUseEggReq();
        }
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // 6076: the dragon of the place the view is opened on; 6079: the cliff's info came again (a
        // dismissed dragon leaves its place).
        if (cmd == 6076)
        {
            dragon = (AllDragonInfo)data[0];
        }
        else if (dragon != null && !database.GetIsOnClick(dragon.iIndex))
        {
            if (DragonFlyManager.instance.HasDragon(dragon.iIndex))
            {
                DragonFlyManager.instance.RemoveDragon(dragon.iIndex);
            }
            UIManager.Instance.HideView("DragonBuffView");
            return;
        }
        Refresh();
    }
}
