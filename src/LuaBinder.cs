using LuaInterface;

/// <summary>
/// Registers every C# type exposed to Lua with the given state. Global types go in the root module,
/// UnityEngine types in the UnityEngine module, so scripts read UnityEngine.QueueMode.PlayNow.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        UIInputWrap.Register(L);
        UIToggleWrap.Register(L);
        UILayerWrap.Register(L);
        WordDataWrap.Register(L);
        MessageWrap.Register(L);
        DatabaseManagerWrap.Register(L);
        UIManagerWrap.Register(L);
        LanguageManagerWrap.Register(L);
        UIEventListenerWrap.Register(L);
        GuideManagerWrap.Register(L);
        ClientWrap.Register(L);
        L.BeginModule("UnityEngine");
        UnityEngine_QueueModeWrap.Register(L);
        L.EndModule();
        L.EndModule();
    }
}
