/*
 * Holds no data or behaviour; only an empty public constructor exists.
 */
using UnityEngine;
using Dragon;

public class EquipmentNewDataBase
{
    public EquipmentNewDataBase()
    {
    }
}
