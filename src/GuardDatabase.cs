/*
 * Tracks the guard's arrow count and limit as reported by the server, and handles buying the
 * missing arrows with gold. The limit comes from parameter[0] of the highest-level Arsenal
 * building's config when one exists, otherwise from the last stored limit. OnClickAddArrow prices
 * the shortfall through AddArrowCostGold. Confirming the prompt either sends the add-arrow request
 * or opens the gold shop.
 */
using System;
using System.Collections.Generic;
using Dragon;

public class GuardDatabase
{
    private int _CurrentArrowCount;
    private bool _IsFullArrow;
    public int currentArrowCount
    {
        get
        {
            return _CurrentArrowCount;
        }
    }

    public bool isFullArrow
    {
        get
        {
            return currentArrowCount >= ArrowLimit;
        }
    }
    public int lackArrow
    {
        get
        {
            int count = ArrowLimit - currentArrowCount;
            return count;
        }
    }

    private int _arrowLimit;

    /// <summary>
    /// The Arsenal config takes priority over the server limit. For example, with a stored limit of
    /// 500 and an Arsenal parameter[0] of 800, the limit is 800.
    /// </summary>
    public int ArrowLimit
    {
        get
        {
            int count = _arrowLimit;
            BuildingData buiding = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Arsenal);
            if (buiding != null && buiding.config != null && buiding.config.parameter.Count > 0)
            {
                count = (int)buiding.config.parameter[0];
            }
            return count;
        }
    }

    public void OnClickAddArrow()
    {
        int costGold = AddArrowCostGold();
      
        // Gold is read once, when the prompt is built, and the confirm callback compares against
        // that stored value.
        int mAllGold = Convert.ToInt32(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold));

        string title = LanguageManager.Instance.GetLanguage("LackArrowTitle");
        string msg = string.Format(LanguageManager.Instance.GetLanguage("LackArrowMsg"), lackArrow);

        Action onok = () =>
        {
            if (mAllGold >= costGold) 
	                {
                    Client.Instance.ClientSender.SendAddArrow(0);
	                }
            else
            {
                // The shop needs are cleared first, so only the gold shortfall is passed to the
                // fast shop.
                ShopItemDataBase.NumList.Clear();
                ShopItemDataBase.NumList[eProperty.Gold] = costGold;
                UIManager.Instance.ShowView("FastShopView", eShopType.FastShopGold, (long)costGold, 0, true, false);
            }
        };
        UIManager.CostResTip(title, msg, costGold, onok, eProperty.Gold);
    }

    public int AddArrowCostGold()
    {
        ArmyConfig armyCfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType(eArmyType.Arrow);
        List<int> trainCost = armyCfg.trainCost["1"];
        // Index 2 of the cost list under key "1" is used as the per-arrow cost. For example, 40
        // missing arrows at 3 each cost 120. If the count is above the limit, lackArrow and the
        // cost are negative.
        int cost = trainCost[2];

        int totalGold = lackArrow * cost;

        return totalGold;
    }

    public void BuildArsenalSetArrow(int count)
    {
        // Sets current and limit to the same count, so the arrows count as full.
        SetArrow(count, count);   
    }

    public void SetArrow(BoltStatus data)
    {
        if (data != null)
        {
            SetArrow(data.current, data.limit);
        }
    }

    public void SetFullArrow(int current, int limit)
    {
        SetArrow(current, limit);

        UIManager.AlertView(LanguageManager.Instance.GetLanguage("ArrowComplete"), 260);

        SoundManager.instance.Play( (int)SoundIdType.ArrowEnough);
    }

    private void SetArrow(int current, int limit)
    {
        _IsFullArrow = current >= limit;
        _CurrentArrowCount = current;
        _arrowLimit = limit;
    }

    public GuardDatabase()
	{

	}
}
