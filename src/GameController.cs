/*
 * Shows the current level number and scores a level when both players stand on their buttons.
 * check adds 100 points, or 1000 on stage 1 level 1, and records LastScore. When the total beats
 * the level's BestScore, it stores that score, sets stars and unlocks the level, then loads
 * Results.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    public int winner = -1;
    public bool player1OnPosition, player2OnPosition;
    public Text levelText;
    void Awake() {
        // The id is (stage − 1) × 10 + level, so stage 3 level 4 shows Livello 24.
        int levelID = 0;

        if (GameState.pauseGame)
            levelID = (GameState.selectedStage - 1) * 10 + GameState.selectedLevel;
        
        else 
            levelID = (GameState.selectedStage - 1) * 10 + GameState.selectedLevel;

        if(levelText != null){
            levelText.text = "Livello " + levelID;
            levelText.font = GameState.gameState.myFont;
            levelText.fontStyle = FontStyle.Normal;
        }   
    }

	// Use this for initialization
	void Start () {
        player1OnPosition = false;
        player2OnPosition = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void check() {
        if (player1OnPosition && player2OnPosition) {
            if (GameState.selectedStage == 1 && GameState.selectedLevel == 1)
                GameState.points += 900;
            GameState.points += 100;
            // selectedStage and selectedLevel are 1-based, hence the −1 on both indexes.
            GameState.stages[GameState.selectedStage - 1].levels[GameState.selectedLevel - 1].LastScore = GameState.points;
            if (GameState.points > GameState.stages[GameState.selectedStage - 1].levels[GameState.selectedLevel - 1].BestScore) {
                GameState.stages[GameState.selectedStage - 1].levels[GameState.selectedLevel - 1].BestScore = GameState.points;
                // Stars come from exact totals only: 1000 gives 3, 700 gives 2, 400 gives 1. Any
                // other total, such as 100 on a later level started from zero points, gives 0.
                if (GameState.points == 1000)
                    GameState.stages[GameState.selectedStage - 1].levels[GameState.selectedLevel - 1].stars = 3;
                else if (GameState.points == 700)
                    GameState.stages[GameState.selectedStage - 1].levels[GameState.selectedLevel - 1].stars = 2;
                else if (GameState.points == 400)
                    GameState.stages[GameState.selectedStage - 1].levels[GameState.selectedLevel - 1].stars = 1;
                else
                    GameState.stages[GameState.selectedStage - 1].levels[GameState.selectedLevel - 1].stars = 0;
                GameState.stages[GameState.selectedStage - 1].levels[GameState.selectedLevel - 1].locked = false;
            }
            GameState.actualScene = "Results";
            Application.LoadLevel("Results");
        }
    }
}
