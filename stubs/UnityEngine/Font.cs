// Stand-in for UnityEngine.Font, FontStyle, TextAnchor and CharacterInfo (Unity engine, not in the
// repository): no glyphs are rasterised; each character is reported as a fixed-size box.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's font types without any glyph data, so text measured through them gets
    /// simple box sizes.
    /// </summary>
    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public int advance { get; set; }
        public int glyphWidth { get; set; }
        public int glyphHeight { get; set; }
        public int minX { get; set; }
        public int maxX { get; set; }
        public int minY { get; set; }
        public int maxY { get; set; }
    }

    public sealed class Font : Object
    {
        public static event Action<Font> textureRebuilt;

        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        public Material material { get; set; }
        public string[] fontNames { get; set; } = new string[0];
        public bool dynamic { get { return true; } }
        public int fontSize { get; set; } = 16;
        public int lineHeight { get { return fontSize; } }
        public int ascent { get { return fontSize; } }

        public static Font CreateDynamicFontFromOSFont(string fontname, int size)
        {
            Font f = new Font(fontname);
            f.fontSize = size;
            return f;
        }

        public void RequestCharactersInTexture(string characters)
        {
        }

        public void RequestCharactersInTexture(string characters, int size)
        {
        }

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
        }

        public bool HasCharacter(char c)
        {
            return true;
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            if (size <= 0)
            {
                size = fontSize;
            }
            info = new CharacterInfo();
            info.index = ch;
            info.size = size;
            info.style = style;
            // Every character is a box size units high. Codes below 0x2E80 are (size + 1) / 2
            // wide, so size 15 gives 8; other codes are size wide. The method returns true even
            // for characters never requested, where Unity returns false for those.
            int w = ch < 0x2E80 ? (size + 1) / 2 : size;
            info.advance = w;
            info.glyphWidth = w;
            info.glyphHeight = size;
            info.minX = 0;
            info.maxX = w;
            info.minY = 0;
            info.maxY = size;
            return true;
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            return GetCharacterInfo(ch, out info, size, FontStyle.Normal);
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info)
        {
            return GetCharacterInfo(ch, out info, 0, FontStyle.Normal);
        }

        internal static void RaiseTextureRebuilt(Font f)
        {
            Action<Font> h = textureRebuilt;
            if (h != null)
            {
                h(f);
            }
        }
    }
}
