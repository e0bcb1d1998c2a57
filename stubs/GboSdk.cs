// Plain stand-in for the channel's native SDK (sign-in, billing, app store), which can't run here:
// it prints each request and answers at once where the SDK answers. Start-up succeeds; sign-in,
// payment and CD keys are refused; a product list gives the ids asked for.
using System;
using System.Text.Json;

public static class GboSdk
{
	public static void call(CLGboChn chn, string request, params string[] args)
	{
		Console.WriteLine("GboSdk." + request + "(" + string.Join(", ", args) + ")");
		switch (request)
		{
			case "init":
				chn.OnInit("{\"code\":1}");
				break;
			case "login":
				chn.OnLogin("{\"code\":0,\"msg\":\"sign-in is not available\"}");
				break;
			case "pay":
				chn.OnPay(CLGboChn.payJson("0", "unpaid", args[1], args[2]));
				break;
			case "products":
				chn.OnProducts("{\"code\":1,\"products\":" + JsonSerializer.Serialize(args) + "}");
				break;
			case "useCDKey":
				chn.OnCDKey("{\"code\":0,\"msg\":\"cd key refused\"}");
				break;
		}
	}
}
