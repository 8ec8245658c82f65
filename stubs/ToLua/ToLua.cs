// Stand-in for tolua's LuaInterface.ToLua (tolua runtime, not in the repository): pushing C# values
// onto a Lua stack and reading/checking them back, as the *Wrap classes call it. Check* functions
// throw LuaException, which the wraps' catch blocks hand to LuaDLL.toluaL_exception.
using System;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public static class ToLua
    {
        // ---- push ----

        /// <summary>A destroyed engine object (== null) is pushed as nil.</summary>
        public static void Push(IntPtr L, UnityEngine.Object obj)
        {
            if (obj == null)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            PushVar(L, obj);
        }

        public static void Push(IntPtr L, Enum e)
        {
            PushVar(L, e);
        }

        public static void Push(IntPtr L, Delegate d)
        {
            PushVar(L, d);
        }

        public static void Push(IntPtr L, UnityEngine.Color color)
        {
            PushColor(KLua.FromIntPtr(L), color);
        }

        public static void Push(IntPtr L, string str)
        {
            LuaDLL.lua_pushstring(L, str);
        }

        public static void Push(IntPtr L, bool b)
        {
            LuaDLL.lua_pushboolean(L, b);
        }

        public static void Push(IntPtr L, int n)
        {
            LuaDLL.lua_pushinteger(L, n);
        }

        public static void Push(IntPtr L, long n)
        {
            LuaDLL.lua_pushinteger(L, n);
        }

        public static void Push(IntPtr L, double n)
        {
            LuaDLL.lua_pushnumber(L, n);
        }

        public static void Push(IntPtr L, LuaBaseRef lbr)
        {
            PushVar(L, lbr);
        }

        public static void Push(IntPtr L, object obj)
        {
            PushVar(L, obj);
        }

        /// <summary>Pushes obj as userdata (never converted to a Lua value).</summary>
        public static void PushObject(IntPtr L, object obj)
        {
            KLua l = KLua.FromIntPtr(L);
            LuaState.Get(l).PushObject(l, obj);
        }

        public static void PushVar(IntPtr L, object obj)
        {
            KLua l = KLua.FromIntPtr(L);
            LuaState.Get(l).PushVar(l, obj);
        }

        /// <summary>A colour is a Lua table {r, g, b, a}.</summary>
        internal static void PushColor(KLua l, UnityEngine.Color c)
        {
            // This stub pushes a plain table holding r, g, b and a with no metatable, so Lua code
            // gets none of Color's methods or operators on it. tolua instead pushes the four
            // numbers through its Lua-side Color constructor, which returns a table with the Color
            // metatable set.
            l.CreateTable(0, 4);
            l.PushNumber(c.r);
            l.SetField(-2, "r");
            l.PushNumber(c.g);
            l.SetField(-2, "g");
            l.PushNumber(c.b);
            l.SetField(-2, "b");
            l.PushNumber(c.a);
            l.SetField(-2, "a");
        }

        // ---- read ----

        /// <summary>The value at stack index as a C# value (userdata as their object, nil as null).</summary>
        public static object ToObject(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            return LuaState.Get(l).ToVar(l, stackPos);
        }

        public static object ToVarObject(IntPtr L, int stackPos)
        {
            return ToObject(L, stackPos);
        }

        /// <summary>The object at stackPos, which must be nil or of type t (enums also accept a number).</summary>
        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            object o = ToObject(L, stackPos);
            if (o == null)
            {
                if (type.IsValueType)
                {
                    throw new LuaException(TypeError(L, stackPos, type));
                }
                return null;
            }
            if (type.IsInstanceOfType(o))
            {
                return o;
            }
            if (type.IsEnum && o is double)
            {
                return Enum.ToObject(type, (long)(double)o);
            }
            throw new LuaException(TypeError(L, stackPos, type));
        }

        public static object CheckUnityObject(IntPtr L, int stackPos, Type type)
        {
            return CheckObject(L, stackPos, type);
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            LuaType t = l.Type(stackPos);
            if (t == LuaType.Nil || t == LuaType.None)
            {
                return null;
            }
            if (t == LuaType.String || t == LuaType.Number)
            {
                return l.ToString(stackPos, false);
            }
            throw new LuaException(LuaDLL.ArgError(l, stackPos, "string"));
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        public static UnityEngine.Color ToColor(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            object o = LuaState.Get(l).GetObject(l, stackPos);
            if (o is UnityEngine.Color)
            {
                return (UnityEngine.Color)o;
            }
            if (l.Type(stackPos) != LuaType.Table)
            {
                throw new LuaException(LuaDLL.ArgError(l, stackPos, "Color"));
            }
            int idx = l.AbsIndex(stackPos);
            float r = ColorField(l, idx, "r", 1, 0f);
            float g = ColorField(l, idx, "g", 2, 0f);
            float b = ColorField(l, idx, "b", 3, 0f);
            float a = ColorField(l, idx, "a", 4, 1f);
            return new UnityEngine.Color(r, g, b, a);
        }

        private static float ColorField(KLua l, int idx, string name, int pos, float dflt)
        {
            l.PushString(name);
            l.RawGet(idx);
            if (l.Type(-1) != LuaType.Number)
            {
                l.Pop(1);
                l.RawGetInteger(idx, pos);
            }
            float v = l.Type(-1) == LuaType.Number ? (float)l.ToNumber(-1) : dflt;
            l.Pop(1);
            return v;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaTypes.LUA_TNIL || t == LuaTypes.LUA_TNONE)
            {
                return null;
            }
            if (t != LuaTypes.LUA_TFUNCTION)
            {
                throw new LuaException(LuaDLL.ArgError(KLua.FromIntPtr(L), stackPos, "function"));
            }
            return ToLuaFunction(L, stackPos);
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int stackPos)
        {
            return ToObject(L, stackPos) as LuaFunction;
        }

        public static LuaTable ToLuaTable(IntPtr L, int stackPos)
        {
            return ToObject(L, stackPos) as LuaTable;
        }

        private static string TypeError(IntPtr L, int stackPos, Type type)
        {
            KLua l = KLua.FromIntPtr(L);
            return string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, type.Name, l.TypeName(stackPos));
        }
    }
}
