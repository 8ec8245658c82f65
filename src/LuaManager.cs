/*
 * Owns the single LuaState shared by the game. The constructor creates it, opens the native Lua
 * libraries and binds the C# wrappers. Init needs the ToLua and GameLua asset bundles already held
 * by ResourceManager; it starts the state and runs LuaMain, then every script LuaMain names. Lua
 * exposes the state to views.
 */
using LuaInterface;
using UnityEngine;

public class LuaManager
{
    public static readonly LuaManager instance = new LuaManager();              //单一实例
    private LuaState lua;

    //LUA虚拟机创建后立即调用初始化方法，添加Lua中可调用的C#方法
    public LuaManager()
    {
        lua = new LuaState();
        OpenLibs();
        // Empties the Lua stack before the bindings are registered.
        lua.LuaSetTop(0);
        LuaBinder.Bind(lua);
    }

    //载入C#库，添加C#库以后，Lua才可以调用。
    //这里添加的C#库可以是C#标准库也可以是我们扩展的C#库。
    void OpenLibs()
    {
        lua.OpenLibs(LuaDLL.luaopen_pb);      //Protobuf解析库初始化
        lua.OpenLibs(LuaDLL.luaopen_sproto_core);//Sproto解析库初始化
        lua.OpenLibs(LuaDLL.luaopen_protobuf_c); //Protobuffer_C初始化 
        lua.OpenLibs(LuaDLL.luaopen_lpeg);//LPeg字符解析库初始化
        lua.OpenLibs(LuaDLL.luaopen_cjson);     //CJson初始化
        lua.OpenLibs(LuaDLL.luaopen_cjson_safe);
        lua.OpenLibs(LuaDLL.luaopen_bit);       //Bit初始化
        lua.OpenLibs(LuaDLL.luaopen_socket_core);
    }

    public void Init()
    {
        try
        {
            //添加LUA加载路径
            AssetBundle tolua = ResourceManager.instance.GetResource<AssetBundle>("ToLua");
            // Without the ToLua bundle, Init neither starts the state nor runs any script.
            if(tolua != null)
            {
                LuaFileUtils.Instance.AddSearchBundle("ToLua", tolua);
                lua.Start();
                AssetBundle gameLuaAB = ResourceManager.instance.GetResource<AssetBundle>("GameLua");
                if (gameLuaAB != null)
                {
                    LuaFileUtils.Instance.AddSearchBundle("GameLua", gameLuaAB);
                    
                    TextAsset file = gameLuaAB.LoadAsset<TextAsset>("LuaMain");
                    if (file != null)
                    {
                        lua.DoString(file.text, "LuaState.DoString");
                        // The TextAsset is released once its text has been executed.
                        Resources.UnloadAsset(file);
                        // LuaMain.GameLuas is expected to return the names of further scripts;
                        // each is loaded from GameLua and run in the order returned, and names
                        // with no asset are skipped.
                        LuaFunction lf = lua.GetFunction("LuaMain.GameLuas", true);
                        if (lf != null)
                        {
                            object[] luaFiles = lf.Call() as object[];
                            int len = luaFiles.Length;
                            for (int i = 0; i < len; i++)
                            {
                                file = gameLuaAB.LoadAsset<TextAsset>((string)luaFiles[i]);
                                if (file != null)
                                {
                                    lua.DoString(file.text, "LuaState.DoString");
                                    Resources.UnloadAsset(file);
                                }
                            }
                            lf.Dispose();
                            lf = null;
                        }

                    }

                }
                
                tolua = null;
                gameLuaAB = null;
            }
        }
        catch (System.Exception e)
        {
            // Errors from loading or running scripts are only logged by message, and the scripts
            // after the failing one are not run.
            Debuger.LogError(e.Message);
        }
    }

    public LuaState Lua
    {
        get { return lua; }
    }

}
