/*
 * Each test gets a fresh Lua state with the bindings registered, a channel component whose script
 * is the Channel snippet, a timer component, and Console output redirected so the stub SDK's
 * printed requests can be checked. A test runs a Lua snippet in which c is the channel instance,
 * then compares what the snippet returns, what the channel script stored in the global got, or the
 * printed request lines. The scripts reach the components through their static self fields, so the
 * latest CLGboChn and CLLuaTimer built here are the ones every snippet talks to.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using LuaInterface;
using Xunit;

// The bound classes keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs Lua scripts against the bindings, joined as the example's start joins them.</summary>
public class BindingTests
{
	/// <summary>
	/// Each answer function stores its JSON in the global got under the answer's name, so a test
	/// reads back what C# passed; the returned table is what setLua keeps as luaTable.
	/// </summary>
	const string Channel = @"
got = {}
local t = {}
for _, name in ipairs({'OnInit', 'OnLogin', 'OnPay', 'OnProducts', 'OnCDKey'}) do
	t[name] = function(json) got[name] = json end
end
return t";

	readonly LuaScriptMgr mgr = new LuaScriptMgr();
	readonly CLGboChn chn;
	readonly StringWriter sdk = new StringWriter();

	public BindingTests()
	{
		LuaBinder.Bind(mgr.L);
		chn = new CLGboChn { luaPath = Write(Channel) };
		new CLLuaTimer();
		// Redirected only after the components exist, so from here on every line the stub SDK
		// prints lands in sdk.
		Console.SetOut(sdk);
	}

	static string Write(string lua)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, lua);
		return path;
	}

	/// <summary>
	/// The snippet's return values come back through DoFile as C# values: Lua numbers arrive as
	/// double and nil as null.
	/// </summary>
	object[] Run(string lua)
	{
		return mgr.DoFile(Write("local c = CLGboChn.getInstance()\n" + lua));
	}

	[Fact]
	public void InstanceSelfAndNoConstructor()
	{
		// The test expects CLGboChn.self to be assignable from Lua, so setting it to nil clears
		// the static field and getInstance then gives null.
		Assert.Equal(new object[] { true, "CLGboChn class does not have a constructor function", null },
			Run("local same, ok, e = c == CLGboChn.self, pcall(CLGboChn.New) CLGboChn.self = nil return same, e, CLGboChn.getInstance()"));
	}

	[Fact]
	public void StartInitLoadsScriptAndStartsSdk()
	{
		// StartInit loads the script before calling the SDK; the stub answers init at once, and
		// call would find no OnInit while luaTable is still null.
		Assert.Equal(new object[] { true, true, "{\"code\":1}" }, Run("c:StartInit() return c.isInitedSDK, c.isFinishInited, got.OnInit"));
		Assert.Contains("GboSdk.init()", sdk.ToString());
	}

	[Fact]
	public void LoginAndCDKeyAreRefused()
	{
		object[] got = Run("c:StartInit() c:reqLogin() c:useCDKey('user1', 'KEY1') return got.OnLogin, got.OnCDKey");
		Assert.Contains("\"code\":0", (string)got[0]);
		Assert.Contains("\"code\":0", (string)got[1]);
		Assert.Contains("GboSdk.useCDKey(user1, KEY1)", sdk.ToString());
	}

	[Fact]
	public void PayIsUnpaidUntilPurchasedSuccess()
	{
		object[] got = Run(@"c:StartInit()
			c:reqPay(6, 'exp1', 'g1', 'Gems', 'info', 'uuid1')
			local unpaid, m = got.OnPay, c.ios_pay_back_map
			local recorded = m.g1
			m.g2 = 'exp2'
			c:OnPurchasedSuccess('g1')
			return unpaid, recorded, got.OnPay, m.g1");
		// The first OnPay is the stub SDK's immediate unpaid answer; OnPurchasedSuccess then takes
		// exp1 from the map, removes g1 and answers success, while g2, written from Lua, stays in
		// the C# Hashtable.
		Assert.Equal(new object[] { CLGboChn.payJson("0", "unpaid", "exp1", "g1"), "exp1", CLGboChn.payJson("1", "success", "exp1", "g1"), null }, got);
		Assert.Equal("exp2", chn.ios_pay_back_map["g2"]);
		Assert.Contains("GboSdk.pay(6, exp1, g1, Gems, info, uuid1)", sdk.ToString());
	}

	[Fact]
	public void ProductListsFromLuaArrayAndArrayList()
	{
		Assert.Equal(new object[] { "{\"code\":1,\"products\":[\"a\",\"b\"]}", true }, Run("c:StartInit() c:reqProductList({'a', 'b'}) return got.OnProducts, c.isFinishProducts"));
		// This function is called from C#, so the ArrayList reaches Lua as an object reference,
		// not a table, which is what reqProductListByArrayList takes.
		LuaFunction byList = (LuaFunction)Run("return function(list) c:reqProductListByArrayList(list) return got.OnProducts end")[0];
		Assert.Equal("{\"code\":1,\"products\":[\"x\"]}", byList.Call(new ArrayList { "x" })[0]);
	}

	[Fact]
	public void RequestsReachSdkWithTheirArguments()
	{
		Run(@"c:startPve('lv1') c:endPve('lv1', true) c:gameCoinAdd('r', 'gold', '5', '10') c:gameCoinLost('r', 'gold', 2, 8)
			c:commonEvent('ev') c:itemBuy('sword', 'weapon', '1', 'gold', '3', 'shop') c:itemConsume('potion', 'item', '1', 'heal')
			c:reqExitGameVI() c:reqMoreGame() c:reqDef('{}')");
		// Numbers given where strings are expected, as 2 and 8 to gameCoinLost, arrive as their
		// text, and endPve's bool prints through bool.ToString as True.
		Assert.Equal(new[] { "startPve(lv1)", "endPve(lv1, True)", "gameCoinAdd(r, gold, 5, 10)", "gameCoinLost(r, gold, 2, 8)",
			"commonEvent(ev)", "itemBuy(sword, weapon, 1, gold, 3, shop)", "itemConsume(potion, item, 1, heal)",
			"exitGame()", "moreGame()", "def({})" }, sdk.ToString().Replace("GboSdk.", "").Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void WrongCallsRaiseLuaErrorsThatPcallCatches()
	{
		object[] got = Run(@"local function err(f, ...) return select(2, pcall(f, ...)) end
			return err(c.reqLogin), err(c.startPve, c, {}), err(c.endPve, c, 'lv1', 1),
				err(function() c.ios_pay_back_json = 'x' end), err(function() c.isFinishInited = nil end),
				err(function() return CLGboChn.isFinishInited end), err(c.reqProductList, c, 'a'),
				err(CLLuaTimer.self.startInvoke, CLLuaTimer.self, 0, function() error('in callback', 0) end), 'went on'");
		// Each err gives pcall's message; the regex strips any "chunk:line: " prefix Lua adds, and
		// the final "went on" shows the snippet kept running after every error, including one
		// raised inside a timer callback.
		Assert.Equal(new object[] { "wrong number of arguments: 1 expected, got 0", "expected string at argument 2, got LUA_TTABLE",
			"expected boolean at argument 3, got LUA_TNUMBER", "cannot assign member ios_pay_back_json", "expected boolean at argument 3, got LUA_TNIL",
			"unknown member name isFinishInited", "expected table at argument 2, got LUA_TSTRING", "in callback", "went on" },
			Array.ConvertAll(got, o => Regex.Replace((string)o, @"^\S+:\d+: ", "")));
	}

	[Fact]
	public void TimerCallsEveryRepSecondsUntilCancelled()
	{
		Run("n = 0 CLLuaTimer.self:startInvoke(2, function(t) n = n + 1 end)");
		UnityEngine.MonoBehaviour.Advance(1.9f);
		// The first call falls due 2 s after startInvoke, so nothing runs within 1.9 s; the next
		// 4.2 s reach about 6.1 s and cover the calls due at 2, 4 and 6, giving 3.
		Assert.Equal(0.0, Run("return n")[0]);
		UnityEngine.MonoBehaviour.Advance(4.2f);
		Assert.Equal(3.0, Run("return n")[0]);
		Run("CLLuaTimer.self:exceCancelInvoke()");
		// With the repeating invoke cancelled, nothing is pending, so Advance reports false.
		Assert.False(UnityEngine.MonoBehaviour.Advance(10));
		// A rep of 0 runs the callback once inside startInvoke itself, taking n from 3 to 4.
		Assert.Equal(new object[] { 4.0, "CLLuaTimer class does not have a constructor function" },
			Run("CLLuaTimer.self:startInvoke(0, function(t) n = n + 1 end) return n, select(2, pcall(CLLuaTimer.New))"));
	}
}
