/// <summary>
/// Exposes Message.instance to Lua; the members of the object it returns are reached through the binding's
/// reflection fallback.
/// </summary>
public class MessageWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Message), typeof(object), null);
		L.RegVar("instance", new LuaInterface.LuaCSFunction(MessageWrap.get_instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_instance(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Message.instance);
		return 1;
	}
}
