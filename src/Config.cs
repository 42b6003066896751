/// <summary>
/// Settings shared by the clocks and their views.
/// </summary>
public static class Config
{
    // Hours on a clock: the Levels scene shows up to 12 clocks, which must all stand at different
    // hours.
    public static int num_divs_time = 12;

    // The views flash at the moment to press.
    public static bool reinforcement_active = true;
}
