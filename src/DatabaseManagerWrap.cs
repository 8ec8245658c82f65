/// <summary>
/// Exposes DatabaseManager.ActivityDatabase, RechargeDatabase, GiftDatabase, ItemDatabase and BuildingDatabase to Lua; the members of the object it returns are reached through the binding's
/// reflection fallback.
/// </summary>
public class DatabaseManagerWrap
{
	/// <summary>
	/// Registers DatabaseManager in the given Lua state as a class based on object. Only these five
	/// static names are registered, and BeginClass and EndClass must bracket the RegVar calls.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DatabaseManager), typeof(object), null);
		// Each name gets a getter and a null setter, so this registration lets Lua read the value
		// but gives it no way to assign it.
		L.RegVar("ActivityDatabase", new LuaInterface.LuaCSFunction(DatabaseManagerWrap.get_ActivityDatabase), null);
		L.RegVar("RechargeDatabase", new LuaInterface.LuaCSFunction(DatabaseManagerWrap.get_RechargeDatabase), null);
		L.RegVar("GiftDatabase", new LuaInterface.LuaCSFunction(DatabaseManagerWrap.get_GiftDatabase), null);
		L.RegVar("ItemDatabase", new LuaInterface.LuaCSFunction(DatabaseManagerWrap.get_ItemDatabase), null);
		L.RegVar("BuildingDatabase", new LuaInterface.LuaCSFunction(DatabaseManagerWrap.get_BuildingDatabase), null);
		L.EndClass();
	}

	/// <summary>
	/// Lets this static method be called back from native Lua code under ahead-of-time compilation;
	/// the same holds for each getter below.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ActivityDatabase(System.IntPtr L)
	{
		// Goes through the lazy C# property, so the first Lua read builds the database just as a
		// C# read would; the 1 returned tells Lua that one value was pushed.
		LuaInterface.ToLua.PushObject(L, DatabaseManager.ActivityDatabase);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RechargeDatabase(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, DatabaseManager.RechargeDatabase);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_GiftDatabase(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, DatabaseManager.GiftDatabase);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ItemDatabase(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, DatabaseManager.ItemDatabase);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BuildingDatabase(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, DatabaseManager.BuildingDatabase);
		return 1;
	}
}
