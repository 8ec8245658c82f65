// Part of the game server stand-in (not in the repository): what a VIP or protection item does when it is
// used (1301) or bought and used at once (5001). The VIP-time items (ShopQuickConfig shop 24) add their
// ItemConfig parameter1 hours to "vip".time (push 7303), the VIP-point items (shop 25) add parameter1
// points to "vip".exp and the level VipConfig gives them (push 7304), a protection item (ItemConfig type
// 34) adds its parameter3 seconds to "protect".attEnd (push 4101 when bought).
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private const int VipTimeShop = 24;
        private const int VipPointShop = 25;
        private const int CityDefenseItem = 34;

        /// <summary>
        /// Applies num uses of the item to the state and pushes the VIP change; returns the VIP points
        /// added (ItemsUseRes.vipExp) and whether the castle's protection changed.
        /// </summary>
        private (int vipExp, bool protect) UseEffect(ItemConfig item, int num)
        {
            int shop = 0;
            foreach (ShopQuickConfig quick in ArmyTables.GetConfigs<ShopQuickConfig>().Values)
            {
                if (quick.item == item.id) shop = quick.shop;
            }
            int now = Now();
            JsonObject vip = EventObject(state, "vip");
            if (shop == VipTimeShop)
            {
                vip["time"] = Math.Max(now, (int?)vip["time"] ?? 0) + item.parameter1 * 3600 * num;
                Push(7303, new UserVipActiveRes { result = new Result(), time = (int)vip["time"] });
            }
            else if (shop == VipPointShop)
            {
                int add = item.parameter1 * num;
                vip["exp"] = ((int?)vip["exp"] ?? 0) + add;
                int lv = 0;
                foreach (VIPConfig cfg in ArmyTables.GetConfigs<VIPConfig>().Values)
                {
                    if (cfg.point <= (int)vip["exp"]) lv = Math.Max(lv, cfg.id);
                }
                vip["lv"] = lv;
                Push(7304, new UserVipAddExpRes { result = new Result(), exp = (int)vip["exp"], lv = lv, sign = (int?)vip["sign"] ?? 0, add = add });
                return (add, false);
            }
            else if (item.type == CityDefenseItem)
            {
                JsonObject protect = EventObject(state, "protect");
                protect["attEnd"] = Math.Max(now, (int?)protect["attEnd"] ?? 0) + item.parameter3 * num;
                return (0, true);
            }
            return (0, false);
        }

        /// <summary>The seconds left of the attack and scout protection and of the VIP time.</summary>
        private (int att, int spy, int vip) TimesLeft()
        {
            int now = Now();
            JsonObject protect = EventObject(state, "protect");
            return (Math.Max(0, ((int?)protect["attEnd"] ?? 0) - now), Math.Max(0, ((int?)protect["spyEnd"] ?? 0) - now),
                Math.Max(0, ((int?)EventObject(state, "vip")["time"] ?? 0) - now));
        }
    }
}
