// Stand-in for NGUI's NGUIText (NGUI, not in the repository): only the text alignment enum.
public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
        Right,
        Justified,
    }
}
