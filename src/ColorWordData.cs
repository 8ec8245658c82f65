/*
 * Shared palette of Unity colors for text, map labels, tabs and fades, with components as 0–1
 * floats. They are static but not readonly, so an assignment anywhere changes the color for every
 * later reader.
 */
using UnityEngine;

public static class ColorWordData
{
    /// <summary>
    /// Has the same components as gary; they are separate fields, so reassigning one leaves the
    /// other unchanged.
    /// </summary>
    public static Color mColorGrey = new Color(0.50980395f, 0.50980395f, 0.50980395f, 1); //灰色文字颜色

    public static Color mVipGrey = new Color(0.7647059f, 0.7647059f, 0.7647059f, 1); //灰色文字颜色

    /// <summary>
    /// Same components as redYellow, again as independent fields.
    /// </summary>
    public static Color mColorOrange = new Color(0.96862745f, 0.87058824f, 0.63529414f, 1); //橙色文字颜色

    /// <summary>
    /// Three-argument Color constructors default alpha to 1, so these are as opaque as the
    /// four-argument ones.
    /// </summary>
    public static Color mapPlayer = new Color(1, 1, 1);

    public static Color mapAlliancePlayer = new Color(0.27450982f, 0.7019608f, 1);

    public static Color mapMy = new Color(1, 0.85490197f, 0.4117647f); 

    public static Color InformationGreen = new Color(0.5803922f, 0.85882354f, 0.46666667f);
    public static Color InformationGrey = new Color(0.6627451f, 0.6627451f, 0.6627451f);
    public static Color InformationRed = new Color(0.88235295f, 0.38431373f, 0.41568628f);


    public static Color blackRed = new Color(0.32156864f, 0.09803922f, 0);
    public static Color gary = new Color(0.50980395f, 0.50980395f, 0.50980395f);
    public static Color whiteYellow = new Color(1, 0.972549f , 0.73333335f);
    public static Color redYellow = new Color(0.96862745f, 0.87058824f, 0.63529414f);

    public static Color tabNormal = new Color(0.6117647f, 0.48235294f , 0.20392157f, 1);
    public static Color tabSelect = new Color(1, 0.95686275f, 0.74509805f, 1);
    public static Color tabGrey = new Color(0.6627451f, 0.6627451f, 0.6627451f);

    public static Color chatName = new Color(0.32156864f , 0.09803922f , 0, 1);


    public static Color masterName = new Color(1, 0, 0, 1);

    public static Color smithName = new Color(0.9764706f, 0.90588236f, 0.73333335f,1);

    public static Color smithNoName = new Color(0.61960787f , 0.5137255f, 0.4117647f, 1);

    /// <summary>
    /// Start and end differ only in alpha, 1 to 0, so interpolating between them fades white to
    /// transparent.
    /// </summary>
    public static Color animStartColor = new Color(1, 1, 1, 1);          // start animaiot color
    public static Color animEndColor = new Color(1, 1, 1, 0); 


}
