/*
 * Static helpers for the game: placing UI over world points, resetting transforms, text and byte
 * conversions, version comparison, SHA-1 hashing, mapping angles to direction indices, choosing
 * icon atlases, parsing map coordinates out of chat text, and binary serialization. The only state
 * the methods share is the one hash instance. Most calls between them are short chains.
 * GetDirection(Vector3) goes through GetAngle and then the angle overload, and
 * ByteListToStringList goes through BytesToString. Several methods rely on scene singletons being
 * ready before they are called, such as the main and UI cameras, GameMain, and the resource, pool
 * and config managers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using UnityEngine;
using System.IO;

public class GameUtils
{
    #region 特殊转换

    /// <summary>
    /// 游戏坐标转屏幕坐标的计算方式
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public static Vector3 World2UIPosition(Vector3 position)
    {
        // The main camera turns the world point into pixels, with z as the depth from that camera.
        // The UI camera then maps those pixels back into its own world space. z is cleared so the
        // result sits on the UI plane whatever that depth was.
        position = GameMain.MainCamera.WorldToScreenPoint(position);
        position = UIManager.UICamera.ScreenToWorldPoint(position);
        position.z = 0;

        return position;
    }

    /// <summary>
    /// Snaps the transform to its parent's origin with no rotation. isScale true keeps the current
    /// local scale; false resets it to one. A null transform is ignored.
    /// </summary>
    public static void SetTransform(Transform transform, bool isScale = false)
    {
        if (transform != null)
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            if (!isScale)
            {
                transform.localScale = Vector3.one;
            }
        }
    }

    /// <summary>
    /// Appends every descendant depth first, each child before its own children. The parent itself
    /// is not added, and the list is not cleared, so repeated calls accumulate.
    /// </summary>
    public static void GetGameObjectRecursive(GameObject parentGameObject, List<GameObject> list)
    { 
        foreach(Transform child in parentGameObject.transform)
        {
            list.Add(child.gameObject);
            GetGameObjectRecursive(child.gameObject, list);
        }
    }

    public static void SetTransform(Transform transform, Transform parent, bool isScale = false)
    {
        if (transform != null)
        {
            // Reparenting must come first. Assigning parent keeps the world pose and rewrites the
            // local values, so the reset that follows is what places the object at the new
            // parent's origin.
            transform.parent = parent;
            SetTransform(transform, isScale);
        }
    }
    #endregion

    public static string GetDateString()
    {
        // Local time as 18 digits with no separators: four-digit year, then month, day, hour,
        // minute, second, and four digits of fractional seconds.
        return string.Format("{0:yyyyMMddHHmmssffff}", DateTime.Now);
    }

    public static List<string> ByteListToStringList(List<byte[]> list)
    {
        List<string> tempList = new List<string>();
        // A null list throws. Null entries become empty strings through BytesToString.
        for (int i = 0; i < list.Count; i++)
        {
            tempList.Add(BytesToString(list[i]));
        }
        return tempList;
    }

    public static string BytesToString(byte[] data)
    {
        if (data != null)
        {
            return Encoding.UTF8.GetString(data);
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 获取字符串的实际字节长度 utf-8中一般中文为3个字节 英文为一个字节
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int GetStringByteLength(string str)
    {
        // The count follows Encoding.Default, whose choice of encoding is set by the runtime.
        byte[] bytes = Encoding.Default.GetBytes(str);
        return bytes.Length;
    }

    public static byte[] StringToBytes(string data)
    {
        // Unlike BytesToString, which maps null to an empty string, null input here gives null
        // back.
        if (data != null)
        {
            return Encoding.UTF8.GetBytes(data);
        }
        else
        {
            return null;
        }
    }

    public static string EncodingPercentCode(string data)
    {
        // Every byte is escaped, letters included. "ab" gives "61-62" from BitConverter, the
        // dashes become percent signs, and the leading percent completes "%61%62".
        byte[] bytes = Encoding.UTF8.GetBytes(data);
        string str = BitConverter.ToString(bytes).Replace("-", "%");
        return "%" + str;
    }

    public static bool BytesEquals(byte[] b1, byte[] b2)
    {
        // Two null arrays also compare as unequal; any null argument returns false.
        if (b1 == null || b2 == null)
        {
            return false;
        }
        if (b1.Length != b2.Length)
        {
            return false;
        }
        // Stops at the first differing byte.
        for (int i = 0; i < b1.Length; i++)
        {
            if (b1[i] != b2[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 版本先自增一位再对比
    /// </summary>
    /// <param name="clientV1"></param>
    /// <param name="resV2"></param>
    /// <returns></returns>
    public static int CompareClientAndResVersion(string clientV1, string resV2)
    {
        // Bumping adds a trailing ".01" segment to the client version, and dots are then stripped
        // so both versions compare as single integers. Example: client "1.0" becomes 1001.
        // Resource "1.0.01" also gives 1001 and returns 0, while "1.0.02" gives 1002 and returns
        // -1.
        string resV1 = clientV1 + ".01";
        resV1 = resV1.Replace(".", string.Empty);
        resV2 = resV2.Replace(".", string.Empty);

        int r1;
        int r2;

        // A string that is not all digits after stripping, or is too long for int, returns -1, the
        // same value as an older client.
        if (!int.TryParse(resV1, out r1))
        {
            return -1;
        }
        if (!int.TryParse(resV2, out r2))
        {
            return -1;
        }

        if (r1 == r2)
        {
            return 0;
        }

        if (r1 > r2)
        {
            return 1;
        }

        if (r1 < r2)
        {
            return -1;
        }

        return -1;
    }

    /// <summary>
    /// 版本不自增直接对比
    /// </summary>
    /// <param name="resV1"></param>
    /// <param name="resV2"></param>
    /// <returns></returns>
    public static int CompareResVersion(string resV1, string resV2)
    {
        string[] s1 = resV1.Split('.');
        string[] s2 = resV2.Split('.');
        // Segments are compared numerically from the left, and a version that runs out of segments
        // counts as 0 for the rest. "1.10" vs "1.9" returns 1; "1.2" vs "1.2.0" returns 0.
        for (int i = 0; i < Math.Max(s1.Length, s2.Length); i++)
        {
            int a = 0;
            int b = 0;
            // An empty or non-numeric segment in either string returns -1 at once, so a parse
            // failure looks the same as resV1 being lower.
            if ((i < s1.Length && !int.TryParse(s1[i], out a)) || (i < s2.Length && !int.TryParse(s2[i], out b)))
            {
                return -1;
            }
            if (a != b)
            {
                return a > b ? 1 : -1;
            }
        }
        return 0;
    }

    public static string GetWebUrl(bool isNet, string requestParam)
    {
        if (!isNet)
        {
            // requestParam is appended directly with no separator. The internal-network branch
            // builds an http URL from the bare IP and adds the slash itself.
            return GameMain.instance.OutWebAddress + requestParam;
        }

        return "http://" + GameMain.instance.InNetWebIP + "/" + requestParam;
    }

    /// <summary>
    /// 替换所有字符
    /// </summary>
    /// <param name="data"></param>
    /// <param name="oldValue"></param>
    /// <param name="newValue"></param>
    /// <returns></returns>
    public static string Replace(string data, char oldValue, char newValue)
    {
        // string.Replace replaces every occurrence in one pass; the loop then checks that none
        // remain.
        while (data.IndexOf(oldValue) >= 0)
        {
            data = data.Replace(oldValue, newValue);
        }

        return data;
    }

    public static string Replace(string data, string oldValue, string newValue)
    {
        // When newValue contains oldValue, every pass would recreate a match and the loop below
        // would never end, so only one pass is made.
        if (newValue != null && newValue.IndexOf(oldValue) >= 0)
        {
            return data.Replace(oldValue, newValue);
        }

        // Otherwise passes repeat until no match is left, which also removes matches the
        // replacement itself creates: replacing "aa" with "a" turns "aaaa" into "aa" and then "a".
        // A null newValue deletes each match.
        while (data.IndexOf(oldValue) >= 0)
        {
            data = data.Replace(oldValue, newValue);
        }

        return data;
    }

    // HashAlgorithm.Create() gave the runtime's default algorithm, SHA-1 on Mono; .NET has no default, so it is named.
    private static HashAlgorithm hash = SHA1.Create();

    /// <summary>
    /// The digest comes out as uppercase hex pairs joined by dashes, 59 characters for SHA-1's 20
    /// bytes. HashUtils uses a different format: lowercase with no dashes. Null input returns an
    /// empty string.
    /// </summary>
    public static string GetHashCode(byte[] bytes)
    {
        if (bytes != null)
        {
            bytes = hash.ComputeHash(bytes);
            return BitConverter.ToString(bytes);
        }
        else
        {
            return string.Empty;
        }
    }

    public static string GetHashCode(long num)
    {
        // Hashes the UTF-8 bytes of the number's decimal text, so 42 is hashed as the two bytes of
        // "42", not as its binary value.
        byte[] data = StringToBytes(num.ToString());
        data = hash.ComputeHash(data);
        return BitConverter.ToString(data);
    }

    /// <summary>
    /// 返回点p0到p1的方向角度
    /// x＜0，y≥0，α∈[90°，180°)
    //  x＜0，y＜0，α∈(180°，270°)
    //  x＞0，y＜0，α∈(270°，360°)
    //  x＞0，y≥0，α∈[0°，90°)
    /// </summary>
    /// <param name="p0"></param>
    /// <param name="p1"></param>
    /// <param name="dirNum">方向数量</param>
    public static int GetDirection(Vector3 p0, Vector3 p1, int dirNum = 8, bool isFlip = true)
    {
        // The angle is that of p0 - p1 in the x-z plane; height is ignored.
        float angle = GetAngle(p0, p1);
        return GetDirection(angle, dirNum, isFlip);
    }

    /// <summary>
    /// 此处获取的方向值，左右区分用了正负值来做区分，注意使用时要abs
    /// </summary>
    /// <param name="angle"></param>
    /// <param name="dirNum"></param>
    /// <param name="isFlip"></param>
    /// <returns></returns>
    public static int GetDirection(float angle, int dirNum = 8, bool isFlip = true)
    {
        // Divides the circle into dirNum sectors and rounds to the nearest one. With 8 sectors of
        // 45°, 90° gives 2, and 22.5° gives 0 because RoundToInt sends halves to the even integer.
        int dir = Mathf.RoundToInt(angle / (360f / dirNum));

        if (dir < 0)
        {
            // Atan2 angles lie in [-180, 180], so a negative sector plus dirNum is always positive
            // and Abs changes nothing: -90° with 8 sectors gives -2, then 6.
            dir = Mathf.Abs(dir + dirNum);
        }

        // The sector index is remapped to the direction numbering used by callers. With isFlip,
        // the sectors on one side of the vertical axis return the negative of their mirror
        // sector's value. Sector 0 (0°) gives -3 because its mirror, sector 4 (180°), gives 3;
        // sectors 1 and 7 likewise give -4 and -2. Sectors 2 and 6 lie on the axis and are never
        // flipped.
        if (dirNum == 8)
        {
            switch (dir)
            {
                case 0:
                    dir = isFlip ? -3 : 7;
                    break;

                case 1:
                    dir = isFlip ? -4 : 6;
                    break;

                case 2:
                    dir = 5;
                    break;

                case 3:
                    dir = 4;
                    break;

                case 4:
                    dir = 3;
                    break;

                case 5:
                    dir = 2;
                    break;
                case 6:
                    dir = 1;
                    break;

                case 7:
                    dir = isFlip ? -2 : 8;
                    break;
            }
        }
        else if (dirNum == 4)
        {
            // With four sectors only sector 3 (-90°) depends on isFlip, and sector 0 always maps
            // to 7.
            switch (dir)
            {
                case 0:
                    dir = 7;
                    break;

                case 1:
                    dir = 1;
                    break;

                case 2:
                    dir = 3;
                    break;

                case 3:
                    dir = isFlip ? -3 : 5;
                    break;
            }
        }
        else if (dirNum == 16)
        {
            // The mirror rule is the same as in the eight-way case. Sectors 0 to 3 return minus
            // the values of sectors 8 to 5, and sectors 13 to 15 minus those of 11 to 9. Any
            // dirNum other than 4, 8 or 16 returns the raw sector index.
            switch (dir)
            {
                case 0:
                    dir = isFlip ? -5 : 13;
                    break;

                case 1:
                    dir = isFlip ? -6 : 12;
                    break;

                case 2:
                    dir = isFlip ? -7 : 11;
                    break;

                case 3:
                    dir = isFlip ? -8 : 10;
                    break;

                case 4:
                    dir = 9;
                    break;

                case 5:
                    dir = 8;
                    break;

                case 6:
                    dir = 7;
                    break;

                case 7:
                    dir = 6;
                    break;

                case 8:
                    dir = 5;
                    break;

                case 9:
                    dir = 4;
                    break;
                case 10:
                    dir = 3;
                    break;

                case 11:
                    dir = 2;
                    break;

                case 12:
                    dir = 1;
                    break;

                case 13:
                    dir = isFlip ? -2 : 16;
                    break;

                case 14:
                    dir = isFlip ? -3 : 15;
                    break;

                case 15:
                    dir = isFlip ? -4 : 14;
                    break;
            }
        }

        return dir;
    }

    /// <summary>
    /// Sets both the atlas and the sprite name for an icon chosen by type: 1 is a property, 2 an
    /// item, and 3 to 5 use equipment-atlas lookups. Any other type leaves the sprite untouched. id
    /// is narrowed to int for every lookup.
    /// </summary>
    public static void GetItemAtlasAndName(int type,long id,UISprite sprite)
    {
        if (type == 1)
        {
            //属性  属性没有id 特殊处理
            sprite.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
            sprite.spriteName = LanguageManager.Instance.GetPropertyIcon((int)id);
        }
        else if (type == 2)
        {
            // The bounded range is tested first because those ids also exceed 1034000 and would
            // otherwise fall into the next branch.
            if(id>=1035101 && id<=1036609)
            {
                sprite.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
            }
            else if(id>1034000)
            {
                sprite.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
            }
            else
            {
                sprite.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
            }

            ItemDatabase itemDatabase = DatabaseManager.ItemDatabase;
            sprite.spriteName = itemDatabase.GetItemIcon((int)id);
        }
        else if(type == 3)
        {
            // The atlas is assigned before the config lookup, so a missing config leaves the new
            // atlas with the old sprite name. A missing art config only logs the icon key.
            sprite.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
            EquipmentDatabase dataBase = DatabaseManager.EquipmentDatabase;
            EquipmentConfig config = dataBase.GetEquipmentConfig((int) id);
            if (config != null)
            {
                ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);
                if (artsConfig != null)
                {
                    sprite.spriteName = artsConfig.pathWithName;
                }
                else
                {
                    Debuger.LogError("icon is null  " + config.icon);
                }
            }
        }
        else if (type == 4)
        {
            // Same flow as type 3, looked up in the new-equipment table.
            sprite.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
            EquipmentDatabase dataBase = DatabaseManager.EquipmentDatabase;
            EquipmentNewConfig config = dataBase.GetEquipmentNewConfig((int)id);
            if (config != null)
            {
                ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);
                if (artsConfig != null)
                {
                    sprite.spriteName = artsConfig.pathWithName;
                }
                else
                {
                    Debuger.LogError("icon is null  " + config.icon);
                }
            }
        }
        else if (type == 5)
        {
            // Same flow as type 3, using the material table.
            sprite.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
            EquipmentDatabase dataBase = DatabaseManager.EquipmentDatabase;
            MaterialConfig config = dataBase.GetMaterialConfig((int)id);
            if (config != null)
            {
                ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);
                if (artsConfig != null)
                {
                    sprite.spriteName = artsConfig.pathWithName;
                }
                else
                {
                    Debuger.LogError("icon is null  " + config.icon);
                }
            }
        }
    }

    /// <summary>
    /// 设置字体颜色
    /// </summary>
    /// <param name="text"></param>
    /// <param name="textColor"></param>
    /// <returns></returns>
    public static void SetStringColor(ref string text, string textColor)
    {
        // Wraps the text in NGUI color markup: textColor "ff0000" turns "hi" into "[ff0000]hi[-]".
        text = "[" + textColor + "]" + text + "[-]";
    }

    /// <summary>
    /// 将带坐标的字符串转 收集坐标信息
    /// </summary>
    public static SMapPos GetTextMapPos(ref string text, string textColor)
    {
        // pos keeps the value built here unless a complete coordinate parses. x, y and zoneId are
        // only assigned together, just before the text is rewritten.
        SMapPos pos = new SMapPos(-1, -1, 0);
        try
        {
            int zoneId = 0;
            //收集区域
            int id = text.IndexOf("#");
            if (id != -1)
            {
                // The two characters right after the first '#' are converted and offset by 10000.
                // Fewer than two characters there throws, and the outer catch returns the
                // unchanged pos.
                zoneId = Expand.ToInt(text.Substring(id + 1, 2)) + 10000;
            }

            int xi = text.IndexOf("X:");
            if (xi != -1)
            {
                //检测点
                int n = text.IndexOf(" ", (xi + 2));
                if (n != -1)
                {
                    // x is everything between "X:" and the next space, and the two characters
                    // after that space must be exactly "Y:"; otherwise nothing is parsed.
                    string xs = text.Substring((xi + 2), (n - (xi + 2)));
                    int x = Expand.ToInt(xs);
                    if (x >= 0)
                    {
                        //检测文本文字
                        string yts = text.Substring(n + 1, 2);
                        if (yts == "Y:")
                        {
                            // ns indexes the first character after "Y:". The y value is read from
                            // there, taking up to three characters depending on how many remain
                            // before the end of the text.
                            int ns = (n + 3);
                            int y = -1;
                            if (ns < text.Length)
                            {
                                // At least three characters remain, so a three-character y is
                                // tried first. Each attempt that throws falls back to two
                                // characters, then one.
                                if ((ns + 2) < text.Length)
                                {
                                    try
                                    {
                                        string ynum = text.Substring(ns, 3);
                                        y = Expand.ToInt(ynum);
                                        if (y >= 0)
                                        {
                                            //获取完整坐标信息
                                            pos.x = x;
                                            pos.y = y;
                                            pos.zoneId = zoneId;

                                            // oldStr runs from "X:" through the last y character.
                                            // Example: in "go to X:12 Y:345 now", xi is 6, n is 10
                                            // and ns is 13, so oldStr is "X:12 Y:345", which is
                                            // wrapped in color markup with a space on each side.
                                            // Replace rewrites every identical occurrence, not
                                            // only this one.
                                            string oldStr = text.Substring(xi, (ns + 2) - xi + 1);
                                            string newStr = " [" + textColor + "]" + oldStr + "[-] ";
                                            text = text.Replace(oldStr, newStr);
                                        }
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            string ynum = text.Substring(ns, 2);
                                            y = Expand.ToInt(ynum);
                                            if (y >= 0)
                                            {
                                                //获取完整坐标信息
                                                pos.x = x;
                                                pos.y = y;
                                                pos.zoneId = zoneId;

                                                string oldStr = text.Substring(xi, (ns + 1) - xi + 1);
                                                string newStr = " [" + textColor + "]" + oldStr + "[-] ";
                                                text = text.Replace(oldStr, newStr);
                                            }
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                string ynum = text.Substring(ns, 1);
                                                y = Expand.ToInt(ynum);
                                                if (y >= 0)
                                                {
                                                    //获取完整坐标信息
                                                    pos.x = x;
                                                    pos.y = y;
                                                    pos.zoneId = zoneId;

                                                    string oldStr = text.Substring(xi, (ns - xi) + 1);
                                                    string newStr = " [" + textColor + "]" + oldStr + "[-] ";
                                                    text = text.Replace(oldStr, newStr);
                                                }
                                            }
                                            catch
                                            {
                                                return pos;
                                            }
                                        }
                                    }
                                }
                                else if ((ns + 1) < text.Length)
                                {
                                    try
                                    {
                                        // Only two characters remain at the end of the text. From
                                        // here on the highlighted span is also wrapped in
                                        // parentheses, unlike in the three-character case.
                                        string ynum = text.Substring(ns, 2);
                                        y = Expand.ToInt(ynum);
                                        if (y >= 0)
                                        {
                                            //获取完整坐标信息
                                            pos.x = x;
                                            pos.y = y;
                                            pos.zoneId = zoneId; 

                                            string oldStr = text.Substring(xi, (ns + 1) - xi + 1);
                                            string newStr = " [" + textColor + "](" + oldStr + ")[-] ";
                                            text = text.Replace(oldStr, newStr);
                                        }
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            string ynum = text.Substring(ns, 1);
                                            y = Expand.ToInt(ynum);
                                            if (y >= 0)
                                            {
                                                //获取完整坐标信息
                                                pos.x = x;
                                                pos.y = y;
                                                pos.zoneId = zoneId;

                                                string oldStr = text.Substring(xi, (ns - xi) + 1);
                                                string newStr = " [" + textColor + "](" + oldStr + ")[-] ";
                                                text = text.Replace(oldStr, newStr);
                                            }
                                        }
                                        catch
                                        {
                                            return pos;
                                        }
                                    }
                                }
                                else if (ns < text.Length)
                                {
                                    // Exactly one character remains after "Y:".
                                    try
                                    {
                                        string ynum = text.Substring(ns, 1);
                                        y = Expand.ToInt(ynum);
                                        if (y >= 0)
                                        {
                                            //获取完整坐标信息
                                            pos.x = x;
                                            pos.y = y;
                                            pos.zoneId = zoneId;

                                            string oldStr = text.Substring(xi, (ns - xi) + 1);
                                            string newStr = " [" + textColor + "](" + oldStr + ")[-] ";
                                            text = text.Replace(oldStr, newStr);
                                        }
                                    }
                                    catch
                                    {
                                        return pos;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch
        {
        }

        // Any exception not caught inside ends up here, such as too few characters after '#' or
        // "X:", and pos is returned as far as it was set.
        return pos;
    }


    /// <summary>
    /// Always reports 1, paired with "android" from GetOSStr, regardless of the running platform.
    /// </summary>
    public static int GetOS()
    {
        return 1;
    }

    public static string GetOSStr()
    {
        return "android";
    }
    /// <summary>
    /// 计算角度
    /// </summary>
    /// <param name="p0">2D坐标</param>
    /// <param name="p1">2D坐标</param>
    /// <returns></returns>
    public static float GetAngle(Vector2 p0, Vector2 p1)
    {
        Vector2 v = p0 - p1;
        // Angle of p0 - p1 from the +x axis, counterclockwise, in degrees within [-180, 180]: p0
        // (0,1) and p1 (0,0) give 90.
        return Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
    }
    /// <summary>
    ///计算角度
    /// </summary>
    /// <param name="p0">场景中3D坐标</param>
    /// <param name="p1">场景中3D坐标</param>
    /// <returns></returns>
    public static float GetAngle(Vector3 p0, Vector3 p1)
    {
        //将y值剔除
        Vector3 v = p0 - p1;
        // z takes the place of y, so p0 (1,5,1) against the origin gives 45.
        return Mathf.Atan2(v.z, v.x) * Mathf.Rad2Deg;
    }

    public static void SetHead(int icon, long uid, GameObject parent, int size = 78, bool showFrame = true, int cutDepth = 0, int vip = 0, bool isDetails = false)
    {
        GameObject obj;
        //如果有对象
        if (parent.transform.childCount > 0)
        {
            // The first child is reused whether or not it matches; a new pooled head is created
            // only when the parent is empty. The child must have "texTag" and "Texture" children,
            // since the Find results are used without null checks.
            Transform child = parent.transform.GetChild(0);
            //如果是当前物体
            if (child.Find("texTag").GetComponent<UILabel>().text.Equals(icon.ToString() + uid))
            {
                // texTag's label stores icon followed by uid. A match means the same head is
                // already shown, so only its settings are refreshed.
                child.GetComponent<CommonHeadItem>().SetData(icon, uid, size, showFrame, cutDepth, vip, isDetails);
                return;
            }
            else
            {
                obj = child.gameObject;
                // The old texture is cleared before the new data is set, so the previous head's
                // image is dropped from the reused item.
                child.Find("Texture").GetComponent<UITexture>().mainTexture = null;
            }
        }
        else
        {
            obj = PoolManager.Instance.GetAtPool("View", "CommonHeadItem", parent.transform);
        }

        // Both reused and pooled objects are renamed and given the new data.
        obj.name = "CommonHeadItem";
        CommonHeadItem head = obj.GetComponent<CommonHeadItem>();
        head.SetData(icon, uid, size, showFrame, cutDepth, vip, isDetails);
    }

    /// <summary>
    /// 替换字符串
    /// </summary>
    /// <param name="text">原始字符串</param>
    /// <param name="val">替换的值</param>
    /// <param name="rex">正则表达式</param>
    /// <param name="textIndex">替换的位置</param>
    public static string GetStringReplace(string text, string val, string rex, int textIndex, int once, bool flag)
    {
        Regex r = new Regex(rex, RegexOptions.IgnoreCase);
        MatchCollection mc = r.Matches(text);
        // With flag set, or with exactly one match and once equal to 1, every match is replaced.
        if (flag || (mc.Count == 1 && once == 1))
        {
            return System.Text.RegularExpressions.Regex.Replace(text, rex, val);
        }
        else if (mc.Count > 1 && textIndex <= mc.Count)
        {
            // Otherwise only the textIndex-th match, counting from 1, is replaced, and only when
            // there are at least two matches. Example: text "a1b1c1", rex "1", val "X" and
            // textIndex 2 give "a1bXc1". A textIndex below 1, no match, or a single match without
            // once == 1 returns text unchanged.
            int i = 0;
            string content = string.Empty;
            string contents = string.Empty;
            foreach (Match m in mc)
            {
                int charIndex = m.Index;//获取匹配到的字符串所在的索引

                content = text.Substring(0, charIndex);
                string oldvalue = m.Value;
                contents = text.Substring(charIndex + oldvalue.Length);
                i++;
                if (i == textIndex)
                {
                    return content + val + contents;
                }
            }
        }
        return text;
    }

    public static byte[] Serialize(object obj)
    {
        // Null input returns null. Any other object, and everything it references, must be
        // serializable or BinaryFormatter throws.
        byte[] data = null;
        if (obj != null)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                f.Serialize(ms, obj);
                ms.Flush();
                // ToArray copies the whole buffer regardless of position.
                data = ms.ToArray();
            }
        }

        return data;
    }

    public static object Deserialize(byte[] arr)
    {
        object result = null;
        using (MemoryStream reMs = new MemoryStream())
        {
            // arr must not be null.
            reMs.Write(arr, 0, arr.Length);
            reMs.Flush();
            // Writing leaves the position at the end, so rewinding is needed or Deserialize would
            // start reading past the data.
            reMs.Position = 0;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            result = f.Deserialize(reMs);
        }

        return result;
    }
}
