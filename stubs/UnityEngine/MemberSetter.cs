// Part of the stand-in for the Unity engine (not in the repository): sets a property or field by name from a
// string (prefab settings, asset files). Conversions: string, int/long/short/byte, float/double, bool,
// enums (by name or number), Vector2/3/4 and Rect ("1,2,3"), Quaternion (Euler "x,y,z"), Color
// ("r,g,b[,a]" in 0..1 or "#RRGGBB[AA]"), Material (a new one of the named shader).
using System;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Set searches the target's own type first and then each base type below object. At each level
    /// it tries a writable, non-indexed property before a non-constant field, so a derived member
    /// hides a base member of the same name. A failed conversion ends the search with a warning and
    /// false, but an exception from a property setter is only logged and Set still returns true.
    /// TryConvert catches parse errors, logs them and returns false. Integers pass through long, so
    /// a value out of the target's range overflows and fails. Missing vector or colour parts become
    /// 0 and a missing alpha becomes 1, so "#FF8000" gives (1, 128/255, 0, 1).
    /// </summary>
    internal static class MemberSetter
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static bool Set(object target, string member, string value)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(member, Flags | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    object v;
                    if (!TryConvert(value, p.PropertyType, out v))
                    {
                        break;
                    }
                    try
                    {
                        p.SetValue(target, v);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException ?? e);
                    }
                    return true;
                }
                FieldInfo f = t.GetField(member, Flags | BindingFlags.DeclaredOnly);
                if (f != null && !f.IsLiteral)
                {
                    object v;
                    if (!TryConvert(value, f.FieldType, out v))
                    {
                        break;
                    }
                    f.SetValue(target, v);
                    return true;
                }
            }
            Debug.LogWarning("Cannot set " + target.GetType().Name + "." + member + " = " + value);
            return false;
        }

        static float[] Floats(string s)
        {
            string[] parts = s.Trim('(', ')', ' ').Split(',');
            float[] r = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                r[i] = float.Parse(parts[i].Trim().TrimEnd('f', 'F'), NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            return r;
        }

        static float At(float[] a, int i, float fallback)
        {
            return i < a.Length ? a[i] : fallback;
        }

        public static bool TryConvert(string s, Type type, out object value)
        {
            value = null;
            try
            {
                Type under = Nullable.GetUnderlyingType(type);
                if (under != null)
                {
                    type = under;
                }
                if (type == typeof(string) || type == typeof(object))
                {
                    value = s;
                }
                else if (type.IsEnum)
                {
                    value = Enum.Parse(type, s.Trim(), true);
                }
                else if (type == typeof(bool))
                {
                    string b = s.Trim();
                    value = b == "1" || b.Equals("true", StringComparison.OrdinalIgnoreCase) || b.Equals("yes", StringComparison.OrdinalIgnoreCase);
                }
                else if (type == typeof(float))
                {
                    value = float.Parse(s.Trim().TrimEnd('f', 'F'), NumberStyles.Float, CultureInfo.InvariantCulture);
                }
                else if (type == typeof(double))
                {
                    value = double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                }
                else if (type.IsPrimitive)
                {
                    value = Convert.ChangeType(long.Parse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
                }
                else if (type == typeof(Vector2))
                {
                    float[] a = Floats(s);
                    value = new Vector2(At(a, 0, 0f), At(a, 1, 0f));
                }
                else if (type == typeof(Vector3))
                {
                    float[] a = Floats(s);
                    value = new Vector3(At(a, 0, 0f), At(a, 1, 0f), At(a, 2, 0f));
                }
                else if (type == typeof(Vector4))
                {
                    float[] a = Floats(s);
                    value = new Vector4(At(a, 0, 0f), At(a, 1, 0f), At(a, 2, 0f), At(a, 3, 0f));
                }
                else if (type == typeof(Rect))
                {
                    float[] a = Floats(s);
                    value = new Rect(At(a, 0, 0f), At(a, 1, 0f), At(a, 2, 0f), At(a, 3, 0f));
                }
                else if (type == typeof(Quaternion))
                {
                    float[] a = Floats(s);
                    value = Quaternion.Euler(At(a, 0, 0f), At(a, 1, 0f), At(a, 2, 0f));
                }
                else if (type == typeof(Material))
                {
                    value = new Material(Shader.Find(s.Trim()));
                }
                else if (type == typeof(Color) || type == typeof(Color32))
                {
                    Color c = ParseColor(s.Trim());
                    value = type == typeof(Color) ? (object)c : (object)(Color32)c;
                }
                else
                {
                    Debug.LogWarning("No conversion from text to " + type.Name);
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Debug.LogWarning("Cannot read '" + s + "' as " + type.Name + ": " + e.Message);
                return false;
            }
        }

        static Color ParseColor(string s)
        {
            if (s.StartsWith("#", StringComparison.Ordinal))
            {
                string h = s.Substring(1);
                float r = int.Parse(h.Substring(0, 2), NumberStyles.HexNumber) / 255f;
                float g = int.Parse(h.Substring(2, 2), NumberStyles.HexNumber) / 255f;
                float b = int.Parse(h.Substring(4, 2), NumberStyles.HexNumber) / 255f;
                float a = h.Length >= 8 ? int.Parse(h.Substring(6, 2), NumberStyles.HexNumber) / 255f : 1f;
                return new Color(r, g, b, a);
            }
            float[] v = Floats(s);
            return new Color(At(v, 0, 0f), At(v, 1, 0f), At(v, 2, 0f), At(v, 3, 1f));
        }
    }
}
