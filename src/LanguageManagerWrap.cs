/// <summary>
/// Exposes LanguageManager.Instance to Lua; the members of the object it returns are reached through the binding's
/// reflection fallback.
/// </summary>
public class LanguageManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LanguageManager), typeof(object), null);
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(LanguageManagerWrap.get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Instance(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, LanguageManager.Instance);
		return 1;
	}
}
