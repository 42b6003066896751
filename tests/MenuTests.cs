/*
 * Drives the menu scenes from a fresh start with typed lines and Press. It checks the scene
 * reached, GameState, the UI components, the save file and the trace file. Press(n) fires space
 * while clock n stands at its mark, so the same n means another button in another scene. Do
 * returns false once the run has quit, as escape and clock 0 on Welcome make it do.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu scenes, driven as a user does from the README's command.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void TheStartShowsWelcomeAndReadsBackTheSavedProgress()
    {
        Assert.Equal("Welcome", GameState.actualScene);
        Assert.Equal(3, Views().Length);
        Assert.All(Views(), view => Assert.IsType<ClockView>(view));
        GameState.stages[1].locked = false;
        GameState.stages[0].levels[4] = new GameState.Level { id = 5, locked = false, stars = 2, BestScore = 700 };
        Assert.False(Do("escape"));

        // Escape ended the run, and Start reads the saved progress back: stage 2 and level 5 come
        // back as set, while stage 3 and level 6 stay locked.
        Start();
        Assert.False(GameState.stages[1].locked);
        Assert.True(GameState.stages[2].locked);
        GameState.Level level = GameState.stages[0].levels[4];
        Assert.Equal((false, 2, 700), (level.locked, level.stars, level.BestScore));
        Assert.True(GameState.stages[0].levels[5].locked);
    }

    [Fact]
    public void SpaceDoesTheActionOfTheClockAtItsMarkOnly()
    {
        // Welcome's clock 1 turns audio off. Clock 5, beyond Welcome's three clocks, changes
        // nothing and is traced as a click error. Clock 2 leads to TwoPlayers.
        Press(1);
        Assert.False(GameState.audioOn);
        Press(5);
        Assert.False(GameState.audioOn);
        Assert.Equal("Welcome", GameState.actualScene);
        Assert.Contains(", Gnomon click error on scene: Welcome", File.ReadAllText(TraceFile));
        Press(2);
        Assert.Equal("TwoPlayers", GameState.actualScene);
    }

    [Fact]
    public void AudioSwapsTheIconsAndMutesTheMusicFromItsClockOrAClick()
    {
        AudioSource music = GameState.gameState.GetComponent<AudioSource>();
        // The clock mutes the music on the game-state object and swaps AudioOn for AudioOff. The
        // audio line toggles it back, and the mute and its icon hold into the SinglePlayer scene
        // that "one" opens.
        Press(1);
        Do("wait 0.1");
        Assert.True(music.mute);
        Assert.False(Scenes.named["AudioOn"].activeSelf);
        Assert.True(Scenes.named["AudioOff"].activeSelf);
        Do("audio");
        Assert.False(music.mute);
        Assert.True(Scenes.named["AudioOn"].activeSelf);
        Do("audio", "one", "wait 0.1");
        Assert.True(music.mute);
        Assert.True(Scenes.named["AudioOff"].activeSelf);
    }

    [Fact]
    public void TheSettingsKeepNameSpeedAndModeAndOnePlayerPlaysSingleLevels()
    {
        Do("one");
        Assert.Equal("SinglePlayer", GameState.actualScene);
        Do("name1 Ann", "slide 60", "ball");
        Assert.Equal("60", Named<Text>("RotationText1").text);
        // The chosen mode's button turns yellow and the others white. Clock 2 then keeps name,
        // speed 60 and one player, and carries ball views to Stages, where clock 2 twice reaches
        // Level1Single.
        Assert.Equal(Color.yellow, Named<Image>("BallButton").color);
        Assert.Equal(Color.white, Named<Image>("ClockButton").color);
        Press(2);
        Assert.Equal("Stages", GameState.actualScene);
        Assert.Equal(("Ann", 60, 1), (GameState.player1Name, GameState.rotationSpeed, GameState.numberOfPlayers));
        Assert.All(Views(), view => Assert.IsType<BallView>(view));
        Press(2);
        Press(2);
        Assert.Equal("Level1Single", GameState.actualScene);
    }

    [Fact]
    public void EmptyNamesBecomePlayer1AndPlayer2()
    {
        Press(2);
        Do("name1 Ann", "name1", "name2", "bar");
        Press(2);
        // An emptied name falls back to Player1 or Player2. With no slide the speed is 11, not the
        // 25 that GameTest set.
        Assert.Equal(("Player1", "Player2", 11), (GameState.player1Name, GameState.player2Name, GameState.rotationSpeed));
        Assert.All(Views(), view => Assert.IsType<BarView>(view));
    }

    [Fact]
    public void APickedMonsterDressesThePlayerButTheOtherPlayersCannotBePicked()
    {
        Sprite[] characters = GameState.gameState.characters, buttons = GameState.gameState.buttons;
        Press(2);
        // Before list1 the pick changes nothing, and after it pick1 2 also leaves the sprite.
        // Pick1 3 then sets both the character and its button. For player 2, 3 is player 1's and
        // is refused, so 5 is taken.
        Do("pick1 3");
        Assert.Same(characters[0], GameState.player1Sprite);
        Do("list1", "pick1 2");
        Assert.Same(characters[0], GameState.player1Sprite);
        Do("pick1 3");
        Assert.Equal((characters[3], buttons[3]), (GameState.player1Sprite, GameState.button1Sprite));
        Do("list2", "pick2 3", "pick2 5");
        Assert.Equal((characters[5], buttons[5]), (GameState.player2Sprite, GameState.button2Sprite));
    }

    [Fact]
    public void AStageClockOpensItsLevelsAndALockedStageShowsItsLock()
    {
        Do("one", "slide 60");
        Press(2);
        Do("wait 0.1");
        Assert.Equal(3, Views().Length);
        // Stage 2 shows its lock, and its clock 3 leaves the scene on Stages. Clock 0 goes back to
        // SinglePlayer, and clock 2 on Stages opens the levels of stage 1.
        Assert.False(Named<Image>("Stage1Lock").enabled);
        Assert.True(Named<Image>("Stage2Lock").enabled);
        Press(3);
        Assert.Equal("Stages", GameState.actualScene);
        Press(0);
        Assert.Equal("SinglePlayer", GameState.actualScene);
        Press(2);
        Press(2);
        Assert.Equal(("Levels", 1), (GameState.actualScene, GameState.selectedStage));
    }

    [Fact]
    public void LevelsShowTheChosenStageWithLocksAndStars()
    {
        GameState.stages[1].locked = false;
        GameState.stages[1].levels[1].locked = false;
        GameState.stages[1].levels[0].stars = 3;
        Do("escape");
        Start();
        Press(2);
        Do("slide 60");
        Press(2);
        Press(3);
        Do("wait 0.1");
        Assert.Equal("STAGE: 2", Named<Text>("StageText").text);
        // Stage 2 labels its levels Liv. 11 to Liv. 20. Level 1 is open with three stars, level 2
        // is open with a white first star, and level 3 is locked. Clock 3 then starts level 12.
        Assert.Equal(Enumerable.Range(11, 10).Select(k => "Liv. " + k), Enumerable.Range(1, 10).Select(i => Named<Text>("Label" + i).text));
        Assert.Equal(4, Views().Length);
        Assert.False(Scenes.named["Level1Locker"].activeSelf);
        Assert.True(Scenes.named["Level1Star3"].activeSelf);
        Assert.False(Scenes.named["Level2Locker"].activeSelf);
        Assert.Equal((false, true), (Scenes.named["Level2Star1"].activeSelf, Scenes.named["Level2White1"].activeSelf));
        Assert.True(Scenes.named["Level3Locker"].activeSelf);
        Press(0);
        Assert.Equal("Stages", GameState.actualScene);
        Press(3);
        Press(3);
        Assert.Equal("Level12", GameState.actualScene);
    }

    [Fact]
    public void QuitSavesTheProgressAndEndsTheRun()
    {
        Assert.False(Press(0));
        // Clock 0 on Welcome quits and writes the save file. The file's last three lines are an
        // empty entry, Clock and the speed 11.
        string[] lines = File.ReadAllLines(SaveFile);
        Assert.Equal("False", lines[0]);
        Assert.StartsWith("1 False 0 0 2 True 0 0 3 True 0 0 ", lines[1]);
        Assert.Equal("True", lines[2]);
        Assert.Equal(new[] { "", "Clock", "11" }, lines[12..]);
    }

    [Fact]
    public void EscapeSavesInAnySceneAndResetDeletesTheSave()
    {
        Do("one");
        // Escape also ends the run from SinglePlayer, and the reset line deletes the save and
        // locks stage 2 again.
        Assert.False(Do("escape"));
        Assert.True(File.Exists(SaveFile));
        Start();
        GameState.stages[1].locked = false;
        Do("reset");
        Assert.False(File.Exists(SaveFile));
        Assert.True(GameState.stages[1].locked);
    }

    [Fact]
    public void EveryActionIsTracedWithItsDateAndTime()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        // Console output is captured to read the echo of the trace, and finally restores it even
        // if Do throws.
        try { Do("one"); }
        finally { Console.SetOut(console); }
        // Single fails unless the file holds one line, so starting the game writes no record. That
        // record, and the scene name, also reach the console.
        string record = File.ReadAllLines(TraceFile).Single();
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}, Clicked OnePlayer button$", record);
        Assert.Contains(record, output.ToString());
        Assert.Contains("Scene: SinglePlayer", output.ToString());
    }
}
