using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Turns a Lua function into a C# delegate of one of the delegate types the wraps hand to Lua
/// (UIInput.OnValidate, UIToggle.Validate). A null function gives a delegate that does nothing and
/// returns the default value.
/// </summary>
public static class DelegateFactory
{
    delegate Delegate DelegateValue(LuaFunction func);
    static Dictionary<Type, DelegateValue> dict = new Dictionary<Type, DelegateValue>();

    static DelegateFactory()
    {
        Register();
    }

    [NoToLua]
    public static void Register()
    {
        dict.Clear();
        dict.Add(typeof(UIInput.OnValidate), UIInput_OnValidate);
        dict.Add(typeof(UIToggle.Validate), UIToggle_Validate);
    }

    [NoToLua]
    public static Delegate CreateDelegate(Type t, LuaFunction func = null)
    {
        DelegateValue create = null;

        if (!dict.TryGetValue(t, out create))
        {
            throw new LuaException(string.Format("Delegate {0} not register", t.FullName));
        }

        return create(func);
    }

    // The Lua function gets (text, charIndex, addedChar as a number) and returns the character to
    // insert, as a number or a one-character string; nil or 0 rejects the character.
    public static Delegate UIInput_OnValidate(LuaFunction func)
    {
        if (func == null)
        {
            UIInput.OnValidate fn = delegate(string param0, int param1, char param2) { return '\0'; };
            return fn;
        }

        UIInput.OnValidate d = delegate(string param0, int param1, char param2)
        {
            object[] ret = func.Call(param0, param1, param2);
            object o = ret.Length > 0 ? ret[0] : null;

            if (o is double)
            {
                return (char)(int)(double)o;
            }

            string s = o as string;
            return string.IsNullOrEmpty(s) ? '\0' : s[0];
        };
        return d;
    }

    // The Lua function gets the toggle's new state and returns whether the change is allowed.
    public static Delegate UIToggle_Validate(LuaFunction func)
    {
        if (func == null)
        {
            UIToggle.Validate fn = delegate(bool param0) { return false; };
            return fn;
        }

        UIToggle.Validate d = delegate(bool param0)
        {
            object[] ret = func.Call(param0);
            return ret.Length > 0 && ret[0] is bool && (bool)ret[0];
        };
        return d;
    }
}
