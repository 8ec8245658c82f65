/// <summary>
/// Exposes GuideManager.instance to Lua (the guide dialog and skip views call Next and Skip on it);
/// the members of the object it returns are reached through the binding's reflection fallback.
/// </summary>
public class GuideManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GuideManager), typeof(object), null);
		L.RegVar("instance", new LuaInterface.LuaCSFunction(GuideManagerWrap.get_instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_instance(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, GuideManager.instance);
		return 1;
	}
}
