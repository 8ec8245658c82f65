-- The diamond shop, opened by RechargeDatabase.ShowRecharge: the player's diamonds and the month cards
-- (MonthCardConfig), each with its days left, a buy button (the platform store, RechargeDatabase.OnclickToBuy)
-- and its details (RewardDetailsView, where today's reward is claimed). RechargeView.ForView(name) makes
-- the same shop for another view name (RechargeTestView).
local function DiamondShop(name)
    local self = {}

    function self.Init(transform, view)
        self.transform = transform
        self.view = view
        self.labDiamond = transform:Find("Top/Lab_Diamond"):GetComponent("UILabel")
        transform:Find("Top/Title/Label"):GetComponent("UILabel").text = LanguageManager.Instance:GetLanguage("RechargeTitle")
        UIEventListener.Get(transform:Find("Top/Btn_Back").gameObject).onClick = self.OnClickBack
        self.cards = DatabaseManager.RechargeDatabase:GetMonthCardArray()
        for i = 0, self.cards.Length - 1 do
            local row = transform:Find("Center/Card" .. (i + 1))
            if row ~= nil then
                local index = i
                UIEventListener.Get(row:Find("Btn_Buy").gameObject).onClick = function(go) self.OnClickBuy(index) end
                UIEventListener.Get(row:Find("Btn_Details").gameObject).onClick = function(go) self.OnClickDetails(index) end
                row:Find("Btn_Buy/Label"):GetComponent("UILabel").text = LanguageManager.Instance:GetLanguage("RechargeBuy")
                row:Find("Btn_Details/Label"):GetComponent("UILabel").text = LanguageManager.Instance:GetLanguage("RechargeDetails")
            end
        end
    end

    function self.Show()
        Message.instance:Add(9054, self.view)
        self.Refresh()
    end

    function self.Hide()
        Message.instance:Remove(9054, self.view)
    end

    function self.RecvMsg(cmd, data)
        self.Refresh()
    end

    function self.Refresh()
        local recharge = DatabaseManager.RechargeDatabase
        self.labDiamond.text = recharge:GetCurrency()
        for i = 0, self.cards.Length - 1 do
            local row = self.transform:Find("Center/Card" .. (i + 1))
            local card = self.cards[i]
            if row ~= nil then
                row:Find("Lab_Name"):GetComponent("UILabel").text = LanguageManager.Instance:GetLanguage(tostring(card.name))
                row:Find("Lab_Days"):GetComponent("UILabel").text = (string.gsub(LanguageManager.Instance:GetLanguage("MonthCardDaysLeft"), "{0}", string.format("%d", recharge:GetRechargeDataCur(card.id))))
            end
        end
    end

    -- The price is the card's recharge row's (USD); the store answers whether it was paid.
    function self.OnClickBuy(index)
        local recharge = DatabaseManager.RechargeDatabase
        local card = self.cards[index]
        local price = recharge:CheckCard(card)
        recharge:OnclickToBuy(recharge:GetChargePlatformId(card), card.id, tonumber(price.USD), 2, index)
    end

    function self.OnClickDetails(index)
        DatabaseManager.RechargeDatabase:OpenMonthCardView(index)
    end

    function self.OnClickBack(go)
        UIManager.Instance:HideView(name)
        UIManager.Instance:ShowView("MainUIView")
    end

    return self
end

RechargeView = DiamondShop("RechargeView")
RechargeView.ForView = DiamondShop
