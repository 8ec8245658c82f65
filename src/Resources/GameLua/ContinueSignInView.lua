-- Daily sign-in (seven-day login reward), opened by ActivityDatabase.OpenContinueSignInView.
-- 9050 brings the rewards (Item[]), whether today is signed and the days signed so far;
-- 9049 brings the new day count after a claim.
ContinueSignInView = {}

local self = ContinueSignInView

function ContinueSignInView.Init(transform, view)
    self.transform = transform
    self.view = view
    self.labDays = transform:Find("Center/Lab_Days"):GetComponent("UILabel")
    self.labReward = transform:Find("Center/Lab_Reward"):GetComponent("UILabel")
    self.btnSign = transform:Find("Center/Btn_Sign").gameObject
    self.labSign = transform:Find("Center/Btn_Sign/Label"):GetComponent("UILabel")
    transform:Find("Center/Title/Label"):GetComponent("UILabel").text = ContinueSignInView.Text("ContinueSignInTitle")
    UIEventListener.Get(self.btnSign).onClick = ContinueSignInView.OnClickSign
    UIEventListener.Get(transform:Find("Center/Btn_Close").gameObject).onClick = ContinueSignInView.OnClickClose
end

function ContinueSignInView.Text(key)
    return LanguageManager.Instance:GetLanguage(key)
end

-- A text whose {0} takes a whole number.
function ContinueSignInView.Format(key, n)
    return (string.gsub(self.Text(key), "{0}", string.format("%d", n)))
end

function ContinueSignInView.Show()
    Message.instance:Add(9050, self.view)
    Message.instance:Add(9049, self.view)
end

function ContinueSignInView.Hide()
    Message.instance:Remove(9050, self.view)
    Message.instance:Remove(9049, self.view)
end

function ContinueSignInView.RecvMsg(cmd, data)
    if cmd == 9050 then
        self.awards = data[0]
        self.Refresh(data[1], data[2])
    elseif cmd == 9049 then
        self.Refresh(true, data[0])
    end
end

-- Today's reward is the one after the days already signed; once signed, the one just taken.
function ContinueSignInView.Refresh(signed, count)
    self.signed = signed
    self.labDays.text = self.Format("ContinueSignInDays", count)
    local index = signed and count - 1 or count
    local awards = self.awards
    if awards ~= nil and index >= 0 and index < awards.Length then
        local item = awards[index]
        self.labReward.text = self.Format("ContinueSignInReward", item.item_num)
    else
        self.labReward.text = ""
    end
    self.labSign.text = self.Text(signed and "ContinueSignInDone" or "ContinueSignIn")
end

function ContinueSignInView.OnClickSign(go)
    if not self.signed then
        DatabaseManager.ActivityDatabase:SendSignRewardReq()
    end
end

function ContinueSignInView.OnClickClose(go)
    UIManager.Instance:HideView("ContinueSignInView")
end
