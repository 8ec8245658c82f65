/*
 * Turns raw table-cell values into typed field values through reflection. The constructor takes a
 * FieldInfo and classifies its declared type once into an eConfigDataType, and SetValue later
 * switches on that stored value. SetValue reads the cell only through its ToString text. It parses
 * that text into the matching int, long, float, string, list or dictionary and writes the result
 * into the target object with FieldInfo.SetValue. Flat lists, lists of dictionaries and
 * float-keyed scalar dictionaries are split by hand on brackets, braces, commas and colons, while
 * the other dictionaries are parsed as JSON with MiniJSON. GetValue reads a field back and parses
 * it as an int.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using MiniJSON;

/// <summary>
/// Each instance describes one field of a config class. Every method dereferences Info, so Info has
/// to be set before any of them is called.
/// </summary>
public class FieldInfoItem
{
    /// <summary>
    /// Holds the name passed to the constructor as given; nothing here derives it from Info or
    /// compares it with Info.Name.
    /// </summary>
    public string Name;
    /// <summary>
    /// Cached classification of Info's declared type. SetValue switches on this value and never
    /// recomputes it, so if Info is replaced later, Type has to be reassigned from
    /// GetPropertiesType too.
    /// </summary>
    public eConfigDataType Type;
    public FieldInfo Info;

    /// <summary>
    /// Leaves Info null and Type at the enum's zero value. A caller using this form must assign
    /// both before calling SetValue or GetValue.
    /// </summary>
    public FieldInfoItem()
    {

    }

    public FieldInfoItem(string name, FieldInfo info)
    {
        this.Name = name;
        this.Info = info;
        // Runs after Info is assigned because GetPropertiesType reads Info.FieldType; with a null
        // info it throws NullReferenceException.
        this.Type = GetPropertiesType();
    }

    // 获取该值的类型
    public eConfigDataType GetPropertiesType()
    {
        // Tests run top to bottom and the first match wins. IsAssignableFrom is true when the
        // field type is the tested type or derives from it. So int, long, string and float match
        // only exactly, while a field declared as a subclass of one of the List or Dictionary
        // types also matches. Any other type, such as double, bool, int[] or Dictionary<long,
        // int>, falls through to Unknown.
        if (typeof(int).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.INT;
        else if (typeof(long).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LONG;
        else if (typeof(string).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.STR;
        else if (typeof(float).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.FLOAT;
        else if (typeof(List<int>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_INT;
        else if (typeof(List<string>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_STR;
        else if (typeof(List<float>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_FLOAT;

        else if (typeof(List<Dictionary<int, int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_INT_INT;
        else if (typeof(List<Dictionary<int, string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_INT_STR;
        else if (typeof(List<Dictionary<int, float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_INT_FLOAT;

        else if (typeof(List<Dictionary<string, string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_STR_STR;
        else if (typeof(List<Dictionary<string, int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_STR_INT;
        else if (typeof(List<Dictionary<string, float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_STR_FLOAT;

        else if (typeof(List<Dictionary<float, float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_FLOAT_FLOAT;
        else if (typeof(List<Dictionary<float, int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_FLOAT_INT;
        else if (typeof(List<Dictionary<float, string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_FLOAT_STR;


        else if (typeof(Dictionary<int, int>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_INT;
        else if (typeof(Dictionary<int, string>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_STR;
        else if (typeof(Dictionary<int, float>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_FLOAT;
        else if (typeof(Dictionary<int, List<int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_LIST_INT;
        else if (typeof(Dictionary<int, List<string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_LIST_STR;
        else if (typeof(Dictionary<int, List<float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_LIST_FLOAT;

        else if (typeof(Dictionary<string, string>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_STR;
        else if (typeof(Dictionary<string, int>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_INT;
        else if (typeof(Dictionary<string, float>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_FLOAT;
        else if (typeof(Dictionary<string, List<int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_LIST_INT;
        else if (typeof(Dictionary<string, List<string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_LIST_STR;
        else if (typeof(Dictionary<string, List<float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_LIST_FLOAT;

        else if (typeof(Dictionary<float, float>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_FLOAT;
        else if (typeof(Dictionary<float, int>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_INT;
        else if (typeof(Dictionary<float, string>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_STR;
        else if (typeof(Dictionary<float, List<int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_LIST_INT;
        else if (typeof(Dictionary<float, List<string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_LIST_STR;
        else if (typeof(Dictionary<float, List<float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_LIST_FLOAT;

        else
            return eConfigDataType.Unknown;

    }

    // 获取属性值
    public int GetValue(System.Object obj)
    {
        // Reads the field's current value from obj by reflection; a value-type field comes back
        // boxed.
        object tempObj = Info.GetValue(obj);
        // Goes through the text form. An int field holding 42 gives "42" and then 42, and a long
        // or a digit string within int range also works. A float 1.5 gives "1.5", which int.Parse
        // rejects with FormatException, and a null field value throws NullReferenceException at
        // ToString.
        int id = int.Parse(tempObj.ToString());

        return id;
    }


    // 设置属性值
    public void SetValue(System.Object t, System.Object obj, int cfgid)
    {
        // Stays null unless a case assigns it; whatever it holds when the switch exits by break is
        // written to the field at the end.
        object tempObj = null;
        // Switches on the cached field type, not on obj's runtime type. Every case except Unknown
        // reads obj only through ToString, so a numeric cell 12 and a text cell "12" parse the
        // same, and a null obj throws NullReferenceException there. Here t is the object whose
        // field is written, and cfgid appears only in the INT error message.
        switch (this.Type)  
        {
            // Leaves tempObj null, so the final SetValue call runs with null for a field of
            // unrecognised type.
            case eConfigDataType.Unknown:
                break;
            case eConfigDataType.INT:
                 {
                     try
                     {
                         // int.Parse accepts surrounding whitespace and a sign, so " -7 " gives
                         // -7. "7.0" or "" throws FormatException, and a value beyond int range
                         // throws OverflowException.
                         tempObj = int.Parse(obj.ToString());
                     }
                     catch (Exception)
                     {
                         // Logs the target object's ToString text and the row id so the bad cell
                         // can be located before the exception leaves.
                         Debuger.LogError(t + " 表  id= -------->  " + cfgid + "   有错误..      By:KT");
                         // A bare throw rethrows the same exception with its stack trace, so the
                         // caller still sees the parse failure and the field is not written.
                         throw;
                     }
                   

                     break;
                 }
            case eConfigDataType.LONG:
                // Unlike INT, a parse failure here propagates with no log line.
                tempObj = long.Parse(obj.ToString());
                break;
            case eConfigDataType.STR:
                // An empty cell is stored as "" here, whereas the list and dictionary cases return
                // without writing anything.
                tempObj = obj.ToString();
                break;
            case eConfigDataType.FLOAT:
                // Parses with float.Parse and no catch; for example "2.5" becomes 2.5f.
                tempObj = float.Parse(obj.ToString());
                break;

            case eConfigDataType.LIST_INT:
                {
                    string[] tempV;
                    string str = obj.ToString();
                    // Replace strips every square bracket anywhere in the text, not only the outer
                    // pair, so "[[1],[2]]" reduces to "1,2".
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    // Both an empty cell and "[]" end up empty here and return. The final SetValue
                    // is skipped and the field keeps what it held before.
                    if (str.Equals(string.Empty))
                        return;
                    // Example: "[1, 2,3]" becomes "1, 2,3" and splits into "1", " 2" and "3".
                    tempV = str.Split(',');
                    List<int> tempList = new List<int>();
                    foreach (var s in tempV)
                    {
                        // int.Parse trims surrounding whitespace, so the pieces above give [1, 2,
                        // 3]. A trailing comma, as in "[1,2,]", leaves an empty piece that throws
                        // FormatException.
                        tempList.Add(int.Parse(s));
                    }
                    tempObj = tempList;
                    break;
                }
            case eConfigDataType.LIST_STR:
                {
                    string[] tempV;
                    string str = obj.ToString();
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');
                    List<string> tempList = new List<string>();
                    foreach (var s in tempV)
                    {
                        // Pieces are kept verbatim with no trimming or quote removal. So "[a, b]"
                        // gives "a" and " b", and "[\"a\"]" keeps the quote characters.
                        tempList.Add(s);
                    }
                    tempObj = tempList;
                    break;
                }
            case eConfigDataType.LIST_FLOAT:
                {
                    string[] tempV;
                    string str = obj.ToString();
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');
                    List<float> tempList = new List<float>();
                    foreach (var s in tempV)
                    {
                        // Same splitting as LIST_INT, parsed with float.Parse: "[0.5,2]" gives
                        // [0.5f, 2f].
                        tempList.Add(float.Parse(s));
                    }
                    tempObj = tempList;
                    break;
                }
            case eConfigDataType.LIST_DICT_INT_INT:
                {
                    string[] tempV;
                    string[] tempS;
                    string str = obj.ToString();
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    // The split on commas happens before braces are removed. A pair list written
                    // as "{1:10},{2:20}" and one written as "{1:10,2:20}" therefore both end up as
                    // one piece per key:value pair.
                    tempV = str.Split(',');


                    List<Dictionary<int, int>> tempList = new List<Dictionary<int, int>>();
                    foreach (var s in tempV)
                    {
                        // Strips braces from each piece, so "{1:10" and "2:20}" from the combined
                        // form become plain "1:10" and "2:20".
                        str = s.Replace("{", string.Empty);
                        str = str.Replace("}", string.Empty);
                        tempS = str.Split(':');
                        // A piece without exactly one colon is skipped silently rather than
                        // raising an error. This covers "5", "1:2:3" and an empty piece from a
                        // trailing comma.
                        if (tempS.Length == 2)
                        {
                            // Each pair becomes its own one-entry dictionary, so "[{1:10},{2:20}]"
                            // yields a list of two dictionaries, {1→10} and {2→20}. The same key
                            // may repeat across pieces because each lands in a separate
                            // dictionary.
                            Dictionary<int, int> tempDict = new Dictionary<int, int>();
                            tempDict.Add(int.Parse(tempS[0].ToString()), int.Parse(tempS[1].ToString()));
                            tempList.Add(tempDict);
                        }

                    }
                    tempObj = tempList;
                    break;
                }
            case eConfigDataType.LIST_DICT_INT_STR:
                {
                    string[] tempV;
                    string[] tempS;
                    string str = obj.ToString();
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    List<Dictionary<int, string>> tempList = new List<Dictionary<int, string>>();
                    foreach (var s in tempV)
                    {
                        str = s.Replace("{", string.Empty);
                        str = str.Replace("}", string.Empty);
                        tempS = str.Split(':');
                        if (tempS.Length == 2)
                        {
                            Dictionary<int, string> tempDict = new Dictionary<int, string>();
                            // The value is kept as the raw text after the colon, so it cannot
                            // contain a comma or a colon. "{1:a:b}" splits into three parts and is
                            // dropped.
                            tempDict.Add(int.Parse(tempS[0].ToString()), tempS[1].ToString());
                            tempList.Add(tempDict);
                        }

                    }
                    tempObj = tempList;
                    break;
                }
            case eConfigDataType.LIST_DICT_INT_FLOAT:
                {
                    string[] tempV;
                    string[] tempS;
                    string str = obj.ToString();
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    List<Dictionary<int, float>> tempList = new List<Dictionary<int, float>>();
                    foreach (var s in tempV)
                    {
                        str = s.Replace("{", string.Empty);
                        str = str.Replace("}", string.Empty);
                        tempS = str.Split(':');
                        if (tempS.Length == 2)
                        {
                            Dictionary<int, float> tempDict = new Dictionary<int, float>();
                            // Example: "[{3:1.5}]" gives one dictionary, {3→1.5f}.
                            tempDict.Add(int.Parse(tempS[0].ToString()), float.Parse(tempS[1].ToString()));
                            tempList.Add(tempDict);
                        }

                    }
                    tempObj = tempList;
                    break;
                }


            case eConfigDataType.LIST_DICT_STR_STR:
                {
                    string[] tempV;
                    string[] tempS;
                    string str = obj.ToString();
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    List<Dictionary<string, string>> tempList = new List<Dictionary<string, string>>();
                    foreach (var s in tempV)
                    {
                        str = s.Replace("{", string.Empty);
                        str = str.Replace("}", string.Empty);
                        tempS = str.Split(':');
                        if (tempS.Length == 2)
                        {
                            Dictionary<string, string> tempDict = new Dictionary<string, string>();
                            // Keys and values keep surrounding spaces, so "[{a: b}]" gives the key
                            // "a" and the value " b".
                            tempDict.Add(tempS[0].ToString(), tempS[1].ToString());
                            tempList.Add(tempDict);
                        }

                    }
                    tempObj = tempList;
                    break;
                }
            case eConfigDataType.LIST_DICT_STR_INT:
                {
                    string[] tempV;
                    string[] tempS;
                    string str = obj.ToString();
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    List<Dictionary<string, int>> tempList = new List<Dictionary<string, int>>();
                    foreach (var s in tempV)
                    {
                        str = s.Replace("{", string.Empty);
                        str = str.Replace("}", string.Empty);
                        tempS = str.Split(':');
                        if (tempS.Length == 2)
                        {
                            Dictionary<string, int> tempDict = new Dictionary<string, int>();
                            // Only the value is parsed; "[{a:2}]" yields {"a"→2}, and a
                            // non-numeric value throws FormatException out of SetValue.
                            tempDict.Add(tempS[0].ToString(), int.Parse(tempS[1].ToString()));
                            tempList.Add(tempDict);
                        }

                    }
                    tempObj = tempList;
                    break;
                }
            case eConfigDataType.LIST_DICT_STR_FLOAT:
                {
                    string[] tempV;
                    string[] tempS;
                    string str = obj.ToString();
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    List<Dictionary<string, float>> tempList = new List<Dictionary<string, float>>();
                    foreach (var s in tempV)
                    {
                        str = s.Replace("{", string.Empty);
                        str = str.Replace("}", string.Empty);
                        tempS = str.Split(':');
                        if (tempS.Length == 2)
                        {
                            Dictionary<string, float> tempDict = new Dictionary<string, float>();
                            // Example: "[{a:0.25}]" yields {"a"→0.25f}.
                            tempDict.Add(tempS[0].ToString(), float.Parse(tempS[1].ToString()));
                            tempList.Add(tempDict);
                        }

                    }
                    tempObj = tempList;
                    break;
                }

            case eConfigDataType.LIST_DICT_FLOAT_FLOAT:
                {
                    string[] tempV;
                    string[] tempS;
                    string str = obj.ToString();
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    List<Dictionary<float, float>> tempList = new List<Dictionary<float, float>>();
                    foreach (var s in tempV)
                    {
                        str = s.Replace("{", string.Empty);
                        str = str.Replace("}", string.Empty);
                        tempS = str.Split(':');
                        if (tempS.Length == 2)
                        {
                            Dictionary<float, float> tempDict = new Dictionary<float, float>();
                            // Both sides go through float.Parse, so "[{0.5:2}]" gives {0.5f→2f}.
                            tempDict.Add(float.Parse(tempS[0].ToString()), float.Parse(tempS[1].ToString()));
                            tempList.Add(tempDict);
                        }

                    }
                    tempObj = tempList;
                    break;
                }
            case eConfigDataType.LIST_DICT_FLOAT_INT:
                {
                    string[] tempV;
                    string[] tempS;
                    string str = obj.ToString();
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    List<Dictionary<float, int>> tempList = new List<Dictionary<float, int>>();
                    foreach (var s in tempV)
                    {
                        str = s.Replace("{", string.Empty);
                        str = str.Replace("}", string.Empty);
                        tempS = str.Split(':');
                        if (tempS.Length == 2)
                        {
                            Dictionary<float, int> tempDict = new Dictionary<float, int>();
                            // Float key, int value: "[{1.5:4}]" gives {1.5f→4}.
                            tempDict.Add(float.Parse(tempS[0].ToString()), int.Parse(tempS[1].ToString()));
                            tempList.Add(tempDict);
                        }

                    }
                    tempObj = tempList;
                    break;
                }
            case eConfigDataType.LIST_DICT_FLOAT_STR:
                {
                    string[] tempV;
                    string[] tempS;
                    string str = obj.ToString();
                    // This case alone logs the raw cell text before any parsing.
                    Debuger.Log(str);
                    str = str.Replace("[", string.Empty);
                    str = str.Replace("]", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    List<Dictionary<float, string>> tempList = new List<Dictionary<float, string>>();
                    foreach (var s in tempV)
                    {
                        str = s.Replace("{", string.Empty);
                        str = str.Replace("}", string.Empty);
                        tempS = str.Split(':');
                        if (tempS.Length == 2)
                        {
                            Dictionary<float, string> tempDict = new Dictionary<float, string>();
                            // Float key and raw-text value: "[{1.5:x}]" gives {1.5f→"x"}.
                            tempDict.Add(float.Parse(tempS[0].ToString()), tempS[1].ToString());
                            tempList.Add(tempDict);
                        }

                    }
                    tempObj = tempList;
                    break;
                }



            case eConfigDataType.DICT_INT_INT:
                {
                    string str = obj.ToString();
                    // Only an empty cell is short-circuited. "{}" parses as an empty JSON object
                    // and stores an empty dictionary.
                    if (str.Equals(string.Empty))
                        return;
                    // MiniJSON returns a Dictionary<string, object> for a JSON object, and the as
                    // cast gives null for anything else. JSON keys are strings, so the cell needs
                    // quoted keys such as {"1":10}. Integral numbers come back as long and
                    // fractional ones as double, which is why values go through ToString before
                    // parsing.
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<int, int> tempDict = new Dictionary<int, int>();
                    foreach (var kv in d)
                    {
                        // Example: {"1":10,"2":20} gives {1→10, 2→20}. Keys that parse to the same
                        // int, such as "1" and "01", make Add throw ArgumentException. A value
                        // like 1.5 becomes "1.5", which int.Parse rejects.
                        tempDict.Add(int.Parse(kv.Key), int.Parse(kv.Value.ToString()));
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_INT_STR:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<int, string> tempDict = new Dictionary<int, string>();
                    foreach (var kv in d)
                    {
                        // A JSON string value is stored as is and a number by its text, so {"1":5}
                        // stores "5".
                        tempDict.Add(int.Parse(kv.Key), kv.Value.ToString());
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_INT_FLOAT:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<int, float> tempDict = new Dictionary<int, float>();
                    foreach (var kv in d)
                    {
                        // A fractional JSON number arrives as a double, so {"1":0.5} gives "0.5"
                        // and then 0.5f.
                        tempDict.Add(int.Parse(kv.Key), float.Parse(kv.Value.ToString()));
                    }
                    tempObj = tempDict;
                    break;
                }

            case eConfigDataType.DICT_INT_LIST_INT:
                {

                    string str = obj.ToString();
                    // An empty cell returns before parsing, so the field keeps its previous value.
                    // Every case in this group guards against empty text.
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<int, List<int>> tempDict = new Dictionary<int, List<int>>();
                    foreach (var kv in d)
                    {
                        // Each value must be a JSON array, which MiniJSON returns as List<object>;
                        // the cast gives null for any other value.
                        List<object> tempObjs = kv.Value as List<object>;
                        List<int> tempList = new List<int>();
                        foreach (var v in tempObjs)
                        {
                            tempList.Add(int.Parse(v.ToString()));
                        }

                        // Example: {"3":[1,2]} gives {3→[1, 2]}; the inner list is built before
                        // its key is added.
                        tempDict.Add(int.Parse(kv.Key), tempList);
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_INT_LIST_STR:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<int, List<string>> tempDict = new Dictionary<int, List<string>>();
                    foreach (var kv in d)
                    {
                        List<object> tempObjs = kv.Value as List<object>;
                        List<string> tempList = new List<string>();
                        foreach (var v in tempObjs)
                        {
                            // List items are stored by their text, so ["a",1] gives "a" and "1".
                            tempList.Add(v.ToString());
                        }

                        tempDict.Add(int.Parse(kv.Key), tempList);
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_INT_LIST_FLOAT:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<int, List<float>> tempDict = new Dictionary<int, List<float>>();
                    foreach (var kv in d)
                    {
                        List<object> tempObjs = kv.Value as List<object>;
                        List<float> tempList = new List<float>();
                        foreach (var v in tempObjs)
                        {
                            // Example: {"1":[0.5,2]} gives {1→[0.5f, 2f]}.
                            tempList.Add(float.Parse(v.ToString()));
                        }

                        tempDict.Add(int.Parse(kv.Key), tempList);
                    }
                    tempObj = tempDict;
                    break;
                }

            case eConfigDataType.DICT_STR_STR:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<string, string> tempDict = new Dictionary<string, string>();
                    foreach (var kv in d)
                    {
                        // Keys are used as they come from JSON with no parsing, and values are
                        // converted with ToString.
                        tempDict.Add(kv.Key, kv.Value.ToString());
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_STR_INT:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<string, int> tempDict = new Dictionary<string, int>();
                    foreach (var kv in d)
                    {
                        // Example: {"a":3} gives {"a"→3}; a value of 3.5 arrives as "3.5" and
                        // int.Parse rejects it.
                        tempDict.Add(kv.Key, int.Parse(kv.Value.ToString()));
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_STR_FLOAT:
                {
                    string str = obj.ToString();

                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<string, float> tempDict = new Dictionary<string, float>();
                    foreach (var kv in d)
                    {
                        // Example: {"a":0.5} gives {"a"→0.5f}.
                        tempDict.Add(kv.Key, float.Parse(kv.Value.ToString()));
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_STR_LIST_INT:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<string, List<int>> tempDict = new Dictionary<string, List<int>>();
                    // Text that is not a JSON object, such as "[1,2]", leaves d null through the
                    // as cast.
                    if (d == null)
                    {
                        // Logs the raw cell text, so a malformed cell can be found in its table,
                        // and leaves the field unset as for an empty cell.
                        Debuger.LogError("Cfg表有错误，请从表里搜索obj的内容查看。By：KT  obj --> " + obj);
                        return;
                    }
                    foreach (var kv in d)
                    {
                        List<object> tempObjs = kv.Value as List<object>;
                        List<int> tempList = new List<int>();
                        foreach (var v in tempObjs)
                        {
                            tempList.Add(int.Parse(v.ToString()));
                        }

                        // Example: {"a":[1,2],"b":[3]} gives {"a"→[1, 2], "b"→[3]}.
                        tempDict.Add(kv.Key, tempList);
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_STR_LIST_STR:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<string, List<string>> tempDict = new Dictionary<string, List<string>>();
                    foreach (var kv in d)
                    {
                        List<object> tempObjs = kv.Value as List<object>;
                        List<string> tempList = new List<string>();
                        foreach (var v in tempObjs)
                        {
                            // Array items keep their text, so {"a":["x","y"]} gives {"a"→["x",
                            // "y"]}.
                            tempList.Add(v.ToString());
                        }

                        tempDict.Add(kv.Key, tempList);
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_STR_LIST_FLOAT:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<string, List<float>> tempDict = new Dictionary<string, List<float>>();
                    foreach (var kv in d)
                    {
                        List<object> tempObjs = kv.Value as List<object>;
                        List<float> tempList = new List<float>();
                        foreach (var v in tempObjs)
                        {
                            // Example: {"a":[0.5]} gives {"a"→[0.5f]}.
                            tempList.Add(float.Parse(v.ToString()));
                        }

                        tempDict.Add(kv.Key, tempList);
                    }
                    tempObj = tempDict;
                    break;
                }

            case eConfigDataType.DICT_FLOAT_FLOAT:
                {
                    string[] tempV;
                    string str = obj.ToString();
                    // This group is not JSON: braces are stripped and keys stay unquoted, as in
                    // "{1.5:2,3:4}". A quoted key such as "\"1\"" would fail float.Parse.
                    str = str.Replace("{", string.Empty);
                    str = str.Replace("}", string.Empty);
                    // "{}" and an empty cell both end up empty and return, leaving the field
                    // unchanged.
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    Dictionary<float, float> tempDict = new Dictionary<float, float>();
                    foreach (var s in tempV)
                    {
                        // Reassigning tempV inside the loop does not disturb the iteration,
                        // because foreach evaluated the comma-split array once before the first
                        // pass. Each pass just reuses the variable for the colon split.
                        tempV = s.Split(':');
                        if (tempV.Length == 2)
                        {
                            // Example: "{1.5:2,3:4}" yields {1.5f→2f, 3f→4f}. A piece without
                            // exactly one colon is skipped, and a repeated key makes Add throw
                            // ArgumentException.
                            tempDict.Add(float.Parse(tempV[0].ToString()), float.Parse(tempV[1].ToString()));
                        }

                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_FLOAT_INT:
                {
                    string[] tempV;
                    string str = obj.ToString();
                    str = str.Replace("{", string.Empty);
                    str = str.Replace("}", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    Dictionary<float, int> tempDict = new Dictionary<float, int>();
                    foreach (var s in tempV)
                    {
                        tempV = s.Split(':');
                        if (tempV.Length == 2)
                        {
                            // Float key, int value: "{0.5:3}" gives {0.5f→3}.
                            tempDict.Add(float.Parse(tempV[0].ToString()), int.Parse(tempV[1].ToString()));
                        }

                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_FLOAT_STR:
                {
                    string[] tempV;
                    string str = obj.ToString();
                    str = str.Replace("{", string.Empty);
                    str = str.Replace("}", string.Empty);
                    if (str.Equals(string.Empty))
                        return;
                    tempV = str.Split(',');


                    Dictionary<float, string> tempDict = new Dictionary<float, string>();
                    foreach (var s in tempV)
                    {
                        tempV = s.Split(':');
                        if (tempV.Length == 2)
                        {
                            // The value is the raw text after the colon, kept with any surrounding
                            // spaces.
                            tempDict.Add(float.Parse(tempV[0].ToString()), tempV[1].ToString());
                        }

                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_FLOAT_LIST_INT:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<float, List<int>> tempDict = new Dictionary<float, List<int>>();
                    foreach (var kv in d)
                    {
                        List<object> tempObjs = kv.Value as List<object>;
                        List<int> tempList = new List<int>();
                        foreach (var v in tempObjs)
                        {
                            tempList.Add(int.Parse(v.ToString()));
                        }

                        // JSON keys are parsed as float, so {"0.5":[1,2]} gives {0.5f→[1, 2]}.
                        // Keys "1" and "1.0" parse to the same float and make Add throw
                        // ArgumentException.
                        tempDict.Add(float.Parse(kv.Key), tempList);
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_FLOAT_LIST_STR:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<float, List<string>> tempDict = new Dictionary<float, List<string>>();
                    foreach (var kv in d)
                    {
                        List<object> tempObjs = kv.Value as List<object>;
                        List<string> tempList = new List<string>();
                        foreach (var v in tempObjs)
                        {
                            tempList.Add(v.ToString());
                        }

                        // Example: {"2":["a"]} gives {2f→["a"]}.
                        tempDict.Add(float.Parse(kv.Key), tempList);
                    }
                    tempObj = tempDict;
                    break;
                }
            case eConfigDataType.DICT_FLOAT_LIST_FLOAT:
                {
                    string str = obj.ToString();
                    if (str.Equals(string.Empty))
                        return;
                    var d = Json.Deserialize(str) as Dictionary<string, object>;
                    Dictionary<float, List<float>> tempDict = new Dictionary<float, List<float>>();
                    foreach (var kv in d)
                    {
                        List<object> tempObjs = kv.Value as List<object>;
                        List<float> tempList = new List<float>();
                        foreach (var v in tempObjs)
                        {
                            tempList.Add(float.Parse(v.ToString()));
                        }

                        // Example: {"2":[0.5]} gives {2f→[0.5f]}.
                        tempDict.Add(float.Parse(kv.Key), tempList);
                    }
                    tempObj = tempDict;
                    break;
                }
        }
        // Reached only through a break. Every return above skips it and leaves the field as it
        // was, and any parse exception skips it too.
        Info.SetValue(t, tempObj);
    }
}
