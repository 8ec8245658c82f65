// Stand-in for NGUI's UILabel (NGUI, not in the repository): a text widget. There is no font: the
// printed size is estimated from the text (half the font size per Latin character, the full size per
// CJK character, one font size per line, wrapped at the widget width), and the ResizeFreely and
// ResizeHeight overflow methods resize the widget to it as NGUI does.
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    public bool applyGradient;

    private string mText = "";
    private int mFontSize = 16;
    private NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
    private Overflow mOverflow = Overflow.ShrinkContent;
    private int mMaxLineCount;
    private Vector2 mPrintedSize;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            ProcessText();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set
        {
            mFontSize = value < 0 ? 0 : value;
            ProcessText();
        }
    }

    public NGUIText.Alignment alignment
    {
        get { return mAlignment; }
        set { mAlignment = value; }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set
        {
            mOverflow = value;
            ProcessText();
        }
    }

    public int maxLineCount
    {
        get { return mMaxLineCount; }
        set
        {
            mMaxLineCount = value;
            ProcessText();
        }
    }

    public override int width
    {
        get { return mWidth; }
        set
        {
            base.width = value;
            ProcessText();
        }
    }

    /// <summary>Size the text takes when printed (estimated, see the file comment).</summary>
    public Vector2 printedSize
    {
        get { return mPrintedSize; }
    }

    /// <summary>No glyph positions here, so this answers the first [url=...] link of the text, or null.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        int start = mText.IndexOf("[url=");
        if (start < 0)
        {
            return null;
        }
        start += 5;
        int end = mText.IndexOf(']', start);
        return end < 0 ? null : mText.Substring(start, end - start);
    }

    private void ProcessText()
    {
        string plain = StripSymbols(mText);
        float lineHeight = mFontSize;
        float wrapWidth = mOverflow == Overflow.ResizeFreely ? 0f : mWidth;
        float maxLine = 0f;
        int lines = 0;
        string[] parts = plain.Split('\n');
        for (int i = 0; i < parts.Length; i++)
        {
            float w = 0f;
            for (int c = 0; c < parts[i].Length; c++)
            {
                w += parts[i][c] >= 0x2E80 ? mFontSize : mFontSize * 0.5f;
            }
            int count = 1;
            if (wrapWidth > 0f && w > wrapWidth)
            {
                count = Mathf.CeilToInt(w / wrapWidth);
                w = wrapWidth;
            }
            lines += count;
            maxLine = Mathf.Max(maxLine, w);
        }
        if (mMaxLineCount > 0 && lines > mMaxLineCount)
        {
            lines = mMaxLineCount;
        }
        float textHeight = lines * lineHeight;
        if ((mOverflow == Overflow.ShrinkContent || mOverflow == Overflow.ClampContent) && textHeight > mHeight)
        {
            textHeight = mHeight;
        }
        mPrintedSize = new Vector2(maxLine, textHeight);

        if (mOverflow == Overflow.ResizeFreely)
        {
            mWidth = Mathf.Max(2, Mathf.CeilToInt(maxLine));
            mHeight = Mathf.Max(2, Mathf.CeilToInt(textHeight));
        }
        else if (mOverflow == Overflow.ResizeHeight)
        {
            mHeight = Mathf.Max(2, Mathf.CeilToInt(textHeight));
        }
    }

    /// <summary>The text without NGUI's [..] markup (colours, [b], [url=..], [-]...).</summary>
    private static string StripSymbols(string s)
    {
        if (s.IndexOf('[') < 0)
        {
            return s;
        }
        StringBuilder sb = new StringBuilder(s.Length);
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '[')
            {
                int end = s.IndexOf(']', i + 1);
                if (end > i && end - i <= 64 && IsSymbol(s.Substring(i + 1, end - i - 1)))
                {
                    i = end;
                    continue;
                }
            }
            sb.Append(s[i]);
        }
        return sb.ToString();
    }

    private static bool IsSymbol(string inner)
    {
        if (inner == "-" || inner == "b" || inner == "/b" || inner == "i" || inner == "/i" || inner == "u" || inner == "/u"
            || inner == "s" || inner == "/s" || inner == "sub" || inner == "/sub" || inner == "sup" || inner == "/sup"
            || inner == "c" || inner == "/c" || inner == "/url" || inner.StartsWith("url="))
        {
            return true;
        }
        if (inner.Length != 6 && inner.Length != 8)
        {
            return false;
        }
        for (int i = 0; i < inner.Length; i++)
        {
            if (!System.Uri.IsHexDigit(inner[i]))
            {
                return false;
            }
        }
        return true;
    }
}
