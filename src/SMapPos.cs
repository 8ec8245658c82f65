/// <summary>
/// 地图坐标信息
/// </summary>
public struct SMapPos
{
	/// <summary>
	/// Equality and arithmetic below use only x and y; zoneId is carried along and ignored by both
	/// == and !=.
	/// </summary>
	public int x;
    public int y;
	public int zoneId;

    public SMapPos(int paramX, int paramY, int zoneId = 0) 
    {
        this.x = paramX;
        this.y = paramY;
		this.zoneId = zoneId;
	}

	public static bool operator ==(SMapPos a, SMapPos b)
	{
		if (a.x == b.x && a.y == b.y)
		{
			return true;
		}
		return false;
	}

	public static bool operator != (SMapPos a, SMapPos b)
	{
		if (a.x == b.x && a.y == b.y)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Shifts both axes by the same amount: (5, 7) - 2 gives (3, 5) with zoneId unchanged.
	/// </summary>
	public static SMapPos operator -(SMapPos a, int param)
	{
		SMapPos tem = a;
		tem.x -= param;
		tem.y -= param;
		return tem;
	}

	public static SMapPos operator +(SMapPos a, int param)
	{
		SMapPos tem = a;
		tem.x += param;
		tem.y += param;
		return tem;
	}

    /// <summary>
    /// The result fails both isValid and isValidByChat.
    /// </summary>
    public void Reset()
    {
        x = -1;
        y = -1;
    }

    /// <summary>
    /// Clamps each axis into 0 to MapDatabase.MaxPosX or MaxPosY inclusive, the same range isValid
    /// accepts.
    /// </summary>
    public void Correct()
    {
        if (x < 0 ) x = 0;
        if (x > MapDatabase.MaxPosX) x = MapDatabase.MaxPosX;
        if (y < 0 ) y = 0;
        if (y > MapDatabase.MaxPosY) y = MapDatabase.MaxPosY;
    }

	public bool isValid()
	{
        if (x >= 0 && x <= MapDatabase.MaxPosX &&
            y >= 0 && y <= MapDatabase.MaxPosY)
        {
            return true;
        }

        return false;
	}

	/// <summary>
	/// Checks only that both axes are non-negative, with no upper bound.
	/// </summary>
	public bool isValidByChat()
	{
		if (x >= 0 && y >= 0)
		{
			return true;
		}
		return false;
	}
}
