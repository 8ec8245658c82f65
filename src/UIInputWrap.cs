/// <summary>
/// Exposes NGUI's UIInput component to Lua through tolua. Register builds a Lua class table for
/// UIInput with MonoBehaviour as its base and maps Lua names to the static callbacks below. Each
/// callback reads its arguments from the Lua stack at L, calls or assigns the matching UIInput
/// member, pushes any result and returns how many values it pushed. Most callbacks catch exceptions
/// and hand them to toluaL_exception so that Lua sees an error instead of a managed exception
/// crossing the native boundary. The static UIInput.current and UIInput.selection are shared across
/// all inputs; every other property acts on the instance passed as the first stack argument.
/// </summary>
public class UIInputWrap {
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass, because they add
	/// entries to the class table that BeginClass opens and EndClass closes. Passing null as the
	/// base-class metatable argument keeps only the MonoBehaviour base. RegVar takes a getter and a
	/// setter, and a null setter means no assignment callback is registered for that name.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(UIInput), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Validate", (LuaInterface.LuaCSFunction)Validate);
		L.RegFunction("Submit", (LuaInterface.LuaCSFunction)Submit);
		L.RegFunction("UpdateLabel", (LuaInterface.LuaCSFunction)UpdateLabel);
		L.RegFunction("RemoveFocus", (LuaInterface.LuaCSFunction)RemoveFocus);
		L.RegFunction("SaveValue", (LuaInterface.LuaCSFunction)SaveValue);
		L.RegFunction("LoadValue", (LuaInterface.LuaCSFunction)LoadValue);
		// Mapping __eq to op_Equality makes Lua's == operator on two UIInput handles use Unity's
		// object equality instead of comparing the Lua proxies.
		L.RegFunction("__eq", (LuaInterface.LuaCSFunction)op_Equality);
		// __tostring lets Lua's tostring() and print show the component's ToString text.
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)Lua_ToString);
		// The getters for current and selection read static fields, so they ignore any instance on
		// the stack and work the same whichever input they are read through.
		L.RegVar("current", (LuaInterface.LuaCSFunction)get_current, (LuaInterface.LuaCSFunction)set_current);
		L.RegVar("selection", (LuaInterface.LuaCSFunction)get_selection, (LuaInterface.LuaCSFunction)set_selection);
		L.RegVar("label", (LuaInterface.LuaCSFunction)get_label, (LuaInterface.LuaCSFunction)set_label);
		L.RegVar("inputType", (LuaInterface.LuaCSFunction)get_inputType, (LuaInterface.LuaCSFunction)set_inputType);
		L.RegVar("onReturnKey", (LuaInterface.LuaCSFunction)get_onReturnKey, (LuaInterface.LuaCSFunction)set_onReturnKey);
		L.RegVar("keyboardType", (LuaInterface.LuaCSFunction)get_keyboardType, (LuaInterface.LuaCSFunction)set_keyboardType);
		L.RegVar("hideInput", (LuaInterface.LuaCSFunction)get_hideInput, (LuaInterface.LuaCSFunction)set_hideInput);
		L.RegVar("selectAllTextOnFocus", (LuaInterface.LuaCSFunction)get_selectAllTextOnFocus, (LuaInterface.LuaCSFunction)set_selectAllTextOnFocus);
		L.RegVar("validation", (LuaInterface.LuaCSFunction)get_validation, (LuaInterface.LuaCSFunction)set_validation);
		L.RegVar("characterLimitType", (LuaInterface.LuaCSFunction)get_characterLimitType, (LuaInterface.LuaCSFunction)set_characterLimitType);
		L.RegVar("characterLimit", (LuaInterface.LuaCSFunction)get_characterLimit, (LuaInterface.LuaCSFunction)set_characterLimit);
		L.RegVar("savedAs", (LuaInterface.LuaCSFunction)get_savedAs, (LuaInterface.LuaCSFunction)set_savedAs);
		L.RegVar("activeTextColor", (LuaInterface.LuaCSFunction)get_activeTextColor, (LuaInterface.LuaCSFunction)set_activeTextColor);
		L.RegVar("caretColor", (LuaInterface.LuaCSFunction)get_caretColor, (LuaInterface.LuaCSFunction)set_caretColor);
		L.RegVar("selectionColor", (LuaInterface.LuaCSFunction)get_selectionColor, (LuaInterface.LuaCSFunction)set_selectionColor);
		L.RegVar("onSubmit", (LuaInterface.LuaCSFunction)get_onSubmit, (LuaInterface.LuaCSFunction)set_onSubmit);
		L.RegVar("onChange", (LuaInterface.LuaCSFunction)get_onChange, (LuaInterface.LuaCSFunction)set_onChange);
		L.RegVar("onValidate", (LuaInterface.LuaCSFunction)get_onValidate, (LuaInterface.LuaCSFunction)set_onValidate);
		L.RegVar("defaultText", (LuaInterface.LuaCSFunction)get_defaultText, (LuaInterface.LuaCSFunction)set_defaultText);
		// inputShouldBeHidden has only a getter, so Lua can read it but has no callback for
		// assigning it.
		L.RegVar("inputShouldBeHidden", (LuaInterface.LuaCSFunction)get_inputShouldBeHidden, null);
		L.RegVar("value", (LuaInterface.LuaCSFunction)get_value, (LuaInterface.LuaCSFunction)set_value);
		L.RegVar("isSelected", (LuaInterface.LuaCSFunction)get_isSelected, (LuaInterface.LuaCSFunction)set_isSelected);
		L.RegVar("cursorPosition", (LuaInterface.LuaCSFunction)get_cursorPosition, (LuaInterface.LuaCSFunction)set_cursorPosition);
		L.RegVar("selectionStart", (LuaInterface.LuaCSFunction)get_selectionStart, (LuaInterface.LuaCSFunction)set_selectionStart);
		L.RegVar("selectionEnd", (LuaInterface.LuaCSFunction)get_selectionEnd, (LuaInterface.LuaCSFunction)set_selectionEnd);
		// caret is registered read-only in the same way as inputShouldBeHidden.
		L.RegVar("caret", (LuaInterface.LuaCSFunction)get_caret, null);
		// OnValidate with a capital O is a constructor-style function that turns a Lua function
		// into a UIInput.OnValidate delegate; it is distinct from the lower-case onValidate
		// property registered above.
		L.RegFunction("OnValidate", (LuaInterface.LuaCSFunction)UIInput_OnValidate);
		L.EndClass();
	}

	/// <summary>
	/// Lua calls this as input:Validate(text), so the stack holds the instance at index 1 and the
	/// string at index 2. It returns whatever string UIInput.Validate produces, pushed as a single
	/// result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Validate(System.IntPtr L) {
		try {
			// Demands exactly two stack values, so calling with dot syntax and omitting self, or
			// passing extra arguments, is rejected before the component is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIInput obj = (UIInput)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIInput));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The returned string is pushed as is; the return value 1 tells Lua that one result is
			// on the stack.
			string o = obj.Validate(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e) {
			// toluaL_exception turns the managed exception into a Lua error, and its return value
			// is passed straight back to the Lua runtime.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the instance and calls UIInput.Submit, returning 0 because nothing is pushed back
	/// to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Submit(System.IntPtr L) {
		try {
			// One argument means only self, so input:Submit() passes this check while
			// input.Submit() with no self does not.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIInput obj = (UIInput)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIInput));
			obj.Submit();
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Calls UpdateLabel on the instance at index 1 so the label reflects the current state; no
	/// values are returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UpdateLabel(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIInput obj = (UIInput)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIInput));
			obj.UpdateLabel();
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Calls RemoveFocus on the given input and returns no results; any exception it raises becomes
	/// a Lua error in the catch below.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveFocus(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIInput obj = (UIInput)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIInput));
			obj.RemoveFocus();
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// SaveValue and LoadValue below follow the same pattern: check for exactly one argument,
	/// resolve it as a UIInput, call the method, push nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SaveValue(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIInput obj = (UIInput)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIInput));
			obj.SaveValue();
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Calls LoadValue on the instance; paired with SaveValue above, and both depend on the
	/// component's savedAs setting, which Lua can change through set_savedAs.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadValue(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIInput obj = (UIInput)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIInput));
			obj.LoadValue();
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs the __eq metamethod, so Lua supplies both operands of a == comparison at indices 1 and
	/// 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used rather than CheckObject, so the operands are not type-checked as
			// UIInput; they are cast to UnityEngine.Object, and a value of another managed type
			// makes the cast throw, which the catch reports as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Both operands have the static type UnityEngine.Object, so Unity's overloaded == is
			// used, not plain reference equality of the Lua handles.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs __tostring; it has no try block and relies on ToObject and ToString for the instance
	/// at index 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		// A null object yields nil rather than a string, so tostring on a handle whose object
		// resolves to null gives nil in Lua.
		if (obj != null) { LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString()); }
		else { LuaInterface.LuaDLL.lua_pushnil(L); }

		return 1;
	}

	/// <summary>
	/// Reads the static UIInput.current; the cast to UnityEngine.Object selects the Push overload
	/// used for Unity objects.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_current(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, (UnityEngine.Object)UIInput.current);
		return 1;
	}

	/// <summary>
	/// Reads the static UIInput.selection through the same Unity-object Push path as get_current.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_selection(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, (UnityEngine.Object)UIInput.selection);
		return 1;
	}

	/// <summary>
	/// Instance getters share one shape: o is declared outside the try so the catch can tell a nil
	/// self from other failures.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_label(System.IntPtr L) {
		object o = null;

		try {
			// If the value at index 1 resolves to null, the cast gives a null UIInput and reading
			// obj.label throws a NullReferenceException. The catch then sees o == null and reports
			// "attempt to index label on a nil value" instead of the raw exception text.
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UILabel ret = obj.label;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index label on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Enum-typed properties such as inputType are pushed with ToLua.Push, which handles the enum
	/// value; the setter below reads it back with CheckObject and an unboxing cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_inputType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.InputType ret = obj.inputType;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inputType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// onReturnKey is an enum field of UIInput and is returned through the generic Push overload
	/// like inputType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onReturnKey(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.OnReturnKey ret = obj.onReturnKey;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onReturnKey on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// keyboardType follows the same enum read path as inputType and onReturnKey.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_keyboardType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.KeyboardType ret = obj.keyboardType;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index keyboardType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Booleans go out through lua_pushboolean, so Lua receives true or false, never a userdata.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_hideInput(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			bool ret = obj.hideInput;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hideInput on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads selectAllTextOnFocus and pushes it as a Lua boolean through the same path as
	/// hideInput.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_selectAllTextOnFocus(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			bool ret = obj.selectAllTextOnFocus;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index selectAllTextOnFocus on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the validation enum on the instance and pushes it with ToLua.Push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_validation(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.Validation ret = obj.validation;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index validation on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the characterLimitType enum and pushes it the same way as the other enum-valued
	/// properties.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_characterLimitType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.CharacterLimitType ret = obj.characterLimitType;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index characterLimitType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integers are pushed with lua_pushinteger, so characterLimit arrives in Lua as a plain
	/// number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_characterLimit(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			int ret = obj.characterLimit;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index characterLimit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Strings are pushed with lua_pushstring; savedAs is returned as whatever string the component
	/// currently holds.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_savedAs(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			string ret = obj.savedAs;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index savedAs on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Colors are pushed through ToLua.Push's Color overload; the matching setter reads them back
	/// with ToColor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_activeTextColor(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UnityEngine.Color ret = obj.activeTextColor;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index activeTextColor on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns caretColor through the same Color push used for activeTextColor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_caretColor(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UnityEngine.Color ret = obj.caretColor;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index caretColor on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns selectionColor through the same Color push used for the other two color properties.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_selectionColor(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UnityEngine.Color ret = obj.selectionColor;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index selectionColor on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The generic List&lt;EventDelegate&gt; has no dedicated push overload here, so it is passed
	/// through PushObject as a userdata that Lua can index with the list's registered members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onSubmit(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			System.Collections.Generic.List<EventDelegate> ret = obj.onSubmit;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onSubmit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// onChange is another List&lt;EventDelegate&gt; and is pushed through PushObject like
	/// onSubmit.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onChange(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			System.Collections.Generic.List<EventDelegate> ret = obj.onChange;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onChange on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the onValidate delegate currently stored on the instance; the setter below accepts
	/// either such a delegate or a raw Lua function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onValidate(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.OnValidate ret = obj.onValidate;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onValidate on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes defaultText as a Lua string in the same way as savedAs and value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_defaultText(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			string ret = obj.defaultText;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index defaultText on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Read-only boolean; it has no setter counterpart and is not registered with one.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_inputShouldBeHidden(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			bool ret = obj.inputShouldBeHidden;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inputShouldBeHidden on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// value is the input's text as a string; reading it through this getter runs UIInput's own
	/// property getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_value(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			string ret = obj.value;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index value on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes isSelected as a boolean; the matching setter assigns the property on UIInput.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isSelected(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			bool ret = obj.isSelected;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isSelected on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// cursorPosition, selectionStart and selectionEnd are integers pushed with lua_pushinteger.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_cursorPosition(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			int ret = obj.cursorPosition;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cursorPosition on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads selectionStart and returns it as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_selectionStart(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			int ret = obj.selectionStart;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index selectionStart on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads selectionEnd and returns it as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_selectionEnd(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			int ret = obj.selectionEnd;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index selectionEnd on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the caret UITexture with ToLua.Push; since caret has no setter, Lua can only read it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_caret(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UITexture ret = obj.caret;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index caret on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Lua property assignment places the target at index 1 and the new value at index 2, so only
	/// index 2 is read here and the static field is set whichever instance Lua assigned through.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_current(System.IntPtr L) {
		try {
			// CheckUnityObject enforces that the value at index 2 is a UIInput, and a mismatch
			// throws into the catch below.
			UIInput arg0 = (UIInput)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UIInput));
			UIInput.current = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Assigns the static UIInput.selection from index 2 with the same type check as set_current.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_selection(System.IntPtr L) {
		try {
			UIInput arg0 = (UIInput)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UIInput));
			UIInput.selection = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance setters read self from index 1 with ToObject, check the new value at index 2
	/// against the property's type, then assign.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_label(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			// CheckUnityObject rejects a value at index 2 that is not a UILabel before obj.label
			// is touched.
			UILabel arg0 = (UILabel)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UILabel));
			obj.label = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index label on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The enum comes back from CheckObject as a boxed object and is unboxed by the cast to
	/// UIInput.InputType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_inputType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.InputType arg0 = (UIInput.InputType)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIInput.InputType));
			obj.inputType = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inputType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets onReturnKey from an enum value at index 2, checked and unboxed like inputType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onReturnKey(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.OnReturnKey arg0 = (UIInput.OnReturnKey)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIInput.OnReturnKey));
			obj.onReturnKey = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onReturnKey on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets keyboardType from an enum value at index 2 using the same CheckObject path.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_keyboardType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.KeyboardType arg0 = (UIInput.KeyboardType)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIInput.KeyboardType));
			obj.keyboardType = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index keyboardType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// luaL_checkboolean raises an error when index 2 is not a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_hideInput(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.hideInput = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hideInput on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets selectAllTextOnFocus from a boolean at index 2 checked with luaL_checkboolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_selectAllTextOnFocus(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.selectAllTextOnFocus = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index selectAllTextOnFocus on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets the validation enum from index 2 after CheckObject confirms its type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_validation(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.Validation arg0 = (UIInput.Validation)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIInput.Validation));
			obj.validation = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index validation on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets characterLimitType from an enum at index 2, unboxed after the type check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_characterLimitType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.CharacterLimitType arg0 = (UIInput.CharacterLimitType)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIInput.CharacterLimitType));
			obj.characterLimitType = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index characterLimitType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_characterLimit(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			// luaL_checknumber returns a double, and the int cast drops the fraction toward zero,
			// so 3.7 becomes 3 and -1.5 becomes -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.characterLimit = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index characterLimit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// CheckString reads index 2 as a string before it is stored as the save key used by SaveValue
	/// and LoadValue.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_savedAs(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.savedAs = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index savedAs on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_activeTextColor(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			// ToColor is used here rather than a Check variant, so the value at index 2 is
			// converted without an explicit type check in this method.
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.activeTextColor = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index activeTextColor on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets caretColor from index 2 through the same ToColor conversion as activeTextColor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_caretColor(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.caretColor = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index caretColor on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets selectionColor from index 2 through ToColor like the other color setters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_selectionColor(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.selectionColor = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index selectionColor on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Replaces the whole onSubmit list with the List&lt;EventDelegate&gt; at index 2; CheckObject
	/// rejects any other type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onSubmit(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			System.Collections.Generic.List<EventDelegate> arg0 = (System.Collections.Generic.List<EventDelegate>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventDelegate>));
			obj.onSubmit = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onSubmit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Replaces the onChange list with the List&lt;EventDelegate&gt; at index 2 after the same type
	/// check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onChange(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			System.Collections.Generic.List<EventDelegate> arg0 = (System.Collections.Generic.List<EventDelegate>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventDelegate>));
			obj.onChange = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onChange on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Accepts two kinds of value for onValidate: a plain Lua function, or an already-built
	/// delegate such as one made by the OnValidate function registered above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onValidate(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			UIInput.OnValidate arg0 = null;
			// The branch is chosen by the Lua type at index 2. For example, input.onValidate =
			// function(...) end takes the else branch and is wrapped by DelegateFactory. A value
			// produced by UIInput.OnValidate(f) is userdata, so it takes the CheckObject branch.
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION) {
				arg0 = (UIInput.OnValidate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIInput.OnValidate));
			} else {
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// The as cast leaves arg0 null when the factory result is not a
				// UIInput.OnValidate, and that null is then assigned.
				arg0 = DelegateFactory.CreateDelegate(typeof(UIInput.OnValidate), func) as UIInput.OnValidate;
			}

			obj.onValidate = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onValidate on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets defaultText from a string at index 2 checked by CheckString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_defaultText(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.defaultText = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index defaultText on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Assigning value from Lua goes through UIInput's own value setter, so any logic that setter
	/// runs applies here too.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_value(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.value = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index value on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets isSelected from a boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isSelected(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isSelected = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isSelected on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets cursorPosition from a number at index 2; as in set_characterLimit, a fractional value
	/// is truncated toward zero by the int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_cursorPosition(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.cursorPosition = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cursorPosition on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets selectionStart from a number at index 2, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_selectionStart(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.selectionStart = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index selectionStart on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets selectionEnd from a number at index 2, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_selectionEnd(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIInput obj = (UIInput)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.selectionEnd = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index selectionEnd on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Called as UIInput.OnValidate(f) with no self, so the Lua function sits at index 1. The
	/// delegate it pushes can then be assigned to input.onValidate, where set_onValidate takes its
	/// CheckObject branch.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UIInput_OnValidate(System.IntPtr L) {
		try {
			// CheckLuaFunction throws when index 1 is not a function, and the catch turns that
			// into a Lua error.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			System.Delegate ret = DelegateFactory.CreateDelegate(typeof(UIInput.OnValidate), arg0);
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
