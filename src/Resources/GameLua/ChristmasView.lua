-- The Christmas event's exchange, opened from the bag by a Christmas item (usage 4, PropBarItem) with
-- its ItemData: the ribbons held and the snow-deer cakes they give (ItemConfig parameter1 each, the
-- cake parameter3); the exchange uses them all (1301); 7122 tells it the use is done.
ChristmasView = {}

local self = ChristmasView

function ChristmasView.Init(transform, view)
    self.transform = transform
    self.view = view
    self.labName = transform:Find("Center/Lab_Name"):GetComponent("UILabel")
    self.labTip = transform:Find("Center/Lab_Tip"):GetComponent("UILabel")
    transform:Find("Center/Title/Label"):GetComponent("UILabel").text = LanguageManager.Instance:GetLanguage(WordData.Christmas)
    transform:Find("Center/Btn_Convert/Label"):GetComponent("UILabel").text = LanguageManager.Instance:GetLanguage(WordData.ConvertReward)
    UIEventListener.Get(transform:Find("Center/Btn_Convert").gameObject).onClick = ChristmasView.OnClickConvert
    UIEventListener.Get(transform:Find("Center/Btn_Close").gameObject).onClick = ChristmasView.OnClickClose
end

function ChristmasView.Show(data)
    self.data = data
    Message.instance:Add(7122, self.view)
    self.Refresh()
end

function ChristmasView.Hide()
    Message.instance:Remove(7122, self.view)
end

function ChristmasView.RecvMsg(cmd, data)
    self.Refresh()
end

function ChristmasView.Refresh()
    local cfg = self.data.config
    local num = 0
    if DatabaseManager.ItemDatabase:HasItem(cfg.id) then
        num = DatabaseManager.ItemDatabase:GetItem(cfg.id).Number
    end
    self.num = num
    self.labName.text = LanguageManager.Instance:GetLanguage(tostring(cfg.name)) .. " ×" .. string.format("%d", num)
    local tip = string.gsub(LanguageManager.Instance:GetLanguage(WordData.ConvertRewardTip), "{0}", string.format("%d", num))
    self.labTip.text = (string.gsub(tip, "{1}", string.format("%d", num * cfg.parameter1)))
end

function ChristmasView.OnClickConvert(go)
    if self.num > 0 then
        Client.Instance.ClientSender:ItemsUse(self.data.config.id, self.num, 0)
    end
end

function ChristmasView.OnClickClose(go)
    UIManager.Instance:HideView("ChristmasView")
end
