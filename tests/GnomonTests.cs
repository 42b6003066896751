/*
 * Builds gnomons with clocks on the example's widget prefabs, then checks which clock select picks
 * at a given time, how the hours move with the frames, what removing a clock does and what each
 * view draws. The times rest on GameTest's default speed of 25. At that speed the numbers here
 * make an hour 1.2 s and a turn twelve hours, or 14.4 s. The clock that stands at hour 0 is the
 * one selected.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The one-switch selection: the gnomon, its clocks and their views.</summary>
public class GnomonTests : GameTest
{
    // A gnomon with clocks on widgets made from the example's prefabs, as MyGnomonController does.
    static Gnomon GnomonWith(int clocks, GameState.GameControl mode)
    {
        var gnomon = (Gnomon)Object.Instantiate(Scenes.gnomonPrefab, Vector3.zero, Quaternion.identity);
        // The tests below take the clocks' ids as 0, 1, 2 and so on, in the order the clocks are
        // added.
        for (int i = 0; i < clocks; i++)
            gnomon.add_bclock((GameObject)Object.Instantiate(Scenes.widgets[(int)mode], Vector3.zero, Quaternion.identity));
        return gnomon;
    }

    [Fact]
    public void APressDuringHourISelectsClockI()
    {
        Gnomon gnomon = GnomonWith(5, GameState.GameControl.Clock);
        float start = Time.time;
        for (int i = 0; i < 5; i++)
            Assert.Equal(i, gnomon.select(start + 1.2f * i + 0.6f));
        // In hour 7 none of the five clocks stands at hour 0, so select gives -1.
        Assert.Equal(-1, gnomon.select(start + 1.2f * 7 + 0.6f));
        // A full turn later the first clocks come round again.
        Assert.Equal(1, gnomon.select(start + 14.4f + 1.2f * 1 + 0.6f));
    }

    [Fact]
    public void TheClocksTurnWithTheFramesAtTheRotationSpeed()
    {
        Gnomon gnomon = GnomonWith(3, GameState.GameControl.Clock);
        GameState.rotationSpeed = 60;
        // At speed 60 an hour lasts 0.5 s. So 1.25 s (75 frames) puts the first clock at hour 2
        // and each later clock one hour behind it. The third clock, at hour 0, is the one
        // selected.
        Do("wait 1.25");
        Assert.Equal(new[] { 2, 1, 0 }, gnomon.BClocks.Values.Select(c => c.current_hour));
        Assert.Equal(2, gnomon.select(Time.time));
    }

    [Fact]
    public void ARemovedClockIsNoLongerSelected()
    {
        Gnomon gnomon = GnomonWith(3, GameState.GameControl.Clock);
        gnomon.remove_clock(1);
        Assert.Equal(2, gnomon.current_number_clocks);
        // 1.8 s is the middle of hour 1, whose clock is gone. 3 s is the middle of hour 2, and the
        // last clock keeps its id 2.
        Assert.Equal(-1, gnomon.select(Time.time + 1.8f));
        Assert.Equal(2, gnomon.select(Time.time + 3f));
    }

    [Fact]
    public void OnlyTheClockAtHourZeroShowsTheReinforcedSprite()
    {
        foreach (GameState.GameControl mode in new[] { GameState.GameControl.Clock, GameState.GameControl.Ball, GameState.GameControl.Bar })
        {
            Gnomon gnomon = GnomonWith(4, mode);
            Assert.Equal(2, gnomon.select(Time.time + 3f));
            foreach (BClock clock in gnomon.BClocks.Values)
            {
                // The cast must hold in every mode, so each widget's view is a BallView.
                var view = (BallView)clock.view;
                Sprite shown = view.transform.Find("Indicator").GetComponent<SpriteRenderer>().sprite;
                Assert.Equal(clock.id == 2 ? view.reinforcedBall : view.initialBall, shown);
            }
        }
    }

    [Fact]
    public void TheViewsDrawTheHour()
    {
        Transform Indicator(Gnomon gnomon, int id) => ((BallView)gnomon.BClocks[id].view).transform.Find("Indicator");
        Gnomon clocks = GnomonWith(7, GameState.GameControl.Clock), balls = GnomonWith(7, GameState.GameControl.Ball), bars = GnomonWith(7, GameState.GameControl.Bar);
        // Clock id 0 stands at hour 0, clock 6 half a turn away.
        Assert.Equal(270, Indicator(clocks, 0).rotation.eulerAngles.z, 3);
        // eulerAngles wraps into 0 to 360, and half a turn moves the hand 180°, from 270 to 90.
        // The last argument asks for three decimal places.
        Assert.Equal(90, Indicator(clocks, 6).rotation.eulerAngles.z, 3);
        // A ball's indicator scales along y, from 1 at hour 0 to 0 half a turn away. A bar's
        // indicator scales along x instead.
        Assert.Equal(1, Indicator(balls, 0).localScale.y, 3);
        Assert.Equal(0, Indicator(balls, 6).localScale.y, 3);
        Assert.Equal(new Vector3(0, 1, 1), Indicator(bars, 6).localScale);
    }
}
