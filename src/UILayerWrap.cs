/*
 * Exposes the UILayer enum to Lua: Register opens an enum table, binds each member name to a
 * getter that pushes that value, and adds IntToEnum to turn a Lua number back into a UILayer.
 */
using System;
using LuaInterface;

public class UILayerWrap
{
	public static void Register(LuaState L)
	{
		// The calls between BeginEnum and EndEnum fill the enum table; a null setter means no
		// setter is registered for that name.
		L.BeginEnum(typeof(UILayer));
		L.RegVar("Scene", get_Scene, null);
		L.RegVar("Default", get_Default, null);
		L.RegVar("Secondary", get_Secondary, null);
		L.RegVar("Pupop", get_Pupop, null);
		L.RegVar("Guide", get_Guide, null);
		L.RegVar("TipAndWraning", get_TipAndWraning, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Scene(IntPtr L)
	{
		ToLua.Push(L, UILayer.Scene);
		// Returning 1 tells Lua that one pushed value is the result.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Default(IntPtr L)
	{
		ToLua.Push(L, UILayer.Default);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Secondary(IntPtr L)
	{
		ToLua.Push(L, UILayer.Secondary);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Pupop(IntPtr L)
	{
		ToLua.Push(L, UILayer.Pupop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Guide(IntPtr L)
	{
		ToLua.Push(L, UILayer.Guide);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TipAndWraning(IntPtr L)
	{
		ToLua.Push(L, UILayer.TipAndWraning);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The int cast truncates toward zero, so 2.7 becomes 2, and the enum cast accepts any int,
		// even one matching no named member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UILayer arg1 = (UILayer)arg0;
		ToLua.Push(L, arg1);
		return 1;
	}
}
