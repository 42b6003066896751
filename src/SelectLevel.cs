/*
 * Shows the chosen stage, and when an unlocked level button is clicked records that level, resets
 * points and loads its scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour
{
    public Text stageText;

	// Use this for initialization
	void Start () {
        stageText.text = "STAGE: " + GameState.selectedStage;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void click(int i)
    {
        // Stage and level numbers are 1-based, so both are reduced by one to index the arrays; a
        // locked level ignores the click.
        if (!GameState.stages[GameState.selectedStage - 1].levels[i - 1].locked)
        {
            GameState.points = 0;//Reset punti in live click
            GameState.selectedLevel = i;
            Dbg.Trace(", Level Selected: " + GameState.selectedLevel);
            // Levels run ten per stage: stage 2, level 3 gives k = 13, so Level13 loads, or
            // Level13Single with one player.
            int k = (GameState.selectedStage - 1) * 10 + i;
            if (GameState.numberOfPlayers == 2)
            {
                GameState.actualScene = "Level" + k;
                Application.LoadLevel("Level" + k);
            }
            else
            {
                GameState.actualScene = "Level" + k + "Single";
                Debug.Log("Level" + k + "Single");
                Application.LoadLevel("Level" + k + "Single");
            }

        }
    }

}
