using UnityEngine;

/// <summary>
/// This view shows the clock with a hand: the indicator turns to the angle of the hour.
/// </summary>
public class ClockView : BallView
{

    public override void update_view(int current_hour, bool reinforcement_on)
    {
        this.indicator.transform.rotation = Quaternion.Euler(0, 0, hour_positions.hourLocs[current_hour]);

        // At hour 0 the hand stands at the mark: that is the moment to press.
        if (reinforcement_on)
        {
            spriteRendererBall.sprite = initialBall;
            highlight(current_hour == 0 ? 3 : currentSprite);
        }
    }
}
