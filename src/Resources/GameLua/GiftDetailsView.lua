-- A gift pack on offer, opened by GiftDatabase.OpenGiftDetailsView with its GiftConfig and the platform:
-- its name, the diamonds it gives, the time left (GiftDatabase.time), each reward of rewardItem
-- ("type,id,count;..." with type 1 a resource, 2 an item; a tap shows its details in GiftItemDetailsView)
-- and a buy button at the price of its recharge row (the platform store, RechargeDatabase.OnclickToBuy).
GiftDetailsView = {}

local self = GiftDetailsView

function GiftDetailsView.Init(transform, view)
    self.transform = transform
    self.view = view
    self.labName = transform:Find("Center/Lab_Name"):GetComponent("UILabel")
    self.labGems = transform:Find("Center/Lab_Gems"):GetComponent("UILabel")
    self.labTime = transform:Find("Center/Lab_Time"):GetComponent("UILabel")
    self.labBuy = transform:Find("Center/Btn_Buy/Label"):GetComponent("UILabel")
    for i = 1, 3 do
        local index = i
        UIEventListener.Get(transform:Find("Center/Items/Item" .. i).gameObject).onClick = function(go) GiftDetailsView.OnClickItem(index) end
    end
    UIEventListener.Get(transform:Find("Center/Btn_Buy").gameObject).onClick = GiftDetailsView.OnClickBuy
    UIEventListener.Get(transform:Find("Center/Btn_Close").gameObject).onClick = GiftDetailsView.OnClickClose
end

function GiftDetailsView.Text(key)
    return LanguageManager.Instance:GetLanguage(key)
end

function GiftDetailsView.Show(cfg, platform)
    self.cfg = cfg
    local gifts = DatabaseManager.GiftDatabase
    local left = gifts.time
    self.labName.text = self.Text(tostring(cfg.name))
    self.labGems.text = (string.gsub(self.Text("GiftDetailsGems"), "{0}", string.format("%d", cfg.rewardGem)))
    self.labTime.text = (string.gsub(self.Text("GiftDetailsTime"), "{0}", string.format("%02d:%02d:%02d", left // 3600, left % 3600 // 60, left % 60)))
    self.recharge = gifts:CheckGift(cfg)
    self.labBuy.text = "$" .. self.recharge.USD
    self.rewards = {}
    for kind, id, count in string.gmatch(cfg.rewardItem, "(%d+),(%d+),(%d+)") do
        table.insert(self.rewards, { kind = tonumber(kind), id = tonumber(id), count = tonumber(count) })
    end
    for i = 1, 3 do
        local row = self.transform:Find("Center/Items/Item" .. i)
        local reward = self.rewards[i]
        row.gameObject:SetActive(reward ~= nil)
        if reward ~= nil then
            local name
            if reward.kind == 1 then
                name = LanguageManager.Instance:GetPropertyName(reward.id)
            else
                name = DatabaseManager.ItemDatabase:GetItemName(reward.id)
            end
            row:Find("Lab_Name"):GetComponent("UILabel").text = name
            row:Find("Lab_Num"):GetComponent("UILabel").text = "x" .. reward.count
        end
    end
end

function GiftDetailsView.Hide()
end

-- GiftItemDetailsView: view id 1 shows a resource (PropertyConfig), 2 a bag item.
function GiftDetailsView.OnClickItem(index)
    local reward = self.rewards[index]
    if reward.kind == 1 then
        UIManager.Instance:ShowView("GiftItemDetailsView", 1, reward.id)
    else
        UIManager.Instance:ShowView("GiftItemDetailsView", 2, reward.id)
    end
end

function GiftDetailsView.OnClickBuy(go)
    DatabaseManager.RechargeDatabase:OnclickToBuy(self.recharge.id, self.cfg.id, tonumber(self.recharge.USD), 1, 0)
end

function GiftDetailsView.OnClickClose(go)
    UIManager.Instance:HideView("GiftDetailsView")
end
