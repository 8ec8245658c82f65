/// <summary>
/// Exposes UIManager.Instance to Lua; the members of the object it returns are reached through the binding's
/// reflection fallback.
/// </summary>
public class UIManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIManager), typeof(object), null);
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(UIManagerWrap.get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Instance(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, UIManager.Instance);
		return 1;
	}
}
