/*
 * Exposes CLGboChn to Lua scripts by registering a table of static C# callbacks with LuaScriptMgr.
 * Register builds the method and field lists and hands them to RegisterLib. Each callback reads
 * its arguments from the Lua stack L, with slot 1 holding the target object, calls the matching
 * CLGboChn member, pushes any result and returns the number of values it pushed. Instance field
 * accessors raise a Lua error before touching a missing object. The self and ios_pay_back_json
 * accessors read static members and never look at slot 1.
 */
using System;
using System.Collections;
using LuaInterface;


public class CLGboChnWrap
{
	public CLGboChnWrap()
	{
	}

	/// <summary>
	/// Returned by GetClassType as the Type object for CLGboChn.
	/// </summary>
	private static Type classType = typeof(CLGboChn);

	/// <summary>
	/// Must run against a live Lua state before any script uses CLGboChn. The strings in these
	/// arrays are the names Lua code uses, so renaming an entry changes the script-side name while
	/// the C# callback keeps its own.
	/// </summary>
	public static void Register(IntPtr L)
    {
		// Each entry binds a Lua-visible name to one callback below. New maps to a callback that
		// always raises an error, and __eq supplies Lua equality for two wrapped objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("getInstance", getInstance),			
			new LuaMethod("StartInit", StartInit),
			new LuaMethod("setLua", setLua),
			new LuaMethod("reqLogin", reqLogin),
			new LuaMethod("reqExitGameVI", reqExitGameVI),
			new LuaMethod("reqMoreGame", reqMoreGame),
			new LuaMethod("reqPay", reqPay),
			new LuaMethod("startPve", startPve),
			new LuaMethod("endPve", endPve),
			new LuaMethod("gameCoinAdd", gameCoinAdd),
			new LuaMethod("gameCoinLost", gameCoinLost),
			new LuaMethod("commonEvent", commonEvent),
			new LuaMethod("itemBuy", itemBuy),
			new LuaMethod("itemConsume", itemConsume),
			new LuaMethod("useCDKey", useCDKey),
			new LuaMethod("reqDef", reqDef),
			new LuaMethod("reqProductListByArrayList", reqProductListByArrayList),
			new LuaMethod("reqProductList", reqProductList),
			new LuaMethod("OnPurchasedSuccess", OnPurchasedSuccess),
			new LuaMethod("New", _CreateCLGboChn),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter. ios_pay_back_json and isInitedSDK pass null as
		// the setter, so these entries give Lua read access only.
		LuaField[] fields = new LuaField[]
		{			
			new LuaField("ios_pay_back_json", get_ios_pay_back_json, null),
			new LuaField("self", get_self, set_self),
			new LuaField("isFinishInited", get_isFinishInited, set_isFinishInited),
			new LuaField("isFinishProducts", get_isFinishProducts, set_isFinishProducts),
			new LuaField("ios_pay_back_map", get_ios_pay_back_map, set_ios_pay_back_map),
			new LuaField("isVerifyIOS", get_isVerifyIOS, set_isVerifyIOS),
			new LuaField("isInitedSDK", get_isInitedSDK, null),
		};

		// The last argument registers CLPanelLua as the base type for CLGboChn.
		LuaScriptMgr.RegisterLib(L, "CLGboChn", typeof(CLGboChn), regs, fields, typeof(CLPanelLua));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCLGboChn(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so scripts cannot build a
		// CLGboChn with New. They reach an instance through getInstance or the self field instead.
		LuaDLL.luaL_error(L, "CLGboChn class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
    {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ios_pay_back_json(IntPtr L)
	{
		// ios_pay_back_json is static, so no object is taken from the stack. The same value comes
		// back whatever the field is read through.
		LuaScriptMgr.Push(L, CLGboChn.ios_pay_back_json);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_self(IntPtr L)
	{
		LuaScriptMgr.Push(L, CLGboChn.self);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isFinishInited(IntPtr L)
	{
		// Slot 1 holds the object the field is read on. Null here means slot 1 is not a mapped
		// CLGboChn.
		CLGboChn o = (CLGboChn)LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// A table in slot 1 means the name was looked up on a Lua table that lacks it, so the
			// message reports an unknown member. Any other value, nil included, gets the nil-index
			// message. Both branches raise an error, so the read below runs only with a non-null
			// object.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isFinishInited");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isFinishInited on a nil value");
			}
		}

		// Pushes the current bool and leaves one value on the stack, which matches the return of
		// 1.
		LuaScriptMgr.Push(L, o.isFinishInited);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isFinishProducts(IntPtr L)
	{
		CLGboChn o = (CLGboChn)LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isFinishProducts");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isFinishProducts on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.isFinishProducts);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ios_pay_back_map(IntPtr L)
	{
		CLGboChn o = (CLGboChn)LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ios_pay_back_map");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ios_pay_back_map on a nil value");
			}
		}

		// Uses the same null guard as the other instance getters. The Hashtable is pushed with
		// PushObject, not the Push used for the bool fields.
		LuaScriptMgr.PushObject(L, o.ios_pay_back_map);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isVerifyIOS(IntPtr L)
	{
		CLGboChn o = (CLGboChn)LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isVerifyIOS");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isVerifyIOS on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.isVerifyIOS);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isInitedSDK(IntPtr L)
	{
		CLGboChn o = (CLGboChn)LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isInitedSDK");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isInitedSDK on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.isInitedSDK);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_self(IntPtr L)
	{
		// A field assignment arrives as object, key and value, so the new value is read from slot
		// 3. Slot 1 is never checked because self is static.
		CLGboChn.self = (CLGboChn)LuaScriptMgr.GetUnityObject(L, 3, typeof(CLGboChn));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isFinishInited(IntPtr L)
	{
		CLGboChn o = (CLGboChn)LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isFinishInited");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isFinishInited on a nil value");
			}
		}

		// The assigned value sits in slot 3, behind the object in slot 1 and the field name in
		// slot 2.
		o.isFinishInited = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isFinishProducts(IntPtr L)
	{
		CLGboChn o = (CLGboChn)LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isFinishProducts");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isFinishProducts on a nil value");
			}
		}

		o.isFinishProducts = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ios_pay_back_map(IntPtr L)
	{
		CLGboChn o = (CLGboChn)LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ios_pay_back_map");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ios_pay_back_map on a nil value");
			}
		}

		// GetNetObject fetches slot 3 as a Hashtable. The explicit cast throws
		// InvalidCastException if a non-null object of another type comes back.
		o.ios_pay_back_map = (Hashtable)LuaScriptMgr.GetNetObject(L, 3, typeof(Hashtable));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isVerifyIOS(IntPtr L)
	{
		CLGboChn o = (CLGboChn)LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isVerifyIOS");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isVerifyIOS on a nil value");
			}
		}

		o.isVerifyIOS = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getInstance(IntPtr L)
	{
		// The count of zero means getInstance is called as a plain function with no object, as in
		// CLGboChn.getInstance(). The instance methods below instead count the object in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CLGboChn obj = CLGboChn.getInstance();
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartInit(IntPtr L)
	{
		// The one counted argument is the object itself, so Lua calls this with colon syntax and
		// no other arguments, as in obj:StartInit().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf takes the target from slot 1, naming "CLGboChn" as the expected type.
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		obj.StartInit();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		obj.setLua();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int reqLogin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		obj.reqLogin();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int reqExitGameVI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		obj.reqExitGameVI();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int reqMoreGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		obj.reqMoreGame();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int reqPay(IntPtr L)
	{
		// The seven slots are the object plus six strings. Slots 2 to 7 map to arg0 to arg5 in
		// order, so obj:reqPay(a, b, c, d, e, f) becomes reqPay(a, b, c, d, e, f).
		LuaScriptMgr.CheckArgsCount(L, 7);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		System.String arg4 = LuaScriptMgr.GetLuaString(L, 6);
		System.String arg5 = LuaScriptMgr.GetLuaString(L, 7);
		obj.reqPay(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int startPve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.startPve(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int endPve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The second argument is read from slot 3 as a boolean, unlike the string arguments
		// elsewhere.
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.endPve(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int gameCoinAdd(IntPtr L)
	{
		// The five slots are the object plus four strings in slots 2 to 5. gameCoinLost and
		// itemConsume below use the same layout.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		obj.gameCoinAdd(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int gameCoinLost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		obj.gameCoinLost(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int commonEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.commonEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int itemBuy(IntPtr L)
	{
		// Same seven-slot layout as reqPay: the object, then six strings in slots 2 to 7.
		LuaScriptMgr.CheckArgsCount(L, 7);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		System.String arg4 = LuaScriptMgr.GetLuaString(L, 6);
		System.String arg5 = LuaScriptMgr.GetLuaString(L, 7);
		obj.itemBuy(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int itemConsume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
		obj.itemConsume(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int useCDKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.useCDKey(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int reqDef(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.reqDef(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int reqProductListByArrayList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		// Slot 2 must hold an ArrayList from the C# side, fetched with GetNetObject and cast.
		// reqProductList below takes a string array instead.
		ArrayList arg0 = (ArrayList)LuaScriptMgr.GetNetObject(L, 2, typeof(ArrayList));
		obj.reqProductListByArrayList(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int reqProductList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		// GetArrayString converts slot 2 into a string array before the call.
		System.String[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
		obj.reqProductList(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchasedSuccess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CLGboChn obj = (CLGboChn)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLGboChn");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnPurchasedSuccess(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's == operator compares instances and treats a destroyed object as
		// equal to null. Two values that both became null above compare true.
		LuaScriptMgr.Push(L, obj1 == obj2);
		return 1;
	}
}
