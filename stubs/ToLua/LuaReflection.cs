// Part of the tolua stand-in (tolua runtime, not in the repository): the fallback for members of C#
// objects that no *Wrap class registered. Lua reads public properties and fields and calls public
// methods of a pushed object by reflection (obj.name, obj:Method(...), list[i] 0-based); members
// marked [NoToLua] stay hidden.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    internal static class LuaReflection
    {
        private const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        private static readonly Dictionary<string, LuaCSFunction> invokers = new Dictionary<string, LuaCSFunction>();

        /// <summary>(ud, key) -> value, or nil plus a raw method closure that the Lua side wraps.</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        internal static int Get(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            LuaState st = LuaState.Get(l);
            object obj = st.GetObject(l, 1);
            object key = st.ToVar(l, 2);
            if (obj == null)
            {
                throw new LuaException("attempt to index " + key + " on a nil value");
            }
            if (key is double)
            {
                int i = (int)(double)key;
                IList list = obj as IList;
                if (list != null)
                {
                    st.PushVar(l, i >= 0 && i < list.Count ? list[i] : null);
                    return 1;
                }
            }
            IDictionary dict = obj as IDictionary;
            if (dict != null && key != null)
            {
                Type kt = DictionaryKeyType(dict.GetType());
                object k;
                if (TryConvert(key, kt, out k))
                {
                    st.PushVar(l, dict.Contains(k) ? dict[k] : null);
                    return 1;
                }
            }
            string name = key as string;
            if (name == null)
            {
                l.PushNil();
                return 1;
            }
            Type type = obj.GetType();
            PropertyInfo pi = type.GetProperty(name, Flags, null, null, Type.EmptyTypes, null);
            if (pi != null && pi.CanRead && Visible(pi))
            {
                st.PushVar(l, pi.GetValue(obj, null));
                return 1;
            }
            FieldInfo fi = type.GetField(name, Flags);
            if (fi != null && Visible(fi))
            {
                st.PushVar(l, fi.GetValue(obj));
                return 1;
            }
            LuaCSFunction invoker = Invoker(type, name);
            if (invoker != null)
            {
                l.PushNil();
                LuaState.PushCS(l, invoker);
                return 2;
            }
            l.PushNil();
            return 1;
        }

        /// <summary>(ud, key, value): sets a public property or field.</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        internal static int Set(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            LuaState st = LuaState.Get(l);
            object obj = st.GetObject(l, 1);
            object key = st.ToVar(l, 2);
            object value = st.ToVar(l, 3);
            if (obj == null)
            {
                throw new LuaException("attempt to index " + key + " on a nil value");
            }
            if (key is double)
            {
                IList list = obj as IList;
                if (list != null)
                {
                    Type et = ElementType(list.GetType());
                    list[(int)(double)key] = ChangeType(value, et);
                    return 0;
                }
            }
            string name = key as string;
            Type type = obj.GetType();
            PropertyInfo pi = name == null ? null : type.GetProperty(name, Flags, null, null, Type.EmptyTypes, null);
            if (pi != null && pi.CanWrite && Visible(pi))
            {
                pi.SetValue(obj, ChangeType(value, pi.PropertyType), null);
                return 0;
            }
            FieldInfo fi = name == null ? null : type.GetField(name, Flags);
            if (fi != null && !fi.IsInitOnly && !fi.IsLiteral && Visible(fi))
            {
                fi.SetValue(obj, ChangeType(value, fi.FieldType));
                return 0;
            }
            throw new LuaException(string.Format("field or property {0} does not exist or is read-only on {1}", key, type.Name));
        }

        private static bool Visible(MemberInfo m)
        {
            return !m.IsDefined(typeof(NoToLuaAttribute), true);
        }

        private static LuaCSFunction Invoker(Type type, string name)
        {
            string cacheKey = type.AssemblyQualifiedName + "|" + name;
            LuaCSFunction f;
            lock (invokers)
            {
                if (invokers.TryGetValue(cacheKey, out f))
                {
                    return f;
                }
            }
            MethodInfo[] methods = type.GetMethods(Flags).Where(m => m.Name == name && !m.IsGenericMethodDefinition && Visible(m)).ToArray();
            if (methods.Length == 0)
            {
                return null;
            }
            f = L => CallMethod(L, methods);
            lock (invokers)
            {
                invokers[cacheKey] = f;
            }
            return f;
        }

        /// <summary>obj:Method(args) or obj.StaticMethod(args): the first overload whose parameters accept the arguments.</summary>
        private static int CallMethod(IntPtr L, MethodInfo[] methods)
        {
            KLua l = KLua.FromIntPtr(L);
            LuaState st = LuaState.Get(l);
            int top = l.GetTop();
            object[] values = new object[top];
            for (int i = 0; i < top; i++)
            {
                values[i] = st.ToVar(l, i + 1);
            }
            foreach (MethodInfo m in methods.OrderBy(x => x.GetParameters().Length))
            {
                object target = null;
                int first = 0;
                if (!m.IsStatic)
                {
                    if (top == 0 || !m.DeclaringType.IsInstanceOfType(values[0]))
                    {
                        continue;
                    }
                    target = values[0];
                    first = 1;
                }
                object[] args;
                if (!TryArgs(m.GetParameters(), values, first, out args))
                {
                    continue;
                }
                object result;
                try
                {
                    result = m.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    throw new LuaException(e.InnerException != null ? e.InnerException.Message : e.Message, e.InnerException);
                }
                l.SetTop(0);
                if (m.ReturnType == typeof(void))
                {
                    return 0;
                }
                st.PushVar(l, result);
                return 1;
            }
            throw new LuaException(string.Format("no overload of {0} takes these {1} arguments", methods[0].Name, top));
        }

        private static bool TryArgs(ParameterInfo[] ps, object[] values, int first, out object[] args)
        {
            int given = values.Length - first;
            args = new object[ps.Length];
            bool isParams = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
            int fixedCount = isParams ? ps.Length - 1 : ps.Length;
            if (given > fixedCount && !isParams)
            {
                return false;
            }
            for (int i = 0; i < fixedCount; i++)
            {
                if (i < given)
                {
                    if (!TryConvert(values[first + i], ps[i].ParameterType, out args[i]))
                    {
                        return false;
                    }
                }
                else if (ps[i].IsOptional)
                {
                    args[i] = ps[i].DefaultValue;
                }
                else
                {
                    return false;
                }
            }
            if (isParams)
            {
                Type et = ps[ps.Length - 1].ParameterType.GetElementType();
                int rest = Math.Max(0, given - fixedCount);
                Array arr = Array.CreateInstance(et, rest);
                for (int i = 0; i < rest; i++)
                {
                    object v;
                    if (!TryConvert(values[first + fixedCount + i], et, out v))
                    {
                        return false;
                    }
                    arr.SetValue(v, i);
                }
                args[ps.Length - 1] = arr;
            }
            return true;
        }

        internal static object ChangeType(object value, Type t)
        {
            object result;
            if (!TryConvert(value, t, out result))
            {
                throw new LuaException(string.Format("cannot convert {0} to {1}", value == null ? "nil" : value.GetType().Name, t.Name));
            }
            return result;
        }

        internal static bool TryConvert(object value, Type t, out object result)
        {
            result = null;
            if (t.IsByRef)
            {
                t = t.GetElementType();
            }
            if (value == null)
            {
                return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
            }
            Type under = Nullable.GetUnderlyingType(t);
            if (under != null)
            {
                t = under;
            }
            if (t.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }
            if (value is double)
            {
                double d = (double)value;
                if (t.IsEnum)
                {
                    result = Enum.ToObject(t, (long)d);
                    return true;
                }
                if (t == typeof(char))
                {
                    result = (char)(int)d;
                    return true;
                }
                if (t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr))
                {
                    result = Convert.ChangeType(IsIntegral(t) ? Math.Truncate(d) : d, t);
                    return true;
                }
                if (t == typeof(decimal))
                {
                    result = (decimal)d;
                    return true;
                }
                return false;
            }
            if (value is string && t == typeof(char) && ((string)value).Length == 1)
            {
                result = ((string)value)[0];
                return true;
            }
            if (value is LuaFunction && typeof(Delegate).IsAssignableFrom(t) && t != typeof(Delegate) && t != typeof(MulticastDelegate))
            {
                result = ToDelegate((LuaFunction)value, t);
                return true;
            }
            if (value is LuaTable && t.IsArray)
            {
                Type et = t.GetElementType();
                object[] items = ((LuaTable)value).ToArray();
                Array arr = Array.CreateInstance(et, items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    object v;
                    if (!TryConvert(items[i], et, out v))
                    {
                        return false;
                    }
                    arr.SetValue(v, i);
                }
                result = arr;
                return true;
            }
            if (value is LuaTable && t == typeof(UnityEngine.Color))
            {
                LuaTable c = (LuaTable)value;
                result = new UnityEngine.Color(ColorPart(c["r"]), ColorPart(c["g"]), ColorPart(c["b"]), c["a"] is double ? ColorPart(c["a"]) : 1f);
                return true;
            }
            return false;
        }

        private static float ColorPart(object v)
        {
            return v is double ? (float)(double)v : 0f;
        }

        private static bool IsIntegral(Type t)
        {
            return t != typeof(float) && t != typeof(double);
        }

        /// <summary>A delegate of type t whose body calls f with its arguments and converts the first result.</summary>
        internal static Delegate ToDelegate(LuaFunction f, Type t)
        {
            MethodInfo invoke = t.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => (Expression)Expression.Convert(p, typeof(object))));
            Expression call = Expression.Call(Expression.Constant(f), typeof(LuaFunction).GetMethod("Call"), args);
            Expression body;
            if (invoke.ReturnType == typeof(void))
            {
                body = call;
            }
            else
            {
                MethodInfo first = typeof(LuaReflection).GetMethod("FirstResult", BindingFlags.NonPublic | BindingFlags.Static);
                body = Expression.Convert(Expression.Call(first, call, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
            }
            return Expression.Lambda(t, body, ps).Compile();
        }

        private static object FirstResult(object[] results, Type t)
        {
            object v = results.Length > 0 ? results[0] : null;
            if (v == null && t.IsValueType)
            {
                return Activator.CreateInstance(t);
            }
            return ChangeType(v, t);
        }

        private static Type ElementType(Type listType)
        {
            if (listType.IsArray)
            {
                return listType.GetElementType();
            }
            Type g = listType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
            return g != null ? g.GetGenericArguments()[0] : typeof(object);
        }

        private static Type DictionaryKeyType(Type dictType)
        {
            Type g = dictType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            return g != null ? g.GetGenericArguments()[0] : typeof(object);
        }
    }
}
