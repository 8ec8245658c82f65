/// <summary>
/// Exposes NGUI's UIToggle to Lua through the ToLua runtime. Register binds each Lua-visible name
/// to a static callback: the methods GetActiveToggle, Set and Validate, the metamethods __eq and
/// __tostring, and a getter/setter pair per field. Each callback reads its arguments from the Lua
/// stack, converts them to C# values and calls the matching UIToggle member. It returns the number
/// of values it pushed back. Errors raised in the wrapped calls are caught and handed to
/// toluaL_exception, so they surface as Lua errors instead of escaping into the native Lua caller.
/// </summary>
public class UIToggleWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every registration must sit between BeginClass and EndClass so it lands in UIToggle's
		// class table. Naming UIWidgetContainer as the base lets Lua lookups of names not
		// registered here fall through to the parent binding.
		L.BeginClass(typeof(UIToggle), typeof(UIWidgetContainer), null);
		L.RegFunction("GetActiveToggle", new LuaInterface.LuaCSFunction(UIToggleWrap.GetActiveToggle));
		L.RegFunction("Set", new LuaInterface.LuaCSFunction(UIToggleWrap.Set));
		// "__eq" and "__tostring" are Lua metamethod names, so `a == b` and `tostring(t)` in Lua
		// route to the two callbacks below.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(UIToggleWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(UIToggleWrap.Lua_ToString));
		// RegVar pairs a getter with a setter. Reading `UIToggle.list` runs get_list, and
		// assigning to it runs set_list.
		L.RegVar("list", new LuaInterface.LuaCSFunction(UIToggleWrap.get_list), new LuaInterface.LuaCSFunction(UIToggleWrap.set_list));
		L.RegVar("current", new LuaInterface.LuaCSFunction(UIToggleWrap.get_current), new LuaInterface.LuaCSFunction(UIToggleWrap.set_current));
		L.RegVar("group", new LuaInterface.LuaCSFunction(UIToggleWrap.get_group), new LuaInterface.LuaCSFunction(UIToggleWrap.set_group));
		L.RegVar("activeSprite", new LuaInterface.LuaCSFunction(UIToggleWrap.get_activeSprite), new LuaInterface.LuaCSFunction(UIToggleWrap.set_activeSprite));
		L.RegVar("activeAnimation", new LuaInterface.LuaCSFunction(UIToggleWrap.get_activeAnimation), new LuaInterface.LuaCSFunction(UIToggleWrap.set_activeAnimation));
		L.RegVar("animator", new LuaInterface.LuaCSFunction(UIToggleWrap.get_animator), new LuaInterface.LuaCSFunction(UIToggleWrap.set_animator));
		L.RegVar("startsActive", new LuaInterface.LuaCSFunction(UIToggleWrap.get_startsActive), new LuaInterface.LuaCSFunction(UIToggleWrap.set_startsActive));
		L.RegVar("instantTween", new LuaInterface.LuaCSFunction(UIToggleWrap.get_instantTween), new LuaInterface.LuaCSFunction(UIToggleWrap.set_instantTween));
		L.RegVar("optionCanBeNone", new LuaInterface.LuaCSFunction(UIToggleWrap.get_optionCanBeNone), new LuaInterface.LuaCSFunction(UIToggleWrap.set_optionCanBeNone));
		L.RegVar("onChange", new LuaInterface.LuaCSFunction(UIToggleWrap.get_onChange), new LuaInterface.LuaCSFunction(UIToggleWrap.set_onChange));
		L.RegVar("validator", new LuaInterface.LuaCSFunction(UIToggleWrap.get_validator), new LuaInterface.LuaCSFunction(UIToggleWrap.set_validator));
		L.RegVar("value", new LuaInterface.LuaCSFunction(UIToggleWrap.get_value), new LuaInterface.LuaCSFunction(UIToggleWrap.set_value));
		// Registered as a function, not a variable. Lua scripts call `UIToggle.Validate(fn)` to
		// build a validator delegate that set_validator can take.
		L.RegFunction("Validate", new LuaInterface.LuaCSFunction(UIToggleWrap.UIToggle_Validate));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetActiveToggle(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is required, the group number. There is no instance argument
			// because the call is static.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The Lua number is a double, and the cast truncates toward zero: 2.7 becomes group 2
			// and -1.5 becomes -1.
			int group = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			UIToggle activeToggle = UIToggle.GetActiveToggle(group);
			// The return value of 1 below tells Lua that this single pushed value is the call's
			// result.
			LuaInterface.ToLua.Push(L, activeToggle);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Set(System.IntPtr L)
	{
		int result;
		try
		{
			// Called as `toggle:Set(state)`, so index 1 is the toggle and index 2 the boolean. Two
			// arguments are required.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIToggle uIToggle = (UIToggle)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIToggle));
			bool state = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			uIToggle.Set(state);
			// Set produces nothing for Lua, so zero results are reported.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both operands are cast to UnityEngine.Object. An operand of any other type makes the
			// cast throw, and the catch turns that into a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, not reference equality, so a destroyed
			// component compares equal to null.
			bool b = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// Unlike the other callbacks this has no try/catch. A null object yields nil, not an
		// error, so `tostring` on a nil reference returns nil.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_list(System.IntPtr L)
	{
		// list is static, so no instance is read from the stack. It is pushed with PushObject,
		// unlike the Push overloads used for Unity components elsewhere.
		LuaInterface.ToLua.PushObject(L, UIToggle.list);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_current(System.IntPtr L)
	{
		// current is also static and needs no stack argument.
		LuaInterface.ToLua.Push(L, UIToggle.current);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_group(System.IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver from any other
		// failure.
		object obj = null;
		int result;
		try
		{
			// Index 1 holds the table or userdata being indexed, as in `toggle.group`.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// If ToObject returned null, this cast succeeds and the member access on the next line
			// throws a NullReferenceException. A non-UIToggle object makes the cast itself throw.
			UIToggle uIToggle = (UIToggle)obj;
			int group = uIToggle.group;
			LuaInterface.LuaDLL.lua_pushinteger(L, group);
			result = 1;
		}
		catch (System.Exception e)
		{
			// With obj null, the generic exception text is replaced by the Lua-style "attempt to
			// index group on a nil value". Otherwise the exception's own message is kept. Every
			// instance getter and setter below repeats this pattern with its own field name.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index group on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_activeSprite(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			UIWidget activeSprite = uIToggle.activeSprite;
			LuaInterface.ToLua.Push(L, activeSprite);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index activeSprite on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_activeAnimation(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			UnityEngine.Animation activeAnimation = uIToggle.activeAnimation;
			LuaInterface.ToLua.Push(L, activeAnimation);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index activeAnimation on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_animator(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			UnityEngine.Animator animator = uIToggle.animator;
			LuaInterface.ToLua.Push(L, animator);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index animator on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_startsActive(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			bool startsActive = uIToggle.startsActive;
			LuaInterface.LuaDLL.lua_pushboolean(L, startsActive);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index startsActive on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_instantTween(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			bool instantTween = uIToggle.instantTween;
			LuaInterface.LuaDLL.lua_pushboolean(L, instantTween);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index instantTween on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_optionCanBeNone(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			bool optionCanBeNone = uIToggle.optionCanBeNone;
			LuaInterface.LuaDLL.lua_pushboolean(L, optionCanBeNone);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index optionCanBeNone on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onChange(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			// The list object itself is pushed, not a snapshot. Lua code that adds or removes
			// delegates through it changes the toggle's handlers directly.
			System.Collections.Generic.List<EventDelegate> onChange = uIToggle.onChange;
			LuaInterface.ToLua.PushObject(L, onChange);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index onChange on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_validator(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			// The delegate is pushed as is. It may be one built by UIToggle_Validate or
			// DelegateFactory, or one set from C#.
			UIToggle.Validate validator = uIToggle.validator;
			LuaInterface.ToLua.Push(L, validator);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index validator on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_value(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			bool value = uIToggle.value;
			LuaInterface.LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index value on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_list(System.IntPtr L)
	{
		int result;
		try
		{
			// Static setter: the new value is taken from index 2 and index 1 is not read.
			// CheckObject requires it to be a BetterList<UIToggle>.
			BetterList<UIToggle> list = (BetterList<UIToggle>)LuaInterface.ToLua.CheckObject(L, 2, typeof(BetterList<UIToggle>));
			UIToggle.list = list;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_current(System.IntPtr L)
	{
		int result;
		try
		{
			// CheckUnityObject is used here because UIToggle is a Unity component. The
			// plain-object list setter above uses CheckObject.
			UIToggle uIToggle = (UIToggle)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UIToggle));
			UIToggle.current = uIToggle;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_group(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Instance setters read the receiver at index 1 before checking the value at index 2.
			// This makes obj available to the catch for the nil-receiver message.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			// Same truncation as in GetActiveToggle: assigning 3.9 stores group 3.
			int group = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			uIToggle.group = group;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index group on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_activeSprite(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			// The value must be a UIWidget, not only a UISprite, matching the field's declared
			// type.
			UIWidget activeSprite = (UIWidget)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UIWidget));
			uIToggle.activeSprite = activeSprite;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index activeSprite on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_activeAnimation(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			UnityEngine.Animation activeAnimation = (UnityEngine.Animation)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animation));
			uIToggle.activeAnimation = activeAnimation;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index activeAnimation on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_animator(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			UnityEngine.Animator animator = (UnityEngine.Animator)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animator));
			uIToggle.animator = animator;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index animator on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_startsActive(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			// luaL_checkboolean accepts a Lua boolean argument here. The same check guards
			// instantTween, optionCanBeNone and value below.
			bool startsActive = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			uIToggle.startsActive = startsActive;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index startsActive on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_instantTween(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			bool instantTween = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			uIToggle.instantTween = instantTween;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index instantTween on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_optionCanBeNone(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			bool optionCanBeNone = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			uIToggle.optionCanBeNone = optionCanBeNone;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index optionCanBeNone on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onChange(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			// This replaces the whole handler list with the given List<EventDelegate>. The toggle
			// then refers to whatever list Lua supplied.
			System.Collections.Generic.List<EventDelegate> onChange = (System.Collections.Generic.List<EventDelegate>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventDelegate>));
			uIToggle.onChange = onChange;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index onChange on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_validator(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			// validator starts null and is filled by whichever branch below matches the Lua type
			// at index 2.
			UIToggle.Validate validator = null;
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 2);
			// Any value that is not a Lua function is taken as an existing UIToggle.Validate
			// delegate and checked with CheckObject. An example is the result of
			// `UIToggle.Validate(fn)` or a validator read from another toggle.
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				validator = (UIToggle.Validate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIToggle.Validate));
			}
			else
			{
				// A raw Lua function is wrapped in a UIToggle.Validate delegate by
				// DelegateFactory, so `toggle.validator = function(...) end` works without calling
				// Validate first.
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// `as` yields null instead of throwing if the factory returns a delegate of
				// another type. In that case the field is set to null.
				validator = (DelegateFactory.CreateDelegate(typeof(UIToggle.Validate), func) as UIToggle.Validate);
			}
			uIToggle.validator = validator;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index validator on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_value(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UIToggle uIToggle = (UIToggle)obj;
			bool value = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// This assigns through UIToggle's value member directly. Set, by contrast, is bound as
			// a separate method.
			uIToggle.value = value;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index value on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UIToggle_Validate(System.IntPtr L)
	{
		int result;
		try
		{
			// The single argument must be a Lua function. CheckLuaFunction rejects other values,
			// and the catch reports the error to Lua.
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			// DelegateFactory builds a C# UIToggle.Validate that calls func when invoked. The
			// result is pushed as a delegate object that set_validator's non-function branch
			// accepts.
			System.Delegate d = DelegateFactory.CreateDelegate(typeof(UIToggle.Validate), func);
			LuaInterface.ToLua.Push(L, d);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
