-- A month card's details, opened by RechargeDatabase.OpenMonthCardView(ById) with the MonthCardConfig:
-- its daily diamonds, the days left, and today's reward, claimed once a day while days are left
-- (RechargeDatabase.GetCardReward, 7502). 9054 asks for a refresh.
RewardDetailsView = {}

local self = RewardDetailsView

function RewardDetailsView.Init(transform, view)
    self.transform = transform
    self.view = view
    self.labName = transform:Find("Center/Lab_Name"):GetComponent("UILabel")
    self.labDaily = transform:Find("Center/Lab_Daily"):GetComponent("UILabel")
    self.labDays = transform:Find("Center/Lab_Days"):GetComponent("UILabel")
    self.labClaim = transform:Find("Center/Btn_Claim/Label"):GetComponent("UILabel")
    UIEventListener.Get(transform:Find("Center/Btn_Claim").gameObject).onClick = RewardDetailsView.OnClickClaim
    UIEventListener.Get(transform:Find("Center/Btn_Close").gameObject).onClick = RewardDetailsView.OnClickClose
end

function RewardDetailsView.Format(key, n)
    return (string.gsub(LanguageManager.Instance:GetLanguage(key), "{0}", string.format("%d", n)))
end

function RewardDetailsView.Show(card)
    self.card = card
    Message.instance:Add(9054, self.view)
    self.Refresh()
end

function RewardDetailsView.Hide()
    Message.instance:Remove(9054, self.view)
end

function RewardDetailsView.RecvMsg(cmd, data)
    self.Refresh()
end

function RewardDetailsView.Refresh()
    local recharge = DatabaseManager.RechargeDatabase
    local card = self.card
    self.labName.text = LanguageManager.Instance:GetLanguage(tostring(card.name))
    self.labDaily.text = self.Format("MonthCardDaily", card.dayDiamond)
    self.labDays.text = self.Format("MonthCardDaysLeft", recharge:GetRechargeDataCur(card.id))
    if recharge:GetRechargeDataIsGet(card.id) then
        self.labClaim.text = LanguageManager.Instance:GetLanguage("MonthCardClaimed")
    else
        self.labClaim.text = LanguageManager.Instance:GetLanguage("MonthCardClaim")
    end
end

function RewardDetailsView.OnClickClaim(go)
    local recharge = DatabaseManager.RechargeDatabase
    local id = self.card.id
    if recharge:GetRechargeDataCur(id) > 0 and not recharge:GetRechargeDataIsGet(id) then
        recharge:GetCardReward(id)
    end
end

function RewardDetailsView.OnClickClose(go)
    UIManager.Instance:HideView("RewardDetailsView")
end
