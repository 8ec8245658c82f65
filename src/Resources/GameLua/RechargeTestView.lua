-- The diamond shop of the audit build, opened by RechargeDatabase.ShowRecharge: RechargeView's shop under its own name.
RechargeTestView = RechargeView.ForView("RechargeTestView")
