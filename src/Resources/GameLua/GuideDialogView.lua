-- A guide step's words, opened by GuideManager with { role, msg, clickAny, id }: the speaker's
-- picture and the text (a language key). With clickAny 1 a tap anywhere goes to the next step;
-- otherwise the step waits for its own target to be tapped.
GuideDialogView = {}

local self = GuideDialogView

function GuideDialogView.Init(transform, view)
    self.transform = transform
    self.role = transform:Find("Center/Role"):GetComponent("UISprite")
    self.msg = transform:Find("Center/MsgBg/Lab_Msg"):GetComponent("UILabel")
    UIEventListener.Get(transform:Find("Mask").gameObject).onClick = GuideDialogView.OnClickAny
end

function GuideDialogView.Show(role, msg, clickAny, id)
    self.role.spriteName = role or ""
    self.msg.text = LanguageManager.Instance:GetLanguage(msg or "")
    self.clickAny = clickAny == 1
    self.transform:Find("Mask").gameObject:SetActive(self.clickAny)
end

function GuideDialogView.OnClickAny(go)
    if self.clickAny then
        UIManager.Instance:HideView("GuideDialogView")
        GuideManager.instance:Next()
    end
end
