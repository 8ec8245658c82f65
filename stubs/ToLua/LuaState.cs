// Stand-in for tolua's LuaInterface.LuaState (tolua runtime, not in the repository), handing on to
// KeraLua 1.4.11 (real Lua 5.4). Registered classes, enums and static libraries become Lua tables:
// a class table in its module (RegFunction functions as fields, static RegVar getters/setters read
// through its metatable) and a per-type metatable for the C# objects pushed as userdata, whose
// __index/__newindex call the registered getters/setters and fall back to reflection for
// unregistered members. Every C# callback runs through one dispatcher that turns a recorded error
// into a Lua error on the Lua side, so no Lua error long-jumps across C# frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        // Lua half of the binding: class tables, instance metatables and the error check around C# calls.
        private const string Bootstrap = @"
local T = {}
local rawget, rawset, setmetatable, type, error, tostring = rawget, rawset, setmetatable, type, error, tostring
local types = {}
local reflect_get, reflect_set

local function check(ok, ...)
    if ok then return ... end
    error((...), 2)
end

local function wrap(raw)
    return function(...) return check(raw(...)) end
end
T.wrap = wrap

function T.module(path)
    local m = _G
    if path then
        for name in string.gmatch(path, '[^%.]+') do
            local sub = rawget(m, name)
            if sub == nil then
                sub = {}
                rawset(m, name, sub)
            end
            m = sub
        end
    end
    return m
end

local function basefor(info)
    local id = info.baseid
    return id and types[id]
end

function T.newinfo(path, name, id, baseid)
    local cls = {}
    local info = { name = name, id = id, baseid = baseid, cls = cls, getters = {}, setters = {} }
    if id then types[id] = info end
    local label = name or 'object'
    setmetatable(cls, {
        __index = function(t, k)
            local i = info
            while i do
                local g = i.getters[k]
                if g then return g(t) end
                if i ~= info then
                    local f = rawget(i.cls, k)
                    if f ~= nil then return f end
                end
                i = basefor(i)
            end
            return nil
        end,
        __newindex = function(t, k, v)
            local i = info
            while i do
                local s = i.setters[k]
                if s then s(t, v) return end
                if i.getters[k] then error(label .. '.' .. tostring(k) .. ' is read-only', 2) end
                i = basefor(i)
            end
            rawset(t, k, v)
        end,
        __tostring = function() return label end,
    })
    local imt = { __name = label, __tolua = true, __gc = T.gc, __tostring = T.tostring }
    imt.__index = function(ud, k)
        local i = info
        while i do
            local f = rawget(i.cls, k)
            if f ~= nil then return f end
            local g = i.getters[k]
            if g then return g(ud) end
            i = basefor(i)
        end
        local v, raw = reflect_get(ud, k)
        if raw then return wrap(raw) end
        return v
    end
    imt.__newindex = function(ud, k, v)
        local i = info
        while i do
            local s = i.setters[k]
            if s then s(ud, v) return end
            if i.getters[k] then error(label .. '.' .. tostring(k) .. ' is read-only', 2) end
            i = basefor(i)
        end
        reflect_set(ud, k, v)
    end
    info.imt = imt
    if name then rawset(T.module(path), name, cls) end
    return info, imt
end

function T.regfunc(info, name, raw)
    local f = wrap(raw)
    if string.sub(name, 1, 2) == '__' then
        info.imt[name] = f
    else
        rawset(info.cls, name, f)
    end
end

function T.regvar(info, name, get, set)
    if get then info.getters[name] = wrap(get) end
    if set then info.setters[name] = wrap(set) end
end

function T.setup(gc, tostr, rget, rset, searcher)
    T.gc = gc
    T.tostring = wrap(tostr)
    reflect_get = wrap(rget)
    reflect_set = wrap(rset)
    table.insert(package.searchers, 2, wrap(searcher))
end

function T.getpath(path)
    local v = _G
    for name in string.gmatch(path, '[^%.]+') do
        local tv = type(v)
        if tv ~= 'table' and tv ~= 'userdata' then return nil end
        v = v[name]
    end
    return v
end

function T.setpath(path, value)
    local parent, last = _G, nil
    for name in string.gmatch(path, '[^%.]+') do
        if last then
            parent = parent[last]
            if parent == nil then error('no table ' .. last .. ' in ' .. path) end
        end
        last = name
    end
    parent[last] = value
