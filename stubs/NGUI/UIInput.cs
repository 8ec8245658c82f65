// Stand-in for NGUI's UIInput (NGUI, not in the repository): a text field. Setting value validates
// the text (onValidate or validation, then characterLimit), shows it on the label (defaultText when
// empty, stars for passwords) and runs onChange with UIInput.current set; Submit runs onSubmit. There
// is no keyboard: the host types by setting value and presses return by calling Submit.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum InputType
    {
        Standard,
        AutoCorrect,
        Password,
    }

    public enum Validation
    {
        None,
        Integer,
        Float,
        Alphanumeric,
        Username,
        Name,
    }

    public enum KeyboardType
    {
        Default = 0,
        ASCIICapable = 1,
        NumbersAndPunctuation = 2,
        URL = 3,
        NumberPad = 4,
        PhonePad = 5,
        NamePhonePad = 6,
        EmailAddress = 7,
    }

    public enum OnReturnKey
    {
        Default,
        Submit,
        NewLine,
    }

    /// <summary>The game's addition: how characterLimit counts, per character or per byte (non-ASCII = 2).</summary>
    public enum CharacterLimitType
    {
        Character,
        Byte,
    }

    public delegate char OnValidate(string text, int charIndex, char addedChar);

    public static UIInput current;
    public static UIInput selection;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public OnReturnKey onReturnKey = OnReturnKey.Default;
    public KeyboardType keyboardType = KeyboardType.Default;
    public bool hideInput;
    public bool selectAllTextOnFocus = true;
    public Validation validation = Validation.None;
    public CharacterLimitType characterLimitType = CharacterLimitType.Character;
    public int characterLimit;
    public string savedAs;
    public Color activeTextColor = Color.white;
    public Color caretColor = new Color(1f, 1f, 1f, 0.8f);
    public Color selectionColor = new Color(1f, 223f / 255f, 141f / 255f, 0.5f);
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public OnValidate onValidate;

    protected string mValue = "";
    protected string mDefaultText = "";
    protected bool mDoInit = true;
    protected int mSelectionStart;
    protected int mSelectionEnd;
    protected UITexture mCaret;

    public string defaultText
    {
        get
        {
            if (mDoInit)
            {
                Init();
            }
            return mDefaultText;
        }
        set
        {
            if (mDoInit)
            {
                Init();
            }
            mDefaultText = value ?? "";
            UpdateLabel();
        }
    }

    public bool inputShouldBeHidden
    {
        get { return hideInput && inputType != InputType.Password; }
    }

    public string value
    {
        get
        {
            if (mDoInit)
            {
                Init();
            }
            return mValue;
        }
        set
        {
            if (mDoInit)
            {
                Init();
            }
            string val = Validate(value);
            if (mValue != val)
            {
                mValue = val;
                mSelectionStart = mSelectionEnd = mValue.Length;
                if (!isSelected)
                {
                    SaveToPlayerPrefs(mValue);
                }
                UpdateLabel();
                ExecuteOnChange();
            }
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value)
            {
                if (selection != this)
                {
                    if (selection != null)
                    {
                        selection.RemoveFocus();
                    }
                    // Focus is tracked only in the static selection field, whereas NGUI's UIInput
                    // also sets UICamera.selectedObject.
                    selection = this;
                    // The whole text is always selected on focus, because selectAllTextOnFocus is
                    // not read, whereas NGUI leaves the caret at the end when that flag is off.
                    mSelectionStart = 0;
                    mSelectionEnd = mValue.Length;
                    UpdateLabel();
                }
            }
            else if (selection == this)
            {
                selection = null;
                SaveToPlayerPrefs(mValue);
                UpdateLabel();
            }
        }
    }

    public int cursorPosition
    {
        get { return isSelected ? mSelectionEnd : mValue.Length; }
        set
        {
            if (isSelected)
            {
                mSelectionStart = mSelectionEnd = ClampIndex(value);
            }
        }
    }

    public int selectionStart
    {
        get { return isSelected ? mSelectionStart : mValue.Length; }
        set
        {
            if (isSelected)
            {
                mSelectionStart = ClampIndex(value);
            }
        }
    }

    public int selectionEnd
    {
        get { return isSelected ? mSelectionEnd : mValue.Length; }
        set
        {
            if (isSelected)
            {
                mSelectionEnd = ClampIndex(value);
            }
        }
    }

    public UITexture caret
    {
        get { return mCaret; }
    }

    private int ClampIndex(int index)
    {
        return index < 0 ? 0 : (index > mValue.Length ? mValue.Length : index);
    }

    /// <summary>Finds the label (a child label when none is set) and takes its text as the default text.</summary>
    protected void Init()
    {
        if (!mDoInit)
        {
            return;
        }
        mDoInit = false;
        if (label == null)
        {
            label = GetComponentInChildren<UILabel>();
        }
        if (label != null)
        {
            mDefaultText = label.text;
        }
    }

    protected virtual void Start()
    {
        if (mDoInit)
        {
            Init();
        }
        if (!string.IsNullOrEmpty(savedAs) && PlayerPrefs.HasKey(savedAs))
        {
            LoadValue();
        }
    }

    /// <summary>UICamera's select message: pressing the field gives it the focus.</summary>
    protected virtual void OnSelect(bool isSelected)
    {
        this.isSelected = isSelected;
    }

    /// <summary>Validates text as typed: each character through onValidate or validation, then the limit.</summary>
    public string Validate(string val)
    {
        if (string.IsNullOrEmpty(val))
        {
            return "";
        }
        StringBuilder sb = new StringBuilder(val.Length);
        for (int i = 0; i < val.Length; i++)
        {
            char c = val[i];
            if (onValidate != null)
            {
                c = onValidate(sb.ToString(), sb.Length, c);
            }
            else if (validation != Validation.None)
            {
                c = Validate(sb.ToString(), sb.Length, c);
            }
            if (c != 0)
            {
                sb.Append(c);
            }
        }
        if (characterLimit > 0)
        {
            int count = 0;
            for (int i = 0; i < sb.Length; i++)
            {
                count += characterLimitType == CharacterLimitType.Byte && sb[i] > 0x7F ? 2 : 1;
                if (count > characterLimit)
                {
                    return sb.ToString(0, i);
                }
            }
        }
        return sb.ToString();
    }

    protected char Validate(string text, int pos, char ch)
    {
        if (validation == Validation.None || !enabled)
        {
            return ch;
        }
        if (validation == Validation.Integer)
        {
            if (ch >= '0' && ch <= '9')
            {
                return ch;
            }
            if (ch == '-' && pos == 0 && !text.Contains("-"))
            {
                return ch;
            }
        }
        else if (validation == Validation.Float)
        {
            if (ch >= '0' && ch <= '9')
            {
                return ch;
            }
            if (ch == '-' && pos == 0 && !text.Contains("-"))
            {
                return ch;
            }
            if (ch == '.' && !text.Contains("."))
            {
                return ch;
            }
        }
        else if (validation == Validation.Alphanumeric)
        {
            if (char.IsLetterOrDigit(ch) && ch < 0x80)
            {
                return ch;
            }
        }
        else if (validation == Validation.Username)
        {
            if (ch >= 'A' && ch <= 'Z')
            {
                return (char)(ch - 'A' + 'a');
            }
            if ((ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9'))
            {
                return ch;
            }
        }
        else if (validation == Validation.Name)
        {
            char lastChar = text.Length > 0 ? text[pos - 1] : ' ';
            if (ch >= 'a' && ch <= 'z')
            {
                return lastChar == ' ' ? (char)(ch - 'a' + 'A') : ch;
            }
            if (ch >= 'A' && ch <= 'Z')
            {
                return lastChar != ' ' && lastChar != '\'' ? (char)(ch - 'A' + 'a') : ch;
            }
            if ((ch == ' ' || ch == '\'') && lastChar != ' ' && lastChar != '\'' && pos > 0)
            {
                return ch;
            }
        }
        return (char)0;
    }

    /// <summary>Return key: runs onSubmit with UIInput.current set, then saves the value.</summary>
    public void Submit()
    {
        if (NGUITools.GetActive(this))
        {
            if (current == null)
            {
                current = this;
                try
                {
                    EventDelegate.Execute(onSubmit);
                }
                finally
                {
                    current = null;
                }
            }
            SaveToPlayerPrefs(mValue);
        }
    }

    /// <summary>Shows the value on the label: the default text when empty, stars for a password.</summary>
    public void UpdateLabel()
    {
        if (label == null)
        {
            return;
        }
        // The label's colour is never changed here or on focus, whereas NGUI tints it with
        // activeTextColor while the field is selected.
        if (string.IsNullOrEmpty(mValue))
        {
            label.text = isSelected ? "" : mDefaultText;
        }
        else if (inputType == InputType.Password)
        {
            label.text = new string('*', mValue.Length);
        }
        else
        {
            label.text = mValue;
        }
    }

    public void RemoveFocus()
    {
        isSelected = false;
    }

    public void SaveValue()
    {
        SaveToPlayerPrefs(mValue);
    }

    public void LoadValue()
    {
        if (!string.IsNullOrEmpty(savedAs))
        {
            string val = mValue.Replace("\\n", "\n");
            mValue = "";
            value = PlayerPrefs.HasKey(savedAs) ? PlayerPrefs.GetString(savedAs) : val;
        }
    }

    protected void SaveToPlayerPrefs(string val)
    {
        if (!string.IsNullOrEmpty(savedAs))
        {
            if (string.IsNullOrEmpty(val))
            {
                PlayerPrefs.DeleteKey(savedAs);
            }
            else
            {
                PlayerPrefs.SetString(savedAs, val);
            }
        }
    }

    protected void ExecuteOnChange()
    {
        if (current == null && EventDelegate.IsValid(onChange))
        {
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                current = null;
            }
        }
    }
}
