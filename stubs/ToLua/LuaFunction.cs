// Stand-in for tolua's LuaInterface.LuaFunction / LuaTable (tolua runtime, not in the repository):
// C# handles on a Lua function or table, held as a reference in the Lua registry of their LuaState.
using System;
using System.Collections.Generic;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        protected LuaState luaState;
        private int reference;

        protected LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        public int Reference
        {
            get { return reference; }
        }

        public bool IsAlive
        {
            get { return reference > 0 && luaState != null && luaState.lua != null; }
        }

        /// <summary>
        /// Frees the registry reference on the first call and has no finalizer, unlike tolua, whose
        /// LuaBaseRef counts AddRef calls, frees only when that count reaches zero and also frees
        /// from its finalizer.
        /// </summary>
        public virtual void Dispose()
        {
            if (IsAlive)
            {
                luaState.lua.Unref(LuaRegistry.Index, reference);
            }
            reference = -1;
        }

        protected KLua Push()
        {
            if (!IsAlive)
            {
                throw new LuaException("the Lua reference has been disposed");
            }
            KLua l = luaState.lua;
            l.RawGetInteger(LuaRegistry.Index, reference);
            return l;
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        public LuaFunction(int reference, LuaState state) : base(reference, state)
        {
        }

        /// <summary>Calls the function with args and returns all of its results (an empty array when it returns none).</summary>
        public object[] Call(params object[] args)
        {
            KLua l = luaState.lua;
            int top = l.GetTop();
            Push();
            int n = args == null ? 0 : args.Length;
            l.CheckStack(n + 2);
            for (int i = 0; i < n; i++)
            {
                luaState.PushVar(l, args[i]);
            }
            LuaState.PCallOrThrow(l, n, -1, top);
            int count = l.GetTop() - top;
            object[] results = new object[count];
            for (int i = 0; i < count; i++)
            {
                results[i] = luaState.ToVar(l, top + 1 + i);
            }
            l.SetTop(top);
            return results;
        }

        /// <summary>Calls the function and returns its first result converted to R.</summary>
        public R Invoke<R>(params object[] args)
        {
            object[] results = Call(args);
            return (R)LuaReflection.ChangeType(results.Length > 0 ? results[0] : null, typeof(R));
        }
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state) : base(reference, state)
        {
        }

        /// <summary>The array part 1..#t, in order.</summary>
        public object[] ToArray()
        {
            KLua l = luaState.lua;
            int top = l.GetTop();
            Push();
            long len = l.RawLen(-1);
            List<object> list = new List<object>();
            for (long i = 1; i <= len; i++)
            {
                l.RawGetInteger(-1, i);
                list.Add(luaState.ToVar(l, -1));
                l.Pop(1);
            }
            l.SetTop(top);
            return list.ToArray();
        }

        public int Length
        {
            get
            {
                KLua l = luaState.lua;
                int top = l.GetTop();
                Push();
                int len = l.RawLen(-1);
                l.SetTop(top);
                return len;
            }
        }

        public object this[string key]
        {
            get
            {
                KLua l = luaState.lua;
                int top = l.GetTop();
                Push();
                l.PushString(key);
                l.RawGet(-2);
                object o = luaState.ToVar(l, -1);
                l.SetTop(top);
                return o;
            }
            set
            {
                KLua l = luaState.lua;
                int top = l.GetTop();
                Push();
                l.PushString(key);
                luaState.PushVar(l, value);
                l.RawSet(-3);
                l.SetTop(top);
            }
        }

        public object this[int index]
        {
            get
            {
                KLua l = luaState.lua;
                int top = l.GetTop();
                Push();
                l.RawGetInteger(-1, index);
                object o = luaState.ToVar(l, -1);
                l.SetTop(top);
                return o;
            }
            set
            {
                KLua l = luaState.lua;
                int top = l.GetTop();
                Push();
                luaState.PushVar(l, value);
                l.RawSetInteger(-2, index);
                l.SetTop(top);
            }
        }
    }
}
