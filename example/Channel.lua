-- The channel's own script: CLGboChn hands it the SDK's answers.
local function answer(name)
	return function(json) print("Channel." .. name .. ": " .. json) end
end

return {
	OnInit = answer("OnInit"),
	OnLogin = answer("OnLogin"),
	OnPay = answer("OnPay"),
	OnProducts = answer("OnProducts"),
	OnCDKey = answer("OnCDKey"),
}
