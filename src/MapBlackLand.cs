/*
 * Estimates march times on a map where a fixed square of tiles slows units down. CrossDistince
 * takes a start tile and a target tile. It finds how much of the straight segment between them
 * lies inside the square, both as a Manhattan length and as a straight length, and how far the
 * start is from where the path enters the square. TotalDuration turns those tile lengths, scaled
 * by block_size, into integer durations, either from a speed or by splitting a known total time.
 * The two GetMarchTime overloads chain these two steps, and the shared Instance covers a 20-tile
 * square whose position depends on the map version.
 */
using System;

public class MapBlackLand
{
    private int len;        //副本边长的tile数
    private float beg_x, beg_y;
    private float end_x, end_y;
    /// <summary>
    /// Center of the square: CrossDistince compares the foot of the perpendicular against it and
    /// mirrors coordinates around it.
    /// </summary>
    private float mid_x, mid_y;
    /// <summary>
    /// Multiplies every tile length in TotalDuration, so speeds and times are in scaled units: with
    /// 10, a 3-tile path counts as 30.
    /// </summary>
    private int block_size;     //按照tile划分，是tile大小的多少倍（先放大了block_size倍之后计算）

    public MapBlackLand(float x0, float y0 ,int side_len, int map_block_size)
    {
        len = side_len;
        beg_x = x0;
        beg_y = y0;
        end_x = x0 + side_len;
        end_y = y0 + side_len;
        mid_x = x0 + side_len * 1.0f * 0.5f; 
        mid_y = y0 + side_len * 1.0f * 0.5f; 
        block_size = map_block_size;
    }

    /// <summary>
    /// MapVersion 2 selects 139.5 and every other value, including 1, selects 289.5 for the
    /// square's x corner.
    /// </summary>
    static private float BX//客户端右下角（负半轴）离原点的tile数（竖的那半条接在副本长度的前面）
    {
        get
        {
            if (DatabaseManager.MapVersion == 1)
            {
                return  289.5f;
            }
            else if (DatabaseManager.MapVersion == 2)
            {
                return  139.5f;
            }
            else
            {
                return 289.5f;
            }
        }
    }

    /// <summary>
    /// Same version choice as BX, for the y corner; with the 20-tile side the center lands at
    /// corner + 10, e.g. 299.5 for 289.5.
    /// </summary>
    static private float BY
    {
        get
        {
            if (DatabaseManager.MapVersion == 1)
            {
                return 289.5f;
            }
            else if (DatabaseManager.MapVersion == 2)
            {
                return 139.5f;
            }
            else
            {
                return 289.5f;
            }
        }
    }

	/// <summary>
	/// The version properties are read once, when this static field is initialized, so a later
	/// change to DatabaseManager.MapVersion does not move Instance's square.
	/// </summary>
	public static MapBlackLand Instance = new MapBlackLand(BX, BY, 20, 10);
	public static float SubSpeed = 0.5f;    //黑土地（没有做副本的地区）行军的减速

	//计算起始点与黑土地地区的一个交点
    private void LeftTopCross(int x1, int y1, int x2, int y2, out float x, out float y)
    {
        // x is where the line through both points meets y = beg_y and y is where it meets x =
        // beg_x, by similar triangles. CrossDistince calls this only after mirroring and swapping,
        // so the segment runs left to right. With beg at (0,0) and points (−2,6),(6,−2): x = 6·8/8
        // − 2 = 4 and y = 6·8/8 − 2 = 4.
        x = (y1 - beg_y) * (x2 - x1) / (y1 - y2) + x1;
        y = (x2 - beg_x) * (y1 - y2) / (x2 - x1) + y2;
    }

