using System;
using System.Collections.Generic;

/// <summary>
/// Hex grid of the world map: flat-topped cells in columns x (towards +x) and rows y (towards -z,
/// as the map's camera bounds (MapSceneLogic) and the rows GetGridArea loads ahead of the camera
/// have it), odd columns set half a row further down. The offset tables list the cells round a centre as dx,dy pairs, one table
/// for centres in even columns (evenN) and one for odd columns (radixN); N is the radius, the
/// centre included. The Circle tables are the centre and two rings (radius 2).
/// </summary>
public class HexUtils
{
    private static readonly float Sqrt3 = (float)Math.Sqrt(3);

    /// <summary>
    /// Centre-to-corner size of a cell in world units: the world map's (MapSceneLogic and the mini
    /// map set it too), so that marches placed while the city is shown lie where the map draws them.
    /// </summary>
    public static float GridRadius = 0.77f;

    public static readonly int[] even1 = Offsets(0, 1);
    public static readonly int[] radix1 = Offsets(1, 1);
    public static readonly int[] even2 = Offsets(0, 2);
    public static readonly int[] radix2 = Offsets(1, 2);
    public static readonly int[] even3 = Offsets(0, 3);
    public static readonly int[] radix3 = Offsets(1, 3);
    public static readonly int[] even3Circle = Offsets(0, 2);
    public static readonly int[] radix3Circle = Offsets(1, 2);

    // The six neighbours in cube steps (x, z); side k of a cell faces direction k.
    private static readonly int[,] CubeDirections = { { 1, -1 }, { 1, 0 }, { 0, 1 }, { -1, 1 }, { -1, 0 }, { 0, -1 } };

    public static void SetSize(float radius)
    {
        GridRadius = radius;
    }

    public static void GridToWorld(int x, int y, out float worldX, out float worldZ)
    {
        worldX = GridRadius * 1.5f * x;
        worldZ = -GridRadius * Sqrt3 * (y + 0.5f * (x & 1));
    }

    public static void WorldToGrid(float worldX, float worldZ, out int x, out int y)
    {
        float q = worldX / (1.5f * GridRadius);
        float r = -worldZ / (Sqrt3 * GridRadius) - q / 2f;
        int cx, cz;
        CubeRound(q, r, out cx, out cz);
        CubeToOffset(cx, cz, out x, out y);
    }

    /// <summary>
    /// Number of steps between two cells.
    /// </summary>
    public static int Distance(int x1, int y1, int x2, int y2)
    {
        int ax, az, bx, bz;
        OffsetToCube(x1, y1, out ax, out az);
        OffsetToCube(x2, y2, out bx, out bz);
        int dx = ax - bx;
        int dz = az - bz;
        int dy = -dx - dz;
        return Math.Max(Math.Abs(dx), Math.Max(Math.Abs(dy), Math.Abs(dz)));
    }

    /// <summary>
    /// One number for a cell, as kept in the territory lists: x * 10000 + y.
    /// </summary>
    public static int P2V(int x, int y)
    {
        return x * 10000 + y;
    }

    public static void V2P(int v, out int x, out int y)
    {
        x = v / 10000;
        y = v % 10000;
    }

    /// <summary>
    /// The edge cells of a territory. list[0] is the change flag, the rest are P2V cells. Each
    /// returned cell has side type 1 on every side (GetLType(k)) whose neighbour is outside.
    /// </summary>
    public static List<HexData> GetAround(List<int> list)
    {
        List<HexData> result = new List<HexData>();
        HashSet<int> cells = new HashSet<int>();
        for (int i = 1; i < list.Count; i++)
        {
            cells.Add(list[i]);
        }
        foreach (int v in cells)
        {
            int x, y;
            V2P(v, out x, out y);
            HexData data = new HexData();
            data.x = x;
            data.y = y;
            int cx, cz;
            OffsetToCube(x, y, out cx, out cz);
            for (int k = 0; k < 6; k++)
            {
                int nx, ny;
                CubeToOffset(cx + CubeDirections[k, 0], cz + CubeDirections[k, 1], out nx, out ny);
                if (!cells.Contains(P2V(nx, ny)))
                {
                    data.SetLType(k, 1);
                }
            }
            if (data.l > 0)
            {
                result.Add(data);
            }
        }
        return result;
    }

    private static void OffsetToCube(int col, int row, out int x, out int z)
    {
        x = col;
        z = row - (col - (col & 1)) / 2;
    }

    private static void CubeToOffset(int x, int z, out int col, out int row)
    {
        col = x;
        row = z + (x - (x & 1)) / 2;
    }

    private static void CubeRound(float fx, float fz, out int x, out int z)
    {
        float fy = -fx - fz;
        int rx = (int)Math.Round(fx);
        int ry = (int)Math.Round(fy);
        int rz = (int)Math.Round(fz);
        float dx = Math.Abs(rx - fx);
        float dy = Math.Abs(ry - fy);
        float dz = Math.Abs(rz - fz);
        if (dx > dy && dx > dz)
        {
            rx = -ry - rz;
        }
        else if (dy <= dz)
        {
            rz = -rx - ry;
        }
        x = rx;
        z = rz;
    }

    private static int[] Offsets(int centreCol, int radius)
    {
        List<int> offsets = new List<int>();
        int cx, cz;
        OffsetToCube(centreCol, 0, out cx, out cz);
        for (int dx = -radius; dx <= radius; dx++)
        {
            for (int dz = Math.Max(-radius, -dx - radius); dz <= Math.Min(radius, -dx + radius); dz++)
            {
                int col, row;
                CubeToOffset(cx + dx, cz + dz, out col, out row);
                offsets.Add(col - centreCol);
                offsets.Add(row);
            }
        }
        return offsets.ToArray();
    }
}
