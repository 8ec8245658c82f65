/*
 * Row type for the Buff_config table. Each int list is filled from a single cell, and
 * FieldInfoItem.SetValue does the conversion.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Buff_config:Config
{
    public int id;
    public int BuffType;
    public System.Collections.Generic.List<int> attributeType;
    public System.Collections.Generic.List<int> attObject;
    public System.Collections.Generic.List<int> valueType;
    public System.Collections.Generic.List<int> attValue;
    public int BuffDesc;

    public Buff_config()
    {
        this.tableName = "Buff_config";
    }
}