    //已知函数直线，求某点横纵坐标的垂足
    private void PointToLinePedal(float x0, float y0, int x1, int y1, int x2, int y2, out float xd, out float yd)
    {
        // k is the projection of the point onto A→B as a fraction of |AB|, so 0 is the start, 1 is
        // the target, and values outside 0..1 land on the extended line. When start equals target,
        // the numerator and denominator are both 0, so k, xd and yd are NaN.
        float k = ((x0 - x1) * (x2 - x1) + (y0 - y1) * (y2 - y1)) * 1.0f / ((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        xd = x1 + k * (x2 - x1);
        yd = y1 + k * (y2 - y1);
    }

	//直角三角形斜边长
    private float RightAngleSideLen(float a, float b)
	{
        return (float)Math.Sqrt(a * a + b * b);
    }
 
    //两点间直线距离（在斜角网格下计算）
    private float TwoPointLineDistince(int x1, int y1, int x2, int y2)
    {
        int v1 = x2 - x1;
        int v2 = y2 - y1;
        return RightAngleSideLen(v1, v2);
    }
    //两点间侧边距离
    private int TwoPointSideDistince(int x1, int y1, int x2, int y2)
    {
        // Manhattan distance in tiles, e.g. (0,0) to (3,−4) gives 7; TotalDuration uses it as the
        // whole path length.
        return (Math.Abs(x2 - x1) + Math.Abs(y2 - y1));
    }

    //散、聚的起始点，求副本（四条边）内、外形成的边长（注：起始点行军到目标点）
    public void CrossDistince(int x1, int y1, int x2, int y2, out float side_distince, out float side_out_beg, out float line_distince)
    {
        //求垂足
        float x0, y0;
        // The foot of the perpendicular from the center onto the path line shows which side of the
        // center the line passes. That gives quadrant types 1 to 4, or an axis-parallel line when
        // the foot shares the center's x or y.
        PointToLinePedal(mid_x, mid_y, x1, y1, x2, y2, out x0,out y0);

        int type = 0;
        bool HorizonLine = false;
        bool verticalLine = false;
        if (x0 > mid_x)
        {
            if (y0 < mid_y)
                type = 1;
            else if (y0 > mid_y)
                type = 4;
            else
                verticalLine = true;
        }
        else if (x0 < mid_x)
        {
            if (y0 < mid_y)
                type = 2;
            else if (y0 > mid_y)
                type = 3;
            else
                verticalLine = true;
        }
        else
        {
            // A foot directly above or below the center means a horizontal line. A NaN foot from a
            // zero-length path also reaches this branch, because only != is true for NaN.
            if (y0 != mid_y)
                HorizonLine = true;
            else
            {
                // The line runs through the center, so the sign of dx·dy picks the quadrant: same
                // signs (e.g. +3,+2) give type 1, opposite signs give type 2, and a zero delta
                // makes the line axis-parallel.
                int v = (x2 - x1) * (y2 - y1);
                if (v > 0)//第一象限、第三象限
                    type = 1;
                else if (v < 0)
                    type = 2;
                else
                {
                    if(x2 == x1)
                        verticalLine = true;
                    else
                        HorizonLine = true;
                }
            }
        }

        // Both lengths are the overlap of [x1,x2] with the square's x span, and side_out_beg is
        // the gap from the start to the first edge it reaches. With the square at 0..20, the path
        // (−5,5)→(30,5) gives 20, 20 and 5.
        if(HorizonLine)
        {
            //判断范围内
            if (y1 >= beg_y && y1 <= end_y)
            {
                //外部走直线
                float xbeg = Math.Max(Math.Min(x1, x2), beg_x);//左侧点
                float xend = Math.Min(Math.Max(x1, x2), end_x);//右侧点
                line_distince = xend - xbeg;
                side_distince = line_distince;      //中间的直线折叠后，就是背向的那条边
                //求斜边和侧边分布情况
                if (x2 > x1)//走右侧
                {
                    if (x1 == xbeg)//起始点在内侧边上
                        side_out_beg = 0;
                    else
                        side_out_beg = xbeg - x1;           
                }
                else//走左侧
                {
                    if (x1 == xend)//起始点在内侧边上
                        side_out_beg = 0;
                    else
                        side_out_beg = x1 - xend;
                }
            }
            else
            {
                // The path's row lies outside the square, so no part of it is slowed.
                line_distince = 0;
                side_distince = 0;
                side_out_beg = 0;
            }
        }
        else if(verticalLine)
        {
            //判断范围内
            if (x1 >= beg_x && x1 <= end_x)
            {
                //外部走直线
                float yend = Math.Min(Math.Max(y1, y2), end_y);//上半
                float ybeg = Math.Max(Math.Min(y1, y2), beg_y);//下半
                // Vertical counterpart: the overlap of [y1,y2] with beg_y..end_y. Going down, the
                // gap is measured from the start to end_y; going up, it is measured to beg_y.
                line_distince = yend - ybeg;
                side_distince = line_distince;      //中间的直线折叠后，就是背向的那条边
                //求斜边和侧边分布情况
                if (y2 < y1)//走下面
                {
                    if (y1 == yend)//起始点在内侧边上
                        side_out_beg = 0;
                    else
                        side_out_beg = y1 - yend;
                }
                else//走上面
                {
                    if (y1 == ybeg)//起始点在内侧边上
                        side_out_beg = 0;
                    else
                        side_out_beg = ybeg - y1;
                }
            }
            else
            {
                line_distince = 0;
                side_distince = 0;
                side_out_beg = 0;
            }
        }
        else
        {
            //以主城为中心做对称
            if (type == 1)
            {
                // Mirroring around the center brings every diagonal case to type 2, where the foot
                // has smaller x and y than the center, so one set of edge formulas serves all four
                // types. The reflection uses the integer 2·mid: for mid_x = 10.5 that is 21, which
                // maps x = 13 to 8.
                x1 = (int)(mid_x * 2) - x1;
                x2 = (int)(mid_x * 2) - x2;
            }
            else if (type == 3)
            {
                y1 = (int)(mid_y * 2) - y1;
                y2 = (int)(mid_y * 2) - y2;
            }
            else if (type == 4)
            {
                x1 = (int)(mid_x * 2) - x1;
                x2 = (int)(mid_x * 2) - x2;
                y1 = (int)(mid_y * 2) - y1;
                y2 = (int)(mid_y * 2) - y2;
            }

            // The swap puts the smaller x first, so LeftTopCross and the clamps below can assume a
            // left-to-right segment. flag records that the real start is now (x2,y2), which
            // side_out_beg needs.
            bool flag = false;
            //起始点在后面（为了保证目标点在内半部分的属性判断）
            if (x2 < x1)
            {
                int tmp1 = x1;
                int tmp2 = y1;
                x1 = x2;
                y1 = y2;
                x2 = tmp1;
                y2 = tmp2;
                flag = true;
            }

            //面前的点
            float x, y;
            LeftTopCross(x1, y1, x2, y2, out x, out y);

            //直线走过了
            if (x < beg_x || y < beg_y)
            {
                // A type-2 line slopes downward, so a crossing left of beg_x or below beg_y means
                // the whole line passes outside the square's beg corner.
                line_distince = 0;
                side_distince = 0;
                side_out_beg = 0;
            }
            else
            {
                //内部的终点
                float xin, yin, xout, yout;

                //原值一个点在内、一个点在外
                if (x > end_x && y <= end_y)//上进下出                     
                {
                    // The line reaches x = end_x before y = beg_y, so it leaves through the end_x
                    // edge; yout_tmp is that crossing's y by similar triangles. Each crossing is
                    // then clamped to the segment's own endpoints, so a path that starts or ends
                    // inside is cut short.
                    float yout_tmp = (x - end_x) * (y - beg_y) / (x - beg_x) + beg_y;

                    xin = Math.Max(beg_x, x1);
                    yin = Math.Min(y, y1);
                    xout = Math.Min(end_x, x2);
                    yout = Math.Max(yout_tmp, y2);
                }
                else if (x <= end_x && y > end_y)//左进右出
                {
                    // The line reaches y = end_y before x = beg_x, so it enters through the end_y
                    // edge at xout_tmp and leaves through the beg_y edge at x.
                    float xout_tmp = (x - beg_x) * (y - end_y) / (y - beg_y) + beg_x;

                    xin = Math.Max(xout_tmp, x1);
                    yin = Math.Min(end_y, y1);
                    xout = Math.Min(x, x2);
                    yout = Math.Max(beg_y, y2);
                }
                else//上进左出（两点都在内）
                {
                    // Both crossings lie on the near edges: the path goes in at (beg_x, y) and out
                    // at (x, beg_y), and each point is clamped to the segment.
                    xin = Math.Max(beg_x, x1);
                    yin = Math.Min(y, y1);
                    xout = Math.Min(x, x2);
                    yout = Math.Max(beg_y, y2);
                }

                // side_x and side_y are the legs of the inside segment: their sum is the Manhattan
                // length, and RightAngleSideLen gives the straight length. Example with the square
                // from (0,0) to (20,20) and the path (−2,6)→(6,−2): the path goes in at (0,4) and
                // out at (4,0). The legs are 4 and 4, so side is 8 and line is about 5.66, and
                // side_out_beg is 2 + 2 = 4.
                float side_x = xout - xin;
                float side_y = yin - yout;
                side_distince = side_x + side_y;

                //求斜边和侧边分布情况
                if (!flag)//走上边、左边
                {
                    // Unswapped, the start (x1,y1) is on the entry side. If the entry x equals x1
                    // the start is already inside; otherwise the Manhattan gap to the entry point
                    // is walked outside first.
                    if (xin == x1)//起始点在内侧边上（看终点在哪一边）
                        side_out_beg = 0;
                    else//计算在外侧的边长
                        side_out_beg = xin - x1 + (y1 - yin);
                }
                else//走下边、右边
                {
                    // Swapped, the real start (x2,y2) is on the exit side, so the gap is measured
                    // to (xout, yout) instead.
                    if (xout == x2)//起始点在内侧边上（看终点在哪一边）
                        side_out_beg = 0;
                    else
                        side_out_beg = x2 - xout + (yout - y2);
                }

                line_distince = RightAngleSideLen(side_x, side_y);
            }
        }  
    }

    //总用时：主城内外用时（先取整，先大后小）
    public int TotalDuration(int x1, int y1, int x2, int y2, float in_side_distince, float out_side_beg, float speed_out, float speed_slow_rate, out int blackland_dur, out int out_beg_dur)
    {
        // All three lengths are scaled by block_size. Speed inside the square is speed_out ×
        // speed_slow_rate and outside it is speed_out, and each part is truncated to an int before
        // they are added. Example with block_size 10: a 30-tile path with 20 tiles inside, speed
        // 10 and rate 0.5 gives 200/5 = 40 plus 100/10 = 10, a total of 50; a 5-tile lead-in gives
        // out_beg_dur 5.
        int side = TwoPointSideDistince(x1, y1, x2, y2);
        side *= block_size;
        in_side_distince *= block_size;
        out_side_beg *= block_size;

        if (in_side_distince > 0)
        {
            float speed_in = speed_out * speed_slow_rate;
            int dura_black_in = (int)(in_side_distince / speed_in);
            int dura_all_out = (int)((side - in_side_distince) / (speed_out));
            blackland_dur = dura_black_in;
            out_beg_dur = (int)(out_side_beg / (speed_out));    //先算一部分（要用的时候从整体减去）
            return dura_black_in + dura_all_out;
        }
        else
        {
            // With nothing inside the square, the whole path is outside and out_beg_dur carries
            // the full duration.
            blackland_dur = 0;
            out_beg_dur = (int)(side / (speed_out));
            return out_beg_dur;
        }
    }

    /// <summary>
    /// Chains CrossDistince into the speed-based TotalDuration; the Manhattan inside length and the
    /// outside start distance drive the timing.
    /// </summary>
    public int GetMarchTime(int x1, int y1, int x2, int y2, float speed, float speed_slow_rate, out int blackland_dur, out int out_beg_dur)
    {
        //距离算好，外部离起始点的距离，用外部行军速度
        float in_side, out_side_beg, line;
        CrossDistince(x1, y1, x2, y2, out in_side, out out_side_beg, out line);

        //总用时从起始点算，大于减速用时段的就是减速用时段
        return TotalDuration(x1, y1, x2, y2, in_side, out_side_beg, speed, speed_slow_rate, out blackland_dur, out out_beg_dur);
    }

    //总用时：主城内外用时（先取整，先大后小）
    public void TotalDuration(int x1, int y1, int x2, int y2, float in_side_distince, float out_side_beg, int time, float speed_slow_rate, out int blackland_dur, out int out_beg_dur)
    {
        // Splits a known total time instead of computing one. Each part's share is its length over
        // a weighted path length, in which inside tiles count 1/speed_slow_rate times; that
        // weighted length is truncated to an int first. With block_size 10: side 300, inside 200,
        // lead-in 50 and rate 0.5 give 50 + 400 + 50 = 500, so time 100 yields blackland_dur 80
        // and out_beg_dur 10.
        int side = TwoPointSideDistince(x1, y1, x2, y2);
        side *= block_size;
        in_side_distince *= block_size;
        out_side_beg *= block_size;

        if (in_side_distince > 0)
        {
            //总长用外部速度走
            int dura_all_out_side = (int)(out_side_beg + in_side_distince / speed_slow_rate + (side - in_side_distince - out_side_beg));
            //非边界内时间
            blackland_dur = (int)(in_side_distince / speed_slow_rate / dura_all_out_side * time);
            out_beg_dur = (int)(out_side_beg / dura_all_out_side * time);
        }
        else
        {
            blackland_dur = 0;
            // Nothing is inside, so the whole given time counts as the outside lead-in.
            out_beg_dur = time;
        }
    }

    /// <summary>
    /// Same chain as the speed overload, but it shares out a given time through the time-based
    /// TotalDuration.
    /// </summary>
    public void GetMarchTime(int x1, int y1, int x2, int y2, int time, float speed_slow_rate, out int blackland_dur, out int out_beg_dur)
    {
        //距离算好，外部离起始点的距离，用外部行军速度
        float in_side, out_side_beg, line;
        CrossDistince(x1, y1, x2, y2, out in_side, out out_side_beg, out line);

        //总用时从起始点算，大于减速用时段的就是减速用时段
        TotalDuration(x1, y1, x2, y2, in_side, out_side_beg, time, speed_slow_rate, out blackland_dur, out out_beg_dur);
    }
}
