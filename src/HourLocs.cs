using UnityEngine;

/// <summary>
/// The angle, in degrees, of each hour on a clock: hour 0 stands at start, and each next hour
/// 360/num_divs degrees further clockwise.
/// </summary>
public class HourLocs
{
    public float[] hourLocs;

    // start is given in radians. For example, 12 divisions from -PI/2 give -90, -120, -150...
    public HourLocs(int num_divs, float start)
    {
        hourLocs = new float[num_divs];
        for (int i = 0; i < num_divs; i++)
            hourLocs[i] = start * 180f / Mathf.PI - i * 360f / num_divs;
    }
}
