/// <summary>
/// Exposes Client.Instance to Lua (ChristmasView sends its exchange through Client.Instance.ClientSender);
/// the members of the object it returns are reached through the binding's reflection fallback.
/// </summary>
public class ClientWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Client), typeof(object), null);
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(ClientWrap.get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Instance(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Client.Instance);
		return 1;
	}
}
