/*
 * Tags a view class with its layer, exclusive-display flag and command type.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
public class UIAttribute : Attribute
{
    public UIAttribute()
    {
    }

    public UILayer Layer { get; set; }

    public bool IsFull { get; set; }

    public Type CommandType { get; set; }
}