end

T.ubox = setmetatable({}, { __mode = 'v' })
return T
";

        private static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        // Every C# function handed to Lua, kept here so the GC never collects it; the closure's upvalue is its index.
        private static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        private static readonly Dictionary<LuaCSFunction, int> functionIndex = new Dictionary<LuaCSFunction, int>();
        private static readonly KeraLua.LuaFunction dispatcher = Dispatch;

        internal KLua lua;
        private int helperRef;
        private int uboxRef;
        private int genericImtRef;
        private readonly List<string> modules = new List<string>();
        private int currentInfo = -1;
        private Type currentType;

        // Object handles: the userdata holds an int index into objects.
        private readonly List<object> objects = new List<object> { null };
        private readonly Stack<int> freeHandles = new Stack<int>();
        private readonly Dictionary<object, int> handleOf = new Dictionary<object, int>(new RefOrValueComparer());
        private readonly Dictionary<Type, int> typeIds = new Dictionary<Type, int>();
        private readonly Dictionary<Type, int> imtRefs = new Dictionary<Type, int>();
        private readonly Dictionary<Type, int> pushCache = new Dictionary<Type, int>();

        public LuaState()
        {
            lua = new KLua(true);
            lua.Encoding = Encoding.UTF8;
            lock (states)
            {
                states[lua.Handle] = this;
            }
            if (lua.LoadString(Bootstrap, "=tolua") != LuaStatus.OK || lua.PCall(0, 1, 0) != LuaStatus.OK)
            {
                throw new LuaException(lua.ToString(-1, false));
            }
            lua.PushCopy(-1);
            helperRef = lua.Ref(LuaRegistry.Index);
            lua.GetField(-1, "ubox");
            uboxRef = lua.Ref(LuaRegistry.Index);
            lua.Pop(1);

            BeginHelper("setup");
            PushCS(lua, ObjectGC);
            PushCS(lua, ObjectToString);
            PushCS(lua, LuaReflection.Get);
            PushCS(lua, LuaReflection.Set);
            PushCS(lua, Searcher);
            CallHelper(5, 0);

            BeginHelper("newinfo");
            lua.PushNil();
            lua.PushNil();
            lua.PushNil();
            lua.PushNil();
            CallHelper(4, 2);
            genericImtRef = lua.Ref(LuaRegistry.Index);
            lua.Pop(1);
        }

        public IntPtr L
        {
            get { return lua.Handle; }
        }

        internal static LuaState Get(KLua l)
        {
            LuaState st;
            lock (states)
            {
                if (!states.TryGetValue(l.Handle, out st))
                {
                    states.TryGetValue(l.MainThread.Handle, out st);
                }
            }
            if (st == null)
            {
                throw new LuaException("this lua_State was not made by LuaState");
            }
            return st;
        }

        public static LuaState Get(IntPtr L)
        {
            return Get(KLua.FromIntPtr(L));
        }

        /// <summary>
        /// Start has an empty body in this stub and does nothing. In tolua, Start loads the base
        /// Lua scripts such as tolua.lua, which define the Unity value types for Lua. Code that
        /// relies on those scripts runs only after a call to Start in tolua, and that dependency
        /// cannot show up here.
        /// </summary>
        public void Start()
        {
        }

        public void OpenLibs(LuaCSFunction open)
        {
            int top = lua.GetTop();
            open(lua.Handle);
            lua.SetTop(top);
        }

        public void LuaSetTop(int newTop)
        {
            lua.SetTop(newTop);
        }

        public int LuaGetTop()
        {
            return lua.GetTop();
        }

        // ---- binding ----

        public void BeginModule(string name)
        {
            if (name == null)
            {
                modules.Add(null);
            }
            else
            {
                string parent = CurrentModule;
                modules.Add(parent == null ? name : parent + "." + name);
            }
        }

        public void EndModule()
        {
            modules.RemoveAt(modules.Count - 1);
        }

        private string CurrentModule
        {
            get { return modules.Count == 0 ? null : modules[modules.Count - 1]; }
        }

        /// <summary>
        /// This stub's BeginClass returns nothing, unlike tolua's, which returns an int reference
        /// to the class metatable it opened.
        /// </summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            BeginInfo(t, baseType, name ?? t.Name);
        }

        public void EndClass()
        {
            EndInfo();
        }

        public void BeginEnum(Type t)
        {
            BeginInfo(t, null, t.Name);
        }

        public void EndEnum()
        {
            EndInfo();
        }

        public void BeginStaticLibs(string name)
        {
            BeginInfo(null, null, name);
        }

        public void EndStaticLibs()
        {
            EndInfo();
        }

        private void BeginInfo(Type t, Type baseType, string name)
        {
            BeginHelper("newinfo");
            PushStringOrNil(CurrentModule);
            lua.PushString(name);
            if (t != null)
            {
                lua.PushInteger(TypeId(t));
            }
            else
            {
                lua.PushNil();
            }
            if (baseType != null)
            {
                lua.PushInteger(TypeId(baseType));
            }
            else
            {
                lua.PushNil();
            }
            CallHelper(4, 2);
            if (t != null)
            {
                imtRefs[t] = lua.Ref(LuaRegistry.Index);
                pushCache.Clear();
            }
            else
            {
                lua.Pop(1);
            }
            currentInfo = lua.Ref(LuaRegistry.Index);
            currentType = t;
        }

        private void EndInfo()
        {
            if (currentInfo >= 0)
            {
                lua.Unref(LuaRegistry.Index, currentInfo);
            }
            currentInfo = -1;
            currentType = null;
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            BeginHelper("regfunc");
            lua.RawGetInteger(LuaRegistry.Index, currentInfo);
            lua.PushString(name);
            PushCS(lua, func);
            CallHelper(3, 0);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            BeginHelper("regvar");
            lua.RawGetInteger(LuaRegistry.Index, currentInfo);
            lua.PushString(name);
            PushCSOrNil(lua, get);
            PushCSOrNil(lua, set);
            CallHelper(4, 0);
        }

        private int TypeId(Type t)
        {
            int id;
            if (!typeIds.TryGetValue(t, out id))
            {
                id = typeIds.Count + 1;
                typeIds[t] = id;
            }
            return id;
        }

        // ---- running code ----

        public void DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            byte[] bytes = Encoding.UTF8.GetBytes(chunk);
            Run(bytes, chunkName);
        }

        public void DoFile(string fileName)
        {
            byte[] bytes = LuaFileUtils.Instance.ReadFile(fileName);
            if (bytes == null)
            {
                throw new LuaException(string.Format("cannot open {0}: file not found", fileName));
            }
            Run(bytes, "@" + fileName);
        }

        public void Require(string fileName)
        {
            int top = lua.GetTop();
            lua.GetGlobal("require");
            lua.PushString(fileName);
            PCallOrThrow(lua, 1, 0, top);
        }

        private void Run(byte[] bytes, string chunkName)
        {
            int top = lua.GetTop();
            if (lua.LoadBuffer(bytes, chunkName) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            PCallOrThrow(lua, 0, 0, top);
        }

        /// <summary>Calls the function below the nargs arguments with a traceback handler; on error restores top and throws.</summary>
        internal static void PCallOrThrow(KLua l, int nargs, int nresults, int top)
        {
            int funcIdx = l.GetTop() - nargs;
            l.GetGlobal("debug");
            l.GetField(-1, "traceback");
            l.Remove(-2);
            l.Insert(funcIdx);
            if (l.PCall(nargs, nresults, funcIdx) != LuaStatus.OK)
            {
                string msg = l.ToString(-1, false);
                l.SetTop(top);
                throw new LuaException(msg);
            }
            l.Remove(funcIdx);
        }

        /// <summary>
        /// Every call here makes a new LuaFunction, each holding its own registry reference. tolua
        /// keeps a cache keyed by name and hands back the same live LuaFunction for repeated
        /// lookups of one name, so reference identity and reference counts differ between the two.
        /// </summary>
        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            object o = GetPath(name);
            LuaFunction f = o as LuaFunction;
            if (f == null && beLogMiss)
            {
                Debugger.Log("Lua function {0} not exists", name);
            }
            return f;
        }

        public LuaTable GetTable(string name, bool beLogMiss = true)
        {
            object o = GetPath(name);
            LuaTable t = o as LuaTable;
            if (t == null && beLogMiss)
            {
                Debugger.Log("Lua table {0} not exists", name);
            }
            return t;
        }

        public object this[string fullPath]
        {
            get { return GetPath(fullPath); }
            set
            {
                int top = lua.GetTop();
                BeginHelper("setpath");
                lua.PushString(fullPath);
                PushVar(lua, value);
                PCallOrThrow(lua, 2, 0, top);
            }
        }

        private object GetPath(string path)
        {
            int top = lua.GetTop();
            BeginHelper("getpath");
            lua.PushString(path);
            PCallOrThrow(lua, 1, 1, top);
            object o = ToVar(lua, -1);
            lua.SetTop(top);
            return o;
        }

        public void Dispose()
        {
            if (lua != null)
            {
                IntPtr h = lua.Handle;
                lua.Close();
                lock (states)
                {
                    states.Remove(h);
                }
                lua = null;
            }
        }

        // ---- helpers ----

        private void BeginHelper(string name)
        {
            lua.RawGetInteger(LuaRegistry.Index, helperRef);
            lua.GetField(-1, name);
            lua.Remove(-2);
        }

        private void CallHelper(int nargs, int nresults)
        {
            if (lua.PCall(nargs, nresults, 0) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1, false);
                lua.Pop(1);
                throw new LuaException(msg);
            }
        }

        private void PushStringOrNil(string s)
        {
            if (s == null)
            {
                lua.PushNil();
            }
            else
            {
                lua.PushString(s);
            }
        }

        /// <summary>Pushes a raw C closure for func: it returns true plus func's results, or false plus the error message.</summary>
        internal static void PushCS(KLua l, LuaCSFunction func)
        {
            int index;
            lock (functions)
            {
                if (!functionIndex.TryGetValue(func, out index))
                {
                    index = functions.Count;
                    functions.Add(func);
                    functionIndex[func] = index;
                }
            }
            l.PushInteger(index);
            l.PushCClosure(dispatcher, 1);
        }

        private static void PushCSOrNil(KLua l, LuaCSFunction func)
        {
            if (func == null)
            {
                l.PushNil();
            }
            else
            {
                PushCS(l, func);
            }
        }

        private static int Dispatch(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            int index = (int)l.ToInteger(KLua.UpValueIndex(1));
            LuaCSFunction func;
            lock (functions)
            {
                func = functions[index];
            }
            string outer = LuaDLL.pendingError;
            LuaDLL.pendingError = null;
            int n;
            try
            {
                n = func(L);
            }
            catch (Exception e)
            {
                if (LuaDLL.pendingError == null)
                {
                    LuaDLL.pendingError = e.Message;
                }
                n = 0;
            }
            string err = LuaDLL.pendingError;
            LuaDLL.pendingError = outer;
            if (err != null)
            {
                l.SetTop(0);
                l.PushBoolean(false);
                l.PushString(err);
                return 2;
            }
            l.CheckStack(1);
            l.PushBoolean(true);
            l.Insert(-(n + 1));
            return n + 1;
        }

        // ---- objects ----

        internal void PushObject(KLua l, object o)
        {
            if (o == null)
            {
                l.PushNil();
                return;
            }
            l.RawGetInteger(LuaRegistry.Index, uboxRef);
            int h;
            if (handleOf.TryGetValue(o, out h))
            {
                if (l.RawGetInteger(-1, h) == LuaType.UserData)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(1);
            }
            h = freeHandles.Count > 0 ? freeHandles.Pop() : AddSlot();
            objects[h] = o;
            handleOf[o] = h;
            IntPtr p = l.NewUserData(4);
            Marshal.WriteInt32(p, h);
            l.RawGetInteger(LuaRegistry.Index, ImtRefFor(o.GetType()));
            l.SetMetaTable(-2);
            l.PushCopy(-1);
            l.RawSetInteger(-3, h);
            l.Remove(-2);
        }

        private int AddSlot()
        {
            objects.Add(null);
            return objects.Count - 1;
        }

        private int ImtRefFor(Type type)
        {
            int r;
            if (pushCache.TryGetValue(type, out r))
            {
                return r;
            }
            r = genericImtRef;
            for (Type t = type; t != null; t = t.BaseType)
            {
                int found;
                if (imtRefs.TryGetValue(t, out found))
                {
                    r = found;
                    break;
                }
            }
            pushCache[type] = r;
            return r;
        }

        internal bool TryGetHandle(KLua l, int idx, out int handle)
        {
            handle = 0;
            if (l.Type(idx) != LuaType.UserData || !l.GetMetaTable(idx))
            {
                return false;
            }
            l.PushString("__tolua");
            l.RawGet(-2);
            bool ours = l.ToBoolean(-1);
            l.Pop(2);
            if (!ours)
            {
                return false;
            }
            handle = Marshal.ReadInt32(l.ToUserData(idx));
            return true;
        }

        internal object GetObject(KLua l, int idx)
        {
            int h;
            if (TryGetHandle(l, idx, out h) && h > 0 && h < objects.Count)
            {
                return objects[h];
            }
            return null;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int ObjectGC(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            LuaState st = Get(l);
            int h;
            if (st.TryGetHandle(l, 1, out h) && h > 0 && h < st.objects.Count)
            {
                object o = st.objects[h];
                st.objects[h] = null;
                st.freeHandles.Push(h);
                int cur;
                if (o != null && st.handleOf.TryGetValue(o, out cur) && cur == h)
                {
                    st.handleOf.Remove(o);
                }
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int ObjectToString(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            object o = Get(l).GetObject(l, 1);
            l.PushString(o == null ? "null" : o.ToString());
            return 1;
        }

        /// <summary>package.searchers entry: finds name through LuaFileUtils and returns its loaded chunk.</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int Searcher(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            string name = l.ToString(1, false);
            byte[] bytes = LuaFileUtils.Instance.ReadFile(name);
            if (bytes == null)
            {
                l.PushString("\n\tno file '" + name + "' in LuaFileUtils search paths");
                return 1;
            }
            if (l.LoadBuffer(bytes, "@" + name) != LuaStatus.OK)
            {
                return LuaDLL.toluaL_exception(L, null, l.ToString(-1, false));
            }
            l.PushString(name);
            return 2;
        }

        /// <summary>Any C# value onto the stack of l: primitives as Lua values, Lua references as themselves, the rest as userdata.</summary>
        internal void PushVar(KLua l, object o)
        {
            switch (o)
            {
                case null:
                    l.PushNil();
                    break;
                case string s:
                    l.PushString(s);
                    break;
                case bool b:
                    l.PushBoolean(b);
                    break;
                case int _:
                case long _:
                case short _:
                case sbyte _:
                case byte _:
                case ushort _:
                case uint _:
                    l.PushInteger(Convert.ToInt64(o));
                    break;
                case ulong ul:
                    l.PushInteger((long)ul);
                    break;
                case char c:
                    l.PushInteger(c);
                    break;
                case float _:
                case double _:
                case decimal _:
                    l.PushNumber(Convert.ToDouble(o));
                    break;
                case LuaBaseRef r:
                    l.RawGetInteger(LuaRegistry.Index, r.Reference);
                    break;
                case UnityEngine.Color color:
                    ToLua.PushColor(l, color);
                    break;
                default:
                    PushObject(l, o);
                    break;
            }
        }

        /// <summary>Any Lua value as a C# value: nil null, numbers double, strings, booleans, tables LuaTable, functions LuaFunction, userdata their object.</summary>
        internal object ToVar(KLua l, int idx)
        {
            switch (l.Type(idx))
            {
                case LuaType.Boolean:
                    return l.ToBoolean(idx);
                case LuaType.Number:
                    return l.ToNumber(idx);
                case LuaType.String:
                    return l.ToString(idx, false);
                case LuaType.Table:
                    l.PushCopy(idx);
                    return new LuaTable(l.Ref(LuaRegistry.Index), this);
                case LuaType.Function:
                    l.PushCopy(idx);
                    return new LuaFunction(l.Ref(LuaRegistry.Index), this);
                case LuaType.UserData:
                    return GetObject(l, idx);
                default:
                    return null;
            }
        }

        private sealed class RefOrValueComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b)
            {
                if (a.GetType().IsValueType)
                {
                    return a.GetType() == b.GetType() && a.Equals(b);
                }
                return ReferenceEquals(a, b);
            }

            public int GetHashCode(object o)
            {
                return o.GetType().IsValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
