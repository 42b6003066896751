/*
 * Handles menu clicks by writing the chosen mode, stage and level into static GameState fields,
 * then loading the matching scene by name. Level scenes are named Level plus (stage − 1) × 10 +
 * level, with a Single suffix in one-player mode. Quit writes the progress of six stages to
 * myGameData.txt before exiting, and resetGame deletes that file and resets the stages.
 */
using System;
using System.IO;
using UnityEngine;

public class ButtonManager : MonoBehaviour {

    string path;
    string dataToSave;

    // Use this for initialization
    void Start() {
        // GameState reads this same file when it first wakes, so the format built in Quit has to
        // match its parser.
        path = Application.dataPath + "\\myGameData.txt";
        dataToSave = string.Empty;
    }

    // Update is called once per frame
    void Update() {

    }

    //Load Single Player Menu
    public void OnePlayer() {
        Dbg.Trace(", Clicked OnePlayer button");
        GameState.numberOfPlayers = 1;
        GameState.actualScene = "SinglePlayer";
        Application.LoadLevel("SinglePlayer");
    }

    //Load TwoPlayers Menu
    public void TwoPlayers() {
        Dbg.Trace(", Clicked TwoPlayer button");
        GameState.numberOfPlayers = 2;
        GameState.actualScene = "TwoPlayers";
        Application.LoadLevel("TwoPlayers");
    }

    public void Back(string str) {

        Dbg.Trace(", Clicked back button");
        GameState.pauseGame = false;
        if (str.CompareTo("Back") == 0) {
            if (GameState.numberOfPlayers == 1) {
                GameState.actualScene = "SinglePlayer";
                Application.LoadLevel("SinglePlayer");
            }
            else if (GameState.numberOfPlayers == 2) {
                GameState.actualScene = "TwoPlayers";
                Application.LoadLevel("TwoPlayers");
            }

        }
        else {
            // Stage 7 lies past the saved stages; it is moved back to stage 6 level 10 before
            // leaving.
            if (GameState.selectedStage == 7) {
                GameState.selectedStage = 6;
                GameState.selectedLevel = 10;
            }
            GameState.actualScene = str;
            Application.LoadLevel(str);
        }
        GameState.restart = false;
    }


    public void Quit() {
        Dbg.Trace(", Quit button pressed - Saving Data");

        // Each stage gives a line with its locked flag, then a line of ten space-separated groups
        // of id, locked, stars and BestScore; a fresh first level is written as 1 False 0 0. The
        // game mode and slider text follow at the end.
        for (int i = 0; i < 6; i++) {
            dataToSave += GameState.stages[i].locked.ToString() + "\n";
            for (int j = 0; j < 10; j++) {
                dataToSave += GameState.stages[i].levels[j].id.ToString() + " "
                + GameState.stages[i].levels[j].locked.ToString() + " " +
                GameState.stages[i].levels[j].stars.ToString() + " " +
                GameState.stages[i].levels[j].BestScore + " ";
            }
            dataToSave += "\n";
        }
        dataToSave += "\n" + GameState.gameMode1.ToString() + "\n" + GameState.sliderValue;

        File.WriteAllText(path, dataToSave);
        Dbg.Trace(", END GAME \n\n\n\n\n");
        Application.Quit();
    }

    public void restartLevel() {
        Dbg.Trace(", Clicked restartLevel");
        GameState.points = 0;
        int levelID = 0;

        // While paused, the stage and level being played are still selected, so the id is taken
        // directly.
        if (GameState.pauseGame)
            levelID = (GameState.selectedStage - 1) * 10 + GameState.selectedLevel;
        else {
            // When the game is not paused, selectedLevel already points one past the level just
            // played, so it is stepped back. After a 10th level that is level 0 of the next
            // stage, which steps back to level 10 of the stage before (stage 7 gives 6/10).
            GameState.selectedLevel--;
            if (GameState.selectedLevel == 0) {
                GameState.selectedStage--;
                GameState.selectedLevel = 10;
            }
            if (GameState.actualScene.CompareTo("Results") == 0)
                levelID = (GameState.selectedStage - 1) * 10 + GameState.selectedLevel;
        }
        if (GameState.numberOfPlayers == 2) {
            GameState.actualScene = "Level" + levelID;
            Application.LoadLevel("Level" + levelID);
        }
        else {
            GameState.actualScene = "Level" + levelID + "Single";
            Application.LoadLevel("Level" + levelID + "Single");
        }
        GameState.pauseGame = false;
        // restart true marks the load as a replay; Back and GoToNextLevel set it false.
        GameState.restart = true;
    }

    public void GoToNextLevel() {
        GameState.points = 0;
        GameState.pauseGame = false;
        GameState.restart = false;
        // Stage 7 level 1 is past the last level, so it ends the game: the selection goes back to
        // stage 6 level 10 and EndGame loads.
        if (GameState.selectedStage == 7 && GameState.selectedLevel == 1) {

            GameState.selectedStage = 6;
            GameState.selectedLevel = 10;

            Dbg.Trace(", Game completed!");
            GameState.actualScene = "EndGame";
            Application.LoadLevel("EndGame");
            return;
        }

        // Example: stage 2 level 3 gives id 13, loading Level13 or Level13Single.
        int levelID = (GameState.selectedStage - 1) * 10 + GameState.selectedLevel;
        Dbg.Trace(", Clicked goToNextLevel" + " --> Stage: " + GameState.selectedStage + " Level " + levelID);
        if (GameState.numberOfPlayers == 2) {
            GameState.actualScene = "Level" + levelID;
            Application.LoadLevel("Level" + levelID);
        }
        else {
            GameState.actualScene = "Level" + levelID + "Single";
            Application.LoadLevel("Level" + levelID + "Single");
        }
    }



    public void resetGame() {
        Dbg.Trace(", clicked on delete saved data");
        File.Delete(path);
        // initStages refills the existing in-memory stages array, so progress is reset in memory
        // as well as on disk.
        GameState.gameState.initStages();
    }
}
