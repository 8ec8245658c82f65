-- The guide's skip button, shown with every guide step; skipping ends the guide
-- (GuideManager.Skip tells the server and asks for the guide state again).
GuideSkipView = {}

local self = GuideSkipView

function GuideSkipView.Init(transform, view)
    self.transform = transform
    transform:Find("TopRight/Btn_Skip/Label"):GetComponent("UILabel").text = LanguageManager.Instance:GetLanguage("GuideSkip")
    UIEventListener.Get(transform:Find("TopRight/Btn_Skip").gameObject).onClick = GuideSkipView.OnClickSkip
end

function GuideSkipView.OnClickSkip(go)
    UIManager.Instance:HideView("GuideSkipView")
    UIManager.Instance:HideView("GuideDialogView")
    GuideManager.instance:Skip()
end
