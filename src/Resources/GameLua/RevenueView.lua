-- The day's revenue, opened by ActivityDatabase.DrawTaxRes after the collection; 9037 brings what
-- is held after it (ResData: finances and items).
RevenueView = {}

local self = RevenueView

function RevenueView.Init(transform, view)
    self.transform = transform
    self.view = view
    self.labList = transform:Find("Center/Lab_List"):GetComponent("UILabel")
    self.labNext = transform:Find("Center/Lab_Next"):GetComponent("UILabel")
    transform:Find("Center/Title/Label"):GetComponent("UILabel").text = LanguageManager.Instance:GetLanguage("RevenueTitle")
    transform:Find("Center/Btn_Ok/Label"):GetComponent("UILabel").text = LanguageManager.Instance:GetLanguage("OK")
    UIEventListener.Get(transform:Find("Center/Btn_Ok").gameObject).onClick = RevenueView.OnClickClose
end

function RevenueView.Show()
    Message.instance:Add(9037, self.view)
end

function RevenueView.Hide()
    Message.instance:Remove(9037, self.view)
end

function RevenueView.RecvMsg(cmd, data)
    if cmd == 9037 then
        local res = data[0]
        local lines = {}
        local finances = res.finances
        -- The finances are what is held after the collection (the client sets them); the gold
        -- collected is the day's tax, TaxPerCastleLevel a castle level.
        local castles = DatabaseManager.BuildingDatabase:GetBuildings(101)
        local level = 0
        if castles.Count > 0 then level = castles[0].Level end
        local tax = level * tonumber(LanguageManager.Instance:GetParameter("TaxPerCastleLevel"))
        if finances ~= nil then
            for i = 0, finances.Length - 1 do
                local f = finances[i]
                if f.type == 1 then
                    lines[#lines + 1] = LanguageManager.Instance:GetPropertyName(f.type) .. " " .. string.format("%d", tax)
                end
            end
        end
        self.labList.text = table.concat(lines, "\n")
        self.labNext.text = (string.gsub(LanguageManager.Instance:GetLanguage("RevenueNext"), "{0}", DatabaseManager.ActivityDatabase:GetEveryDayTime()))
    end
end

function RevenueView.OnClickClose(go)
    UIManager.Instance:HideView("RevenueView")
end
