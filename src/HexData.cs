/*
 * Holds a cell's x and y, a list c, and packs small per-index types into l.
 */
using System.Collections.Generic;
public class HexData
{
    public int x;
    public int y;
    public int l;
    public List<int> c;

    public HexData()
    {
        c = new List<int>();
    }

    public void SetLType(int i, int t)
    {
        // Adds rather than sets, so the slot must start at zero: SetLType(1,3) adds 96 and
        // GetLType(1) then reads 3.
        l += (t << (i * 5));
    }

    public int GetLType(int i)
    {
        return l >> (i * 5) & 0xf;
    }

    public void Clear()
    {
        x = y = l = 0;
        c.Clear();
    }
}
