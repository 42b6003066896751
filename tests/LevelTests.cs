/*
 * Plays the example's levels through the menus. Each test unlocks what it needs in GameState and
 * walks the menus with Press, then drives player 2 with arrow lines and player 1 with gnomon
 * presses. It checks positions, points, stars, unlocks and the pause menu. At 60° a second an hour
 * of the gnomon lasts 0.5 s and a turn 6 s.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Playing the example's level, finishing it, Results and the pause menu.</summary>
public class LevelTests : GameTest
{
    // Through the menus, at 60° a second, to a level of a stage whose levels up to it are open.
    void ToLevel(int stage, int level)
    {
        // For stage 2, level 3 this opens stages 1 and 2 and levels 1 to 3 of stage 2.
        for (int i = 0; i < stage; i++)
            GameState.stages[i].locked = false;
        for (int i = 0; i < level; i++)
            GameState.stages[stage - 1].levels[i].locked = false;
        // Clock 2 leads from Welcome to the players' settings and from there to Stages. Clock
        // 1+stage then opens a stage, and clock 1+level starts a level.
        Press(2);
        Do("slide 60");
        Press(2);
        Press(1 + stage);
        Press(1 + level);
        // Stage 2, level 3 gives Level13. StartsWith lets "Level1" also match Level10 to Level19.
        Assert.StartsWith("Level" + ((stage - 1) * 10 + level), GameState.actualScene);
    }

    // The README's moves: player 2 over every tile to its button, then player 1 right to its own.
    void Finish()
    {
        Do("right", "wait 1", "down", "wait 2", "right");
        Press(2);
        Do("wait 2");
    }

    static void AssertAt(string name, float x, float y)
    {
        Vector3 at = At(name);
        // Each axis must be less than 4 units off.
        Assert.True(Math.Abs(at.x - x) < 4 && Math.Abs(at.y - y) < 4, name + " is at " + at);
    }

    [Fact]
    public void TheKeyboardPlayerSlidesToAWallAndIgnoresKeysOnTheWay()
    {
        ToLevel(1, 1);
        Do("left", "wait 0.5");
        AssertAt("Player2", -160, 20);
        // Down and up are pressed while the player slides. It stops at -40 and is at rest, so they
        // had no effect.
        Do("right", "wait 0.1", "down", "up", "wait 1");
        AssertAt("Player2", -40, 20);
        Assert.False(Named<PlayerController>("Player2").moving);
    }

    [Fact]
    public void TheGnomonPlayerMovesByItsArrowClocksWhichStayAroundIt()
    {
        ToLevel(1, 1);
        Press(4);
        Do("wait 1");
        AssertAt("Player1", 0, 100);
        // After the move, the arrow clocks sit 28 units to the left of and above player 1.
        Assert.Equal(At("Player1").x - 28, Scenes.controller.instanceLeft.transform.position.x, 3);
        Assert.Equal(At("Player1").y + 28, Scenes.controller.instanceUp.transform.position.y, 3);
        // The same clock again leaves player 1 where it was. Clock 1 then sends it left and clock
        // 3 up.
        Press(4);
        Do("wait 1");
        AssertAt("Player1", 0, 100);
        Press(1);
        Do("wait 1");
        AssertAt("Player1", -160, 100);
        Press(3);
        Do("wait 1");
        AssertAt("Player1", -160, 140);
    }

    [Fact]
    public void TheBananaCountsOnceAndTheRedWallStopsThePlayerAndIsHit()
    {
        ToLevel(1, 2);
        Do("right", "wait 1");
        Assert.Equal(300, GameState.points);
        Assert.True(Named<WallRed>("WallRed").hit);
        AssertAt("Player2", -40, 20);
        Do("left", "wait 1", "right", "wait 1");
        // The second pass right finds the banana already counted, and the red wall still stops the
        // player at -40.
        Assert.Equal(300, GameState.points);
        AssertAt("Player2", -40, 20);
    }

    [Fact]
    public void TheConveyorTurnsThePlayerAndTheSpiralsSendItOnTheSameWay()
    {
        ToLevel(1, 1);
        Do("right", "wait 1", "down", "wait 0.35");
        Assert.Equal(PlayerController.Direction.right, Named<PlayerController>("Player2").dir);
        // Only 0.35 s after down, the conveyor has already turned player 2 to the right.
        Assert.True(At("Player2").x > -40 && At("Player2").y > -64);
        Do("wait 1.65");
        // Out of the other spiral, going right, to the green wall.
        AssertAt("Player2", 0, -140);
    }

    [Fact]
    public void TheGreenWallStopsThePlayerOnceAndIsThenRemoved()
    {
        ToLevel(1, 1);
        Do("right", "wait 1", "down", "wait 2");
        AssertAt("Player2", 0, -140);
        Assert.True(Named<ObstacleRemoval>("WallGreen").hit);
        // Once hit, the green wall has its collider and sprite off, so the next move right goes
        // through to 160.
        Assert.False(Named<BoxCollider2D>("WallGreen").enabled);
        Assert.False(Named<SpriteRenderer>("WallGreen").enabled);
        Do("right", "wait 1");
        AssertAt("Player2", 160, -140);
    }

    [Fact]
    public void FinishingTheFirstLevelScoresShowsResultsAndUnlocksTheNext()
    {
        ToLevel(1, 1);
        Finish();
        Assert.Equal("Results", GameState.actualScene);
        Do("wait 0.1");
        Assert.Equal("COMPLIMENTI\n Livello 1 completato!", Scenes.controller.resultText.text);
        GameState.Level level = GameState.stages[0].levels[0];
        // 300 for the banana, 100 for finishing and 900 more on the first level; stars are given
        // for 1000, 700 or 400 points exactly.
        Assert.Equal((1300, 1300, 0), (GameState.points, level.BestScore, level.stars));
        Assert.True(Scenes.named["Star3"].activeSelf);
        Assert.False(GameState.stages[0].levels[1].locked);
        Assert.Equal(2, GameState.selectedLevel);
    }

    [Fact]
    public void ResultsLeadToTheNextLevelOrBackToLevels()
    {
        ToLevel(1, 2);
        Finish();
        Do("wait 0.1");
        // 400 points is one of the exact marks, so level 2 gets one star and Star1 shows.
        Assert.Equal((1, 400), (GameState.stages[0].levels[1].stars, GameState.stages[0].levels[1].BestScore));
        Assert.Equal((true, false), (Scenes.named["Star1"].activeSelf, Scenes.named["Star2"].activeSelf));
        // On Results, clock 2 starts the next level, and clock 0 goes back to Levels of the same
        // stage.
        Press(2);
        Assert.Equal("Level3", GameState.actualScene);
        Finish();
        Press(0);
        Assert.Equal(("Levels", 1), (GameState.actualScene, GameState.selectedStage));
    }

    [Fact]
    public void RestartAfterATenthLevelPlaysItAgain()
    {
        ToLevel(1, 10);
        Finish();
        Assert.Equal("Results", GameState.actualScene);
        Do("wait 0.1");
        // Finishing level 10 of stage 1 unlocks stage 2. Clock 3 on Results then replays level 10
        // and keeps the selection, and the new run's 400 becomes its LastScore.
        Assert.False(GameState.stages[1].locked);
        Press(3);
        Assert.Equal(("Level10", 1, 10), (GameState.actualScene, GameState.selectedStage, GameState.selectedLevel));
        Finish();
        Assert.Equal("Results", GameState.actualScene);
        Assert.Equal(400, GameState.stages[0].levels[9].LastScore);
    }

    [Fact]
    public void AfterTheLastLevelComesTheEndOfTheGame()
    {
        ToLevel(6, 10);
        Finish();
        Do("wait 0.1");
        // Stage 6, level 10 is Level60. With no level after it the button reads Continua and clock
        // 2 leads to EndGame, whose clock 0 leads to a scene with three views.
        Assert.Equal("Continua", Scenes.controller.nextLevelText.text);
        Press(2);
        Assert.Equal("EndGame", GameState.actualScene);
        Press(0);
        Assert.Equal(3, Views().Length);
    }

    [Fact]
    public void PauseStopsThePlayersAndContinueBringsTheLevelBack()
    {
        ToLevel(1, 1);
        // The scene loaded at time L, and the right key comes at L+5.8 s plus a frame. Press(0)
        // adds a 6 s turn to its negative wait and fires space at L+6.25 s. That is under half a
        // second after the key, so player 2 is still sliding when the pause cuts the move off.
        Do("wait 5.8", "right");
        Press(0);
        Do("wait 0.1");
        Assert.True(GameState.pauseGame);
        Assert.True(Scenes.controller.canvasPause.activeSelf);
        // The pause screen shows four views against the level's five, and down is ignored while
        // paused.
        Assert.Equal(4, Views().Length);
        Do("down", "wait 1");
        AssertAt("Player2", -40, 20);
        Press(2);
        Do("wait 1.5");
        // Continue hides what was taken or hit and replays the move the pause cut off.
        Assert.False(GameState.pauseGame);
        Assert.Equal(5, Views().Length);
        Assert.False(Scenes.named["Banana"].activeSelf);
        Assert.False(Scenes.named["WallRed"].activeSelf);
        AssertAt("Player2", 160, 20);
        Assert.Equal(At("Player1").x + 28, Scenes.controller.instanceRight.transform.position.x, 3);
    }

    [Fact]
    public void ContinueReplaysOnlyAMoveThatItsOwnPauseCutOff()
    {
        ToLevel(1, 1);
        // Here the pause cuts off a down move, which its own continue replays. The later moves end
        // at rest before the second pause.
        Do("wait 5.6", "down");
        Press(0);
        Press(2);
        Do("wait 1", "up", "wait 1", "right", "wait 1");
        AssertAt("Player2", -40, 20);
        // Paused and continued at rest by the red wall, which continue removes: nothing moves.
        Press(0);
        Press(2);
        Do("wait 1.5");
        AssertAt("Player2", -40, 20);
    }

    [Fact]
    public void RestartAndBackWorkFromThePauseMenu()
    {
        ToLevel(1, 1);
        Do("right", "wait 1");
        Press(0);
        Press(3);
        // Clock 3 of the pause menu restarts the level with points at 0 and the banana back. Clock
        // 0 twice pauses the game and then goes back to Levels.
        Assert.Equal(("Level1", 0), (GameState.actualScene, GameState.points));
        Assert.True(Scenes.named["Banana"].activeSelf);
        Press(0);
        Press(0);
        Assert.Equal("Levels", GameState.actualScene);
    }
}
