-- The game's Lua entry: LuaManager.Init runs this, then each script GameLuas names, in order.
LuaMain = {}

function LuaMain.GameLuas()
    return "ContinueSignInView", "RevenueView", "GuideDialogView", "GuideSkipView", "RechargeView", "RechargeTestView", "RewardDetailsView", "ChristmasView", "GiftDetailsView"
end
