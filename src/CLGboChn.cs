using System.Collections;


/// <summary>
/// The bridge to the channel's SDK: passes each request of the Lua scripts on to the SDK, and each
/// answer of the SDK, a JSON string, on to the function of the same name in this component's script.
/// </summary>
public class CLGboChn : CLPanelLua
{
	public static CLGboChn self;

	/// <summary>The payment answer's shape; the ${...} placeholders are filled by payJson.</summary>
	public const string ios_pay_back_json = "{\"code\":\"${code}\",\"msg\":\"${msg}\",\"payData\":{\"payInfo\":{\"exp\":\"${exp}\",\"number\":\"${goodsID}\"}}}";

	public bool isFinishInited;
	public bool isFinishProducts;
	// For the Lua scripts: whether they verify store purchases.
	public bool isVerifyIOS;
	// goodsID -> exp of each payment asked for and not yet answered by the store.
	public Hashtable ios_pay_back_map = new Hashtable();
	public bool isInitedSDK { get; private set; }

	public CLGboChn()
	{
		self = this;
	}

	public static CLGboChn getInstance()
	{
		return self;
	}

	public static string payJson(string code, string msg, string exp, string goodsID)
	{
		return ios_pay_back_json.Replace("${code}", code).Replace("${msg}", msg).Replace("${exp}", exp).Replace("${goodsID}", goodsID);
	}

	public void StartInit()
	{
		setLua();
		isInitedSDK = true;
		GboSdk.call(this, "init");
	}

	public void reqLogin()
	{
		GboSdk.call(this, "login");
	}

	public void reqExitGameVI()
	{
		GboSdk.call(this, "exitGame");
	}

	public void reqMoreGame()
	{
		GboSdk.call(this, "moreGame");
	}

	public void reqPay(string price, string exp, string goodsID, string goodsName, string info, string uuid)
	{
		ios_pay_back_map[goodsID] = exp;
		GboSdk.call(this, "pay", price, exp, goodsID, goodsName, info, uuid);
	}

	public void startPve(string pveName)
	{
		GboSdk.call(this, "startPve", pveName);
	}

	public void endPve(string pveName, bool isPass)
	{
		GboSdk.call(this, "endPve", pveName, isPass.ToString());
	}

	public void gameCoinAdd(string reason, string coinName, string num, string curAll)
	{
		GboSdk.call(this, "gameCoinAdd", reason, coinName, num, curAll);
	}

	public void gameCoinLost(string reason, string coinName, string num, string curAll)
	{
		GboSdk.call(this, "gameCoinLost", reason, coinName, num, curAll);
	}

	public void commonEvent(string eventCont)
	{
		GboSdk.call(this, "commonEvent", eventCont);
	}

	public void itemBuy(string goodsName, string goodsType, string buyAmount, string coinName, string lostCoinNum, string buyLocation)
	{
		GboSdk.call(this, "itemBuy", goodsName, goodsType, buyAmount, coinName, lostCoinNum, buyLocation);
	}

	public void itemConsume(string goodsName, string goodsType, string lostAmount, string reason)
	{
		GboSdk.call(this, "itemConsume", goodsName, goodsType, lostAmount, reason);
	}

	public void useCDKey(string userId, string cdKey)
	{
		GboSdk.call(this, "useCDKey", userId, cdKey);
	}

	public void reqDef(string json)
	{
		GboSdk.call(this, "def", json);
	}

	public void reqProductList(string[] ids)
	{
		GboSdk.call(this, "products", ids);
	}

	public void reqProductListByArrayList(ArrayList ids)
	{
		reqProductList((string[])ids.ToArray(typeof(string)));
	}

	// The SDK's answers.

	public void OnInit(string json)
	{
		isFinishInited = true;
		call("OnInit", json);
	}

	public void OnLogin(string json)
	{
		call("OnLogin", json);
	}

	public void OnPay(string json)
	{
		call("OnPay", json);
	}

	public void OnProducts(string json)
	{
		isFinishProducts = true;
		call("OnProducts", json);
	}

	public void OnCDKey(string json)
	{
		call("OnCDKey", json);
	}

	/// <summary>The store's word that goodsID was bought: answered to the script as a paid OnPay.</summary>
	public void OnPurchasedSuccess(string goodsID)
	{
		string exp = (string)ios_pay_back_map[goodsID];
		ios_pay_back_map.Remove(goodsID);
		OnPay(payJson("1", "success", exp, goodsID));
	}
}
