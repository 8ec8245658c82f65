/*
 * Makes Unity's QueueMode enum readable from Lua: Register installs two constant getters and an
 * IntToEnum converter on a LuaState, and each callback pushes one boxed enum value and returns 1,
 * its count of results.
 */
using UnityEngine;

public class UnityEngine_QueueModeWrap {
	public static void Register(LuaInterface.LuaState L) {
		L.BeginEnum(typeof(UnityEngine.QueueMode));
		L.RegVar("CompleteOthers", (LuaInterface.LuaCSFunction)get_CompleteOthers, null);
		L.RegVar("PlayNow", (LuaInterface.LuaCSFunction)get_PlayNow, null);
		L.RegFunction("IntToEnum", (LuaInterface.LuaCSFunction)IntToEnum);
		L.EndEnum();
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CompleteOthers(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, (System.Enum)UnityEngine.QueueMode.CompleteOthers);
		return (1);
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PlayNow(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, (System.Enum)UnityEngine.QueueMode.PlayNow);
		return (1);
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L) {
		// The Lua number arrives as a double and the cast truncates it, so 1.9 becomes 1; no range
		// check follows before the enum cast.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		UnityEngine.QueueMode o = (UnityEngine.QueueMode)arg0;
		LuaInterface.ToLua.Push(L, (System.Enum)o);
		return (1);
	}
}
