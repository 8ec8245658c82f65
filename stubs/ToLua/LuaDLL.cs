// Stand-in for tolua's LuaInterface.LuaDLL and the small LuaInterface types around it (tolua runtime,
// not in the repository): the lua_* / luaL_* / tolua* entry points the wraps call, handed on to
// KeraLua 1.4.11 (real Lua 5.4). Errors never long-jump through C# frames: toluaL_exception and the
// check functions record or throw the error, and the dispatcher in LuaState raises it on the Lua side.
using System;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    /// <summary>A C# function callable from Lua: reads its arguments from the stack of L, pushes its results and returns their count.</summary>
    public delegate int LuaCSFunction(IntPtr L);

    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    /// <summary>Marks a static callback handed to native Lua (an AOT hint under Unity; no effect here).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    /// <summary>Marks a member that the wrap generator leaves out; the reflection fallback of ToLua skips it too.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NoToLuaAttribute : Attribute
    {
    }

    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg)
        {
        }

        public LuaException(string msg, Exception inner) : base(msg, inner)
        {
        }
    }

    public static class LuaDLL
    {
        /// <summary>Error recorded by toluaL_exception during the current C# callback; LuaState's dispatcher raises it in Lua.</summary>
        [ThreadStatic]
        internal static string pendingError;

        internal static KLua Get(IntPtr L)
        {
            return KLua.FromIntPtr(L);
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null)
            {
                Get(L).PushNil();
            }
            else
            {
                Get(L).PushString(str);
            }
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            Get(L).PushBoolean(value);
        }

        public static void lua_pushinteger(IntPtr L, long n)
        {
            Get(L).PushInteger(n);
        }

        public static void lua_pushnumber(IntPtr L, double n)
        {
            Get(L).PushNumber(n);
        }

        public static void lua_pushnil(IntPtr L)
        {
            Get(L).PushNil();
        }

        public static double lua_tonumber(IntPtr L, int idx)
        {
            return Get(L).ToNumber(idx);
        }

        public static LuaTypes lua_type(IntPtr L, int idx)
        {
            return (LuaTypes)(int)Get(L).Type(idx);
        }

        public static int lua_gettop(IntPtr L)
        {
            return Get(L).GetTop();
        }

        public static void lua_settop(IntPtr L, int top)
        {
            Get(L).SetTop(top);
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            KLua lua = Get(L);
            if (lua.Type(idx) != KeraLua.LuaType.Boolean)
            {
                throw new LuaException(ArgError(lua, idx, "boolean"));
            }
            return lua.ToBoolean(idx);
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            KLua lua = Get(L);
            double? d = lua.ToNumberX(idx);
            if (d == null)
            {
                throw new LuaException(ArgError(lua, idx, "number"));
            }
            return d.Value;
        }

        internal static string ArgError(KLua lua, int idx, string expected)
        {
            return string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, lua.TypeName(idx));
        }

        /// <summary>Turns a C# exception into a Lua error for the running callback; returns the callback's result count.</summary>
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            pendingError = msg ?? (e != null ? e.Message : "unknown error");
            return 0;
        }

        // Libraries that the real game linked into its Lua build. Plain Lua 5.4 has none of them: each
        // opener does nothing, so scripts that need them fail where they use them.
        public static int luaopen_pb(IntPtr L)
        {
            return 0;
        }

        public static int luaopen_sproto_core(IntPtr L)
        {
            return 0;
        }

        public static int luaopen_protobuf_c(IntPtr L)
        {
            return 0;
        }

        public static int luaopen_lpeg(IntPtr L)
        {
            return 0;
        }

        public static int luaopen_cjson(IntPtr L)
        {
            return 0;
        }

        public static int luaopen_cjson_safe(IntPtr L)
        {
            return 0;
        }

        public static int luaopen_bit(IntPtr L)
        {
            return 0;
        }

        public static int luaopen_socket_core(IntPtr L)
        {
            return 0;
        }
    }

    public static class Debugger
    {
        public static void Log(string msg, params object[] args)
        {
            Console.WriteLine(args.Length > 0 ? string.Format(msg, args) : msg);
        }

        public static void LogWarning(string msg, params object[] args)
        {
            Console.WriteLine(args.Length > 0 ? string.Format(msg, args) : msg);
        }

        public static void LogError(string msg, params object[] args)
        {
            Console.Error.WriteLine(args.Length > 0 ? string.Format(msg, args) : msg);
        }
    }
}
