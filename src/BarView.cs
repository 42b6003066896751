using UnityEngine;

/// <summary>
/// This view shows the clock as a bar: the indicator is stretched along x, full at hour 0 and empty
/// half a turn later, as the ball grows and shrinks.
/// </summary>
public class BarView : BallView
{

    public override void update_view(int current_hour, bool reinforcement_on)
    {
        base.update_view(current_hour, reinforcement_on);
        // Only the length changes; the bar keeps its height.
        this.indicator.transform.localScale = new Vector3(this.indicator.transform.localScale.x, 1, 1);
    }
}
