-- A game's script: signs in, buys, sends analytics events and counts down with the timer.
local chn = CLGboChn.getInstance()
chn:StartInit()
chn:reqLogin()
chn:reqProductList({"gem10", "gem50"})
chn:reqPay("6", "buy-gem10", "gem10", "10 gems", "", "player-1")
chn:OnPurchasedSuccess("gem10")
chn:startPve("level1")
chn:endPve("level1", true)
chn:gameCoinAdd("level1", "gold", "100", "100")
chn:useCDKey("player-1", "ABCD")

local n = 3
CLLuaTimer.self:startInvoke(1, function(timer)
	print("timer: " .. n)
	n = n - 1
	if n == 0 then timer:exceCancelInvoke() end
end)
