/*
 * Runs a clock-selection interface for every menu scene and for gameplay levels: pressing space
 * asks the current Gnomon which clock is chosen and triggers the matching button or player move.
 * Awake creates a Gnomon, and setClocksPosition registers one clock widget for each control in
 * GameState.actualScene, storing the ids that must be recognised later. Update maps the chosen id
 * to an action for each scene. In level scenes, four arrow clocks follow the player, and the *Coll
 * flags decide which directions can be taken. Pause swaps the gnomon for a separate gnomonPause
 * with its own four clocks; endPause reverses that, replays an interrupted move and rebuilds the
 * gameplay clocks. ESC writes progress from GameState to a text file and quits.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

/// <summary>
/// Its state is split between two Gnomon instances: one exists while the game runs, the other only
/// while paused, and never both after Pause or endPause completes.
/// </summary>
public class MyGnomonController : MonoBehaviour {
	
	/// <summary>
	/// Prefab instantiated for both gnomon and gnomonPause; every pause and every resume creates a
	/// fresh instance from it, so clocks registered on one never carry over to the other.
	/// </summary>
	public Gnomon gnomonObj;

	/// <summary>
	/// Player moved by the arrow clocks; its position anchors the arrow widgets, and its moving and
	/// notChange flags gate arrow selection and repositioning.
	/// </summary>
	public PlayerController PlayerGnomon; 
	/// <summary>
	/// Second player; here it is consulted only by Pause and endPause, to replay its lastMove if it
	/// was mid-move when the game paused.
	/// </summary>
	public PlayerController PlayerKeyboard;

	/// <summary>
	/// Exists only between Pause and endPause; while it has clocks, Update routes space presses to
	/// the pause-menu handling.
	/// </summary>
	private Gnomon gnomonPause;
	/// <summary>
	/// Gnomon for the running scene; Pause destroys it and sets it to null, which makes Update skip
	/// the scene handling while paused.
	/// </summary>
	private Gnomon gnomon;

	/// <summary>
	/// Built only when ESC is pressed.
	/// </summary>
	private string path;

	/// <summary>
	/// Clock id returned by gnomon.select on the latest space press, or -1; reset to -1 at the end
	/// of each press.
	/// </summary>
	int winner = -1;

	// The button manager from which it is loaded
	public ButtonManager buttonManager;

	// AudioOnOff script from which is check if the audio is disabled or not
	public AudioOnOff audioOnOff;

	// The game parameters in two players scene
	public GameParams gameParams;

	// The select stage script
	public SelectStage selectStage;

	// The select level script
	public SelectLevel selectLevel;

	// The list containing all widgets
	public List<GameObject> widgets;

	// Text containing victory message
	public Text resultText;

	// Stars in result that must be passed
	public GameObject star1, star2, star3, whiteStar1, whiteStar2, whiteStar3;

	// Pause clock
	private int pauseClock;
	// Audio clock
	private int audioClock;
	// Back clock
	private int backClock;
	// Continue clock
	private int continueClock;
	// Restart clock
	private int restartClock;

	// Tag used to save all saving data
	private string dataToSave = "";

	// Canvas to be disabled in pause, for example
	public GameObject canvasGame, canvasPause;

	// variable control used on first pressed pause in PlayerController to undo lastMove
	int doNotConsiderFirstClick;

	// arrows clocks
	public int upClock, downClock, leftClock, rightClock = -1;
	
	// clocks instances
	public GameObject instanceLeft, instanceRight, instanceUp, instanceDown;

	//collision controls
	public int leftColl, rightColl, upColl, downColl;

	// images associated wiith arrows
	public Sprite leftImage, rightImage, downImage, upImage;

	// selectors, indicators and associated images
	public GameObject selectorLeft, selectorRight, selectorUp, selectorDown;
	public GameObject indicatorLeft, indicatorRight, indicatorUp, indicatorDown;
	public GameObject assObjLeft, assObjRight, assObjUp, assObjDown;

	private bool arrowActive;
	/// <summary>
	/// Set by Pause when the matching player was moving; endPause consumes both flags and clears
	/// them.
	/// </summary>
	private bool redoGnomonLastMove;
	private bool redoKeyboardLastMove;

	// AudioClip for win and click Audio
	public AudioClip myClipWin, audioClick, endGameClip;

	// To check if you won
	public Text nextLevelText;

	/// <summary>
	/// Runs after Awake, so on the Results scene the clocks are already built when this advances
	/// GameState to the next level. id numbers levels across stages, ten per stage: stage 2, level
	/// 3 gives (2 - 1) * 10 + 3 = 13. Stage 6, level 10 gives 60, which relabels the next-level
	/// text.
	/// </summary>
	void Start(){
		if (canvasGame != null) {
			canvasGame.GetComponent<CanvasScaler> ().dynamicPixelsPerUnit = 2;
		}
		if (GameState.actualScene.CompareTo ("Results") == 0) {
			AudioSource.PlayClipAtPoint(myClipWin, transform.position);
			int id = (GameState.selectedStage - 1) * 10 + GameState.selectedLevel;
			resultText.text = "COMPLIMENTI\n Livello " + id + " completato!";
			if (id == 60 && nextLevelText != null) {
				nextLevelText.text = "Continua";
			}
			// Finishing level 10 unlocks the next stage. stages is indexed from 0 while
			// selectedStage counts from 1, so stages[selectedStage] is the following stage; for
			// example, selectedStage 2 unlocks stages[2], the third stage.
			if (GameState.selectedLevel == 10) {
				GameState.stages[GameState.selectedStage].locked = false;
				GameState.selectedStage++;
				GameState.selectedLevel = 1;
			} else {
				// Same indexing on levels: with selectedLevel 3 this unlocks levels[3], the fourth
				// level of the current stage, and then selectedLevel moves to 4.
				GameState.stages[GameState.selectedStage - 1].levels[GameState.selectedLevel].locked = false;
				GameState.selectedLevel++;
			}

			// Stars come from GameState.points as it stood when this scene loaded.
			showStars ();
			Dbg.Trace (", Level " + id + " completed with points: " + GameState.points);
		}
	}

	/// <summary>
	/// Creates the scene's gnomon at a fixed location and registers its clocks. setClocksPosition
	/// must run after gnomon exists, because every branch adds clocks to it. Also resets winner and
	/// winnerPause, so a press before any selection reads as no choice.
	/// </summary>
	void Awake(){
		if (canvasPause != null)
			canvasPause.SetActive(false);

		if (canvasGame != null)
			canvasGame.SetActive (true);

		var MyGnomonLocation = new Vector3(-130, 160, 1);
		gnomon = (Gnomon) Instantiate(gnomonObj, MyGnomonLocation, Quaternion.identity);
		winner = -1;
		winnerPause = -1;

		setClocksPosition ();
	}

	/// <summary>
	/// Registers the back clock and then the audio clock, in that order, and stores their ids.
	/// Every Update switch treats winner 0 as the back slot and 1 as audio, so each scene branch
	/// calls this before adding its own clocks.
	/// </summary>
	private void addAudioAndBackWidget() 	{
		int audioX = 216, backX = -130, yPos = 156;
		
		// the back clock
		var clockPosition = new Vector3(backX, yPos, 1);
		// widgets is indexed by the control mode, so the clock prefab used depends on
		// GameState.gameMode1.
		var myGnomonClock = (GameObject)Instantiate(widgets[(int) GameState.gameMode1], clockPosition, Quaternion.identity);
		// The id is read just before add_bclock, so backClock holds next_clock_id as it was when
		// this clock was added.
		backClock = gnomon.next_clock_id;
		gnomon.add_bclock(myGnomonClock);
		
		// the audio clock
		clockPosition = new Vector3(audioX, yPos, 1);
		myGnomonClock = (GameObject)Instantiate(widgets[(int) GameState.gameMode1], clockPosition, Quaternion.identity);
		audioClock = gnomon.next_clock_id;
		gnomon.add_bclock(myGnomonClock);
	}

	/// <summary>
	/// Chooses the clock layout by exact scene name. Within a branch, the order in which clocks are
	/// added is the order of the winner values handled in Update, so a new clock must be added
	/// where its case number expects it. top, bottom and midY are layout coordinates that some
	/// branches overwrite.
	/// </summary>
	private void setClocksPosition() {
		int top = 60;
		int bottom = -162;
		int midY = -111;

		if (GameState.actualScene.CompareTo ("Welcome") == 0) {

			// the back clock
			addAudioAndBackWidget ();
			
			// Third clock on Welcome, handled in Update as winner 2, the two-players button.
			var clockPosition = new Vector3(top, midY, 1);
			var myGnomonClock = (GameObject) Instantiate(widgets[(int)GameState.gameMode1], clockPosition, Quaternion.identity);
			gnomon.add_bclock(myGnomonClock);			

		} else if (GameState.actualScene.CompareTo ("EndGame") == 0) {

			// the back clock
			addAudioAndBackWidget ();

			var clockPosition = new Vector3(43.5f, 156, 1);
			var myGnomonClock = (GameObject)Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
			gnomon.add_bclock (myGnomonClock);

			// The end-game clip plays once, when the EndGame scene builds its clocks.
			AudioSource.PlayClipAtPoint(endGameClip, transform.position);

		} else if (GameState.actualScene.CompareTo ("SinglePlayer") == 0 || GameState.actualScene.CompareTo ("TwoPlayers") == 0) {

			// the back clock
			addAudioAndBackWidget ();
			
			// Start-game clock, handled as winner 2 in both SinglePlayer and TwoPlayers.
			var clockPosition = new Vector3(87.6f, -138.6f, 1);
			var myGnomonClock = (GameObject)Instantiate(widgets[(int) GameState.gameMode1], clockPosition, Quaternion.identity);
			gnomon.add_bclock(myGnomonClock);
			
		} else if (GameState.actualScene.CompareTo ("Stages") == 0) {

			// Six stage slots in a three-by-two grid: stages 1 to 3 on the top row and 4 to 6 on
			// the bottom, at these x positions.
			int leftLabels = -132, midLeftLabels = 12, rightLabels = 149;
			top = -13;
			bottom = -120;

			// the back clock
			addAudioAndBackWidget ();

			// the stage levels
			if (!GameState.stages[0].locked) {	
				// A clock is added only for an unlocked stage, in stage order. With stages 1 and 2
				// unlocked, their clocks become winner 2 and winner 3.
				var clockPosition = new Vector3(leftLabels, top, 1);
				var myGnomonClock = (GameObject) Instantiate(widgets[(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock(myGnomonClock);	
			}

			if (!GameState.stages[1].locked) {	
				var clockPosition = new Vector3(midLeftLabels, top, 1);
				var myGnomonClock = (GameObject) Instantiate(widgets[(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock(myGnomonClock);	
			}

			if (!GameState.stages[2].locked) {	
				var clockPosition = new Vector3(rightLabels, top, 1);
				var myGnomonClock = (GameObject) Instantiate(widgets[(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock(myGnomonClock);	
			}

			if (!GameState.stages[3].locked) {	
				var clockPosition = new Vector3(leftLabels, bottom, 1);
				var myGnomonClock = (GameObject) Instantiate(widgets[(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock(myGnomonClock);	
			}

			if (!GameState.stages[4].locked) {	
				var clockPosition = new Vector3(midLeftLabels, bottom, 1);
				var myGnomonClock = (GameObject) Instantiate(widgets[(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock(myGnomonClock);	
			}

			if (!GameState.stages[5].locked) {	
				var clockPosition = new Vector3(rightLabels, bottom, 1);
				var myGnomonClock = (GameObject) Instantiate(widgets[(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock(myGnomonClock);	
			}

		} else if (GameState.actualScene.CompareTo ("Levels") == 0) {

			// Ten level slots, five per row, for the stage in selectedStage, which counts from 1;
			// hence the - 1 in the indexes below.
			int leftLabels = -245, midLeftLabels = -110, midLabels = 23, midRightLabels = 150, rightLabels = 270;
			top = -5;
			bottom = -135;

			// the back clock
			addAudioAndBackWidget ();

			// the level levels
			if (!GameState.stages[GameState.selectedStage - 1].levels [0].locked) {
				// As with stages, locked levels get no clock, and unlocked ones are added in level
				// order from winner 2 upward.
				var clockPosition = new Vector3 (leftLabels, top, 1);
				var myGnomonClock = (GameObject) Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock (myGnomonClock);	
			}
			
			if (!GameState.stages[GameState.selectedStage - 1].levels [1].locked) {
				var clockPosition = new Vector3 (midLeftLabels, top, 1);
				var myGnomonClock = (GameObject) Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock (myGnomonClock);	
			}
			
			if (!GameState.stages[GameState.selectedStage - 1].levels [2].locked) {
				var clockPosition = new Vector3 (midLabels, top, 1);
				var myGnomonClock = (GameObject) Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock (myGnomonClock);	
			}
			
			if (!GameState.stages[GameState.selectedStage - 1].levels [3].locked) {
				var clockPosition = new Vector3 (midRightLabels, top, 1);
				var myGnomonClock = (GameObject) Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock (myGnomonClock);	
			}
			
			if (!GameState.stages[GameState.selectedStage - 1].levels [4].locked) {
				var clockPosition = new Vector3 (rightLabels, top, 1);
				var myGnomonClock = (GameObject) Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock (myGnomonClock);	
			}
			
			if (!GameState.stages[GameState.selectedStage - 1].levels [5].locked) {
				var clockPosition = new Vector3 (leftLabels, bottom, 1);
				var myGnomonClock = (GameObject) Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock (myGnomonClock);	
			}
			
			if (!GameState.stages[GameState.selectedStage - 1].levels [6].locked) {
				var clockPosition = new Vector3 (midLeftLabels, bottom, 1);
				var myGnomonClock = (GameObject) Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock (myGnomonClock);	
			}
			
			if (!GameState.stages[GameState.selectedStage - 1].levels [7].locked) {
				var clockPosition = new Vector3 (midLabels, bottom, 1);
				var myGnomonClock = (GameObject) Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock (myGnomonClock);	
			}
			
			if (!GameState.stages[GameState.selectedStage - 1].levels [8].locked) {
				var clockPosition = new Vector3 (midRightLabels, bottom, 1);
				var myGnomonClock = (GameObject) Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock (myGnomonClock);	
			}
			
			if (!GameState.stages[GameState.selectedStage - 1].levels [9].locked) {
				var clockPosition = new Vector3 (rightLabels, bottom, 1);
				var myGnomonClock = (GameObject) Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
				gnomon.add_bclock (myGnomonClock);	
			}
			
		} else if (GameState.actualScene.CompareTo ("Results") == 0) {

			// the back clock
			addAudioAndBackWidget ();
			// Next-level clock, handled as winner 2 on Results.
			var clockPosition = new Vector3(110, -114, 1);
			var myGnomonClock = (GameObject)Instantiate(widgets[(int) GameState.gameMode1], clockPosition, Quaternion.identity);
			gnomon.add_bclock(myGnomonClock);
			
			// Restart clock, handled as winner 3 on Results.
			clockPosition = new Vector3(-85, -114, 1);
			myGnomonClock = (GameObject)Instantiate(widgets[(int) GameState.gameMode1], clockPosition, Quaternion.identity);
			gnomon.add_bclock(myGnomonClock); 
			
		} else { //dovrebbe essere il caso levels
			
			
			// the pause clock
			var clockPosition = new Vector3(-134, 156, 1);
			// Any scene name not matched above is treated as a gameplay level and gets a pause
			// clock plus the four arrow clocks.
			var myGnomonClock = (GameObject) Instantiate(widgets[(int)GameState.gameMode1], clockPosition, Quaternion.identity);
			// pauseClock stores this clock's id; Pause uses it to find the clock's view in
			// BClocks.
			pauseClock = gnomon.next_clock_id;
			gnomon.add_bclock(myGnomonClock);
			
			// The arrows are added after the pause clock, so they take the ids that follow it.
			addArrowsAndClocks();
			
		}
	}

	// to give a number of stars to the player
	private void showStars() {
		// Star thresholds: up to 100 points gives no stars, 101–400 gives one, 401–700 gives two,
		// and 701 or more gives three.
		if (GameState.points <= 100) {
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
			// Each white star is the empty counterpart of a filled one, so every branch shows
			// exactly one star of each pair.
			whiteStar1.SetActive(true);
			whiteStar2.SetActive(true);
			whiteStar3.SetActive(true);
			return;
		} else {
			if (GameState.points <= 400) {
				star1.SetActive(true);
				star2.SetActive(false);
				star3.SetActive(false);
				whiteStar1.SetActive(false);
				whiteStar2.SetActive(true);
				whiteStar3.SetActive(true);
				return;
			} else {
				if (GameState.points <= 700) {
					star1.SetActive(true);
					star2.SetActive(true);
					star3.SetActive(false);
					whiteStar1.SetActive(false);
					whiteStar2.SetActive(false);
					whiteStar3.SetActive(true);
					return;
				} else {
					// Always true at this point, since the earlier branches took every value up to
					// 700.
					if (GameState.points > 700) {
						star1.SetActive(true);
						star2.SetActive(true);
						star3.SetActive(true);
						whiteStar1.SetActive(false);
						whiteStar2.SetActive(false);
						whiteStar3.SetActive(false);
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Tears down the gameplay clocks and arrows, replaces gnomon with a new gnomonPause, flags
	/// moves to replay, and shows the pause canvas with back, audio, continue and restart clocks.
	/// It is called from Update during the same space press that selected the pause clock, and
	/// doNotConsiderFirstClick handles that press.
	/// </summary>
	public void Pause() {
		// The clock's visible object is the parent of its view, so destroying that parent removes
		// the whole widget.
		GameObject ClockIn = gnomon.BClocks[pauseClock].view.gameObject.transform.parent.gameObject;
		Destroy (ClockIn);
		// remove clock pause
		gnomon.remove_clock (GameState.pauseClock);
		// remove arrow and assossiated clock
		gnomon.remove_clock (leftClock); 
		gnomon.remove_clock (rightClock); 
		gnomon.remove_clock (upClock);
		gnomon.remove_clock (downClock);
		// Destroying the arrow instances also destroys their selectors, indicators and direction
		// images, which are their children, found through transform.Find.
		Destroy(instanceDown);
		Destroy(instanceLeft);
		Destroy(instanceRight);
		Destroy(instanceUp);
		// set a new gnomon
		var MyGnomonLocation = new Vector3 (-130, 160, 1);
		gnomonPause = (Gnomon) Instantiate (gnomonObj, MyGnomonLocation, Quaternion.identity);
		// Setting gnomon to null makes Update skip its scene handling until endPause builds a new
		// one.
		Destroy (gnomon.gameObject); gnomon = null;

		// A move in progress when pause is pressed is flagged here, so endPause can call
		// movePlayer again with lastMove.
		if (PlayerGnomon.moving)
			redoGnomonLastMove = true;
		if (PlayerKeyboard.moving)
			redoKeyboardLastMove = true;

		// GameState.pauseGame blocks the arrow repositioning in Update.
		GameState.pauseGame = true;

		// remove canvasGame and add canvasPause
		canvasGame.SetActive (false);
		canvasPause.SetActive (true);
			
		//to avoid the problem of distored texts
		canvasPause.transform.position = new Vector3 (-10.0f, 2f, 0f);

		// Same positions as addAudioAndBackWidget, but registered on gnomonPause. Update compares
		// winnerPause with these stored ids rather than with fixed numbers.
		int audioX = 216, backX = -130, yPos = 156;
		// the back clock
		var clockPosition = new Vector3 (backX, yPos, 1);
		var myGnomonClock = (GameObject)Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
		backClock = gnomonPause.next_clock_id;
		gnomonPause.add_bclock (myGnomonClock);
		
		// the audio clock
		clockPosition = new Vector3 (audioX, yPos, 1);
		myGnomonClock = (GameObject)Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
		audioClock = gnomonPause.next_clock_id;
		gnomonPause.add_bclock (myGnomonClock);

		// the continue clock
		clockPosition = new Vector3 (94, -63, 0);
		myGnomonClock = (GameObject)Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
		// continueClock leads to endPause, and restartClock restarts the level through
		// buttonManager.
		continueClock = gnomonPause.next_clock_id;
		gnomonPause.add_bclock (myGnomonClock);
		
		// the restart Clock
		clockPosition = new Vector3 (-98, -63, 0);
		myGnomonClock = (GameObject)Instantiate (widgets [(int)GameState.gameMode1], clockPosition, Quaternion.identity);
		restartClock = gnomonPause.next_clock_id;
		gnomonPause.add_bclock (myGnomonClock);

	}

	/// <summary>
	/// Reverses Pause: removes the four pause clocks, destroys gnomonPause, creates a fresh gnomon,
	/// restores the game canvas, hides bananas and walls already used, replays interrupted moves,
	/// and finally rebuilds the level's clocks. Moves are replayed before the clocks are rebuilt,
	/// and addArrowsAndClocks places the arrows from PlayerGnomon's position at that moment.
	/// </summary>
	public void endPause() {

		// Resetting to 0 lets the next pause skip its first press again.
		doNotConsiderFirstClick = 0;

		//remove pause clocks
		GameObject ClockIn = gnomonPause.BClocks[backClock].view.gameObject.transform.parent.gameObject;
		Destroy (ClockIn);
		ClockIn = gnomonPause.BClocks [audioClock].view.gameObject.transform.parent.gameObject;
		Destroy (ClockIn);
		ClockIn = gnomonPause.BClocks [continueClock].view.gameObject.transform.parent.gameObject;
		Destroy (ClockIn);
		ClockIn = gnomonPause.BClocks [restartClock].view.gameObject.transform.parent.gameObject;
		Destroy (ClockIn);

		gnomonPause.remove_clock (backClock);
		gnomonPause.remove_clock (audioClock);
		gnomonPause.remove_clock (continueClock);
		gnomonPause.remove_clock (restartClock);
		
		// Remove gnomon pause and set a new gnomon
		Destroy (gnomonPause.gameObject);
		var MyGnomonLocation = new Vector3 (-130, 160, 1);
		// New gnomon at the same location as in Awake; setClocksPosition adds its clocks at the
		// end of this method.
		gnomon = (Gnomon) Instantiate (gnomonObj, MyGnomonLocation, Quaternion.identity);
		
		GameState.pauseGame = false;

		// remove canvasPause and add canvasGame
		canvasGame.SetActive (true);
		canvasPause.SetActive (false);
	
		GameObject[] YellowBananaGame;
		// FindGameObjectsWithTag returns only active objects, so bananas and red walls deactivated
		// on an earlier resume are not visited again.
		YellowBananaGame = GameObject.FindGameObjectsWithTag ("Banana");
		for (int i = 0; i < YellowBananaGame.Length; i++) {
			if (YellowBananaGame[i].GetComponent<BananaScript>().startAnim) {
				// to remove banana
				YellowBananaGame[i].SetActive(false);
			}
		}
		GameObject[] redWallsVisibility;
		redWallsVisibility = GameObject.FindGameObjectsWithTag ("WallRedBorder");
		for (int i = 0; i < redWallsVisibility.Length; i++) {
			if (redWallsVisibility[i].GetComponent<WallRed>().hit) {
				// to remove the wall stripe after hitting it first time
				redWallsVisibility[i].SetActive(false);
			}
		}

		GameObject[] greenWallsVisibility;
		greenWallsVisibility = GameObject.FindGameObjectsWithTag ("WallGreenBorder");
		for (int i = 0; i < greenWallsVisibility.Length; i++) {
			if (greenWallsVisibility[i].GetComponent<ObstacleRemoval>().hit) {
				// Green walls that were hit stay active and only stop rendering, whereas red walls
				// that were hit are deactivated.
				greenWallsVisibility[i].GetComponent<SpriteRenderer>().enabled=false;
			}
		}

		// Replays the move that was interrupted by the pause. The flags are cleared here, so a
		// later resume replays only what its own pause cut off.
		if (redoGnomonLastMove)
			PlayerGnomon.movePlayer (PlayerGnomon.lastMove);

		if (redoKeyboardLastMove)
			PlayerKeyboard.movePlayer (PlayerKeyboard.lastMove);
		redoGnomonLastMove = redoKeyboardLastMove = false;
		
		// actualScene is a level scene here, so this takes the final branch of setClocksPosition
		// and rebuilds the pause clock and the arrows on the new gnomon.
		setClocksPosition ();
	}
	
	/// <summary>
	/// Pause-menu counterpart of winner: the id chosen on gnomonPause, or -1.
	/// </summary>
	int winnerPause;
	/// <summary>
	/// Each frame handles, in order: ESC save and quit; an early return when an arrow key was
	/// pressed this frame; arrow selector upkeep while the game canvas is active; and, on space,
	/// the gnomon selection for the scene followed by the pause selection.
	/// </summary>
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Dbg.Trace (", ESC button pressed on keyboard - Saving data");
			// The file goes in the application's data folder, joined with a literal backslash.
			path = Application.dataPath + "\\myGameData.txt";

			// locked, stars and scores of stages and levels
			for (int i = 0; i < 6; i++) { 
				// For each stage: one line with the stage's locked flag, then one line holding ten
				// groups of id, locked, stars and BestScore, each followed by a space. Six stages
				// of ten levels are written, so GameState.stages must hold at least that many.
				dataToSave += GameState.stages[i].locked.ToString() + "\n";
				for (int j = 0; j < 10; j++) {
					dataToSave += GameState.stages[i].levels[j].id.ToString() + " " +
						GameState.stages[i].levels[j].locked.ToString() + " " + GameState.stages[i].levels[j].stars.ToString() + " " +
						GameState.stages[i].levels[j].BestScore + " ";
				}
				dataToSave += "\n";
			}
			// After the stages come a blank line, the control mode name and the slider value.
			dataToSave += "\n" + GameState.gameMode1.ToString() + "\n" + GameState.sliderValue;
			// WriteAllText creates the file or overwrites an existing one.
			File.WriteAllText (path, dataToSave);
			Dbg.Trace (", END GAME \n\n\n\n\n");
			// Application.Quit ends a built player; in the editor it has no effect.
			Application.Quit();
		}

		// If any arrow key is pressed this frame, the method returns early, so that frame also
		// skips selector upkeep and space handling.
		if (Input.GetKeyDown (KeyCode.RightArrow) || Input.GetKeyDown (KeyCode.LeftArrow) || Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.DownArrow))
			return;

		// Arrow upkeep runs only while the game canvas is shown, and Pause turns that canvas off.
		if (canvasGame != null && canvasGame.activeSelf) {

			// check to remove selectors and Associated Objects
			if (selectorDown != null && selectorLeft != null && selectorRight != null && selectorUp != null) {

				// A direction flagged 1 has its selector, indicator and image hidden as soon as
				// the flag is seen, even between moves.
				if (leftColl == 1 && selectorLeft.GetComponent<SpriteRenderer>().enabled == true) {
					selectorLeft.GetComponent<SpriteRenderer>().enabled = false;
					indicatorLeft.GetComponent<SpriteRenderer>().enabled = false;
					assObjLeft.GetComponent<SpriteRenderer>().enabled = false;
				}
				
				if (rightColl == 1 && selectorRight.GetComponent<SpriteRenderer>().enabled == true) {
					selectorRight.GetComponent<SpriteRenderer>().enabled = false;
					indicatorRight.GetComponent<SpriteRenderer>().enabled = false;
					assObjRight.GetComponent<SpriteRenderer>().enabled = false;
				}
				
				if (upColl == 1 && selectorUp.GetComponent<SpriteRenderer>().enabled == true) {
					selectorUp.GetComponent<SpriteRenderer>().enabled = false;
					indicatorUp.GetComponent<SpriteRenderer>().enabled = false;
					assObjUp.GetComponent<SpriteRenderer>().enabled = false;
				}
				
				if (downColl == 1 && selectorDown.GetComponent<SpriteRenderer>().enabled == true) {
					selectorDown.GetComponent<SpriteRenderer>().enabled = false;
					indicatorDown.GetComponent<SpriteRenderer>().enabled = false;
					assObjDown.GetComponent<SpriteRenderer>().enabled = false;
				}
			}

			// check to change position for clock/arrow
			if (!PlayerGnomon.moving && !GameState.pauseGame && !PlayerGnomon.notChange) {
				// Repositions once per stop: notChange is set true here, so this runs again only
				// after notChange is cleared.
				changeArrowsAndClocksPosition ();
				PlayerGnomon.notChange = true;
			}
		}

		if (Input.GetKeyDown ("space")) {

			// Play audioClip
			if (gnomon != null) {
				// The click sound plays on every space press while gnomon exists, whether or not a
				// clock is chosen.
				AudioSource.PlayClipAtPoint (audioClick, transform.position);
				// With no clocks registered, select is not called and winner stays -1.
				if (gnomon.current_number_clocks > 0) {

					// select receives the current time; -1 means no clock was chosen, as the else
					// branch below logs.
					winner = gnomon.select (Time.time);
					if (winner != -1) {

						// Main Scene - buttons
						if (GameState.actualScene.CompareTo ("Welcome") == 0) {
							// On Welcome the back slot calls Quit, 1 toggles audio and 2 opens two
							// players, matching the clock order in setClocksPosition.
							switch (winner) {
							case 0:
								buttonManager.Quit ();
								Dbg.Trace (", Gnomon click 'Quit' on Welcome scene");
								break;
							
							case 1:
								audioOnOff.OnMouseDown ();
								Dbg.Trace (", Gnomon click 'AudioOnOff' on Welcome scene");
								break;
							
							case 2:
								buttonManager.TwoPlayers ();
								Dbg.Trace (", Gnomon click 'TWO' on Welcome scene");
								break;			
							}
						} else if (GameState.actualScene.CompareTo ("SinglePlayer") == 0) {
							switch (winner) {
							case 0:
								buttonManager.Back ("Welcome");
								Dbg.Trace (", Gnomon click 'Back' on SinglePlayer scene");
								break;
							
							case 1:
								audioOnOff.OnMouseDown ();
								Dbg.Trace (", Gnomon click 'AudioOnOff' on SinglePlayer scene");
								break;
							
							case 2:
								gameParams.StartGame ();
								Dbg.Trace (", Gnomon click 'StartGame' on SinglePlayer scene");
								break;		
							}
						} else if (GameState.actualScene.CompareTo ("TwoPlayers") == 0) {		
							switch (winner) {
							case 0:
								buttonManager.Back ("Welcome");
								Dbg.Trace (", Gnomon click 'Back' on TwoPlayer scene");
								break;
							
							case 1:
								audioOnOff.OnMouseDown ();
								Dbg.Trace (", Gnomon click 'AudioOnOff' on TwoPlayer scene");
								break;
							
							case 2:
								gameParams.StartGame ();
								Dbg.Trace (", Gnomon click 'StartGame' on TwoPlayer scene");
								break;	
							}
						} else if (GameState.actualScene.CompareTo ("Stages") == 0) {
							// Case n calls click(n - 1): winner 2 is stage 1 and winner 7 is stage
							// 6.
							switch (winner) {
							case 0:
								buttonManager.Back ("Back");
								Dbg.Trace (", Gnomon click 'Back' on Stages scene");
								break;
							
							case 1:
								audioOnOff.OnMouseDown ();
								Dbg.Trace (", Gnomon click 'AudioOnOff' on Stages scene");
								break;
							
							case 2:
								selectStage.click (1);
								Dbg.Trace (", Gnomon click 'Stage1' on Stages scene");
								break;
							
							case 3:
								selectStage.click (2);
								Dbg.Trace (", Gnomon click 'Stage2' on Stages scene");
								break;
							
							case 4:
								selectStage.click (3);
								Dbg.Trace (", Gnomon click 'Stage3' on Stages scene");
								break;
							
							case 5:
								selectStage.click (4);
								Dbg.Trace (", Gnomon click 'Stage4' on Stages scene");
								break;
							
							case 6:
								selectStage.click (5);
								Dbg.Trace (", Gnomon click 'Stage5' on Stages scene");
								break;
							
							case 7:
								selectStage.click (6);
								Dbg.Trace (", Gnomon click 'Stage6' on Stages scene");
								break;
							}
						} else if (GameState.actualScene.CompareTo ("Levels") == 0) {
							// Same scheme for levels: winner n selects level n - 1, from winner 2
							// (level 1) to winner 11 (level 10).
							switch (winner) {
							case 0:
								buttonManager.Back ("Stages");
								Dbg.Trace (", Gnomon click 'Back' on Levels scene");
								break;
							
							case 1:
								audioOnOff.OnMouseDown ();
								Dbg.Trace (", Gnomon click 'AudioOnOff' on Levels scene");
								break;
							
							case 2:
								selectLevel.click (1);
								Dbg.Trace (", Gnomon click 'Level1' on Levels scene");
								break;
							
							case 3:
								selectLevel.click (2);
								Dbg.Trace (", Gnomon click 'Level2' on Levels scene");
								break;
							
							case 4:
								selectLevel.click (3);
								Dbg.Trace (", Gnomon click 'Level3' on Levels scene");
								break;
							
							case 5:
								selectLevel.click (4);
								Dbg.Trace (", Gnomon click 'Level4' on Levels scene");
								break;
							
							case 6:
								selectLevel.click (5);
								Dbg.Trace (", Gnomon click 'Level5' on Levels scene");
								break;
							
							case 7:
								selectLevel.click (6);
								Dbg.Trace (", Gnomon click 'Level6' on Levels scene");
								break;
							
							case 8:
								selectLevel.click (7);
								Dbg.Trace (", Gnomon click 'Level7' on Levels scene");
								break;
							
							case 9:
								selectLevel.click (8);
								Dbg.Trace (", Gnomon click 'Level8' on Levels scene");
								break;
							
							case 10:
								selectLevel.click (9);
								Dbg.Trace (", Gnomon click 'Level9' on Levels scene");
								break;
							
							case 11:
								selectLevel.click (10);
								Dbg.Trace (", Gnomon click 'Level10' on Levels scene");
								break;
							}
						} else if (GameState.actualScene.CompareTo ("Results") == 0) {
							// Results clocks: 2 goes to the next level and 3 restarts, in the
							// order they were added.
							switch (winner) {
							case 0:
								buttonManager.Back ("Levels");
								Dbg.Trace (", Gnomon click 'Back' on Result scene");
								break;
							
							case 1:
								audioOnOff.OnMouseDown ();
								Dbg.Trace (", Gnomon click 'AudioOnOff' on Result scene");
								break;
							
							case 2:
								buttonManager.GoToNextLevel ();
								Dbg.Trace (", Gnomon click 'GoToNextLevel' on Result scene");
								break;
							
							case 3:
								buttonManager.restartLevel ();
								Dbg.Trace (", Gnomon click 'restartLevel' on Result scene");
								break;
							}
						} else if (GameState.actualScene.StartsWith ("Level")) { // dovrebbe essere il caso Levels - the arrows/clock

							// Pause clock
							if (winner == GameState.pauseClock) {
								// After Pause, gnomonPause exists, so the pause block below runs
								// during this same press; doNotConsiderFirstClick stops it from
								// making a choice.
								Pause ();
								Dbg.Trace (", Gnomon press Pause");
							}

							// check before moving player
							if (!PlayerGnomon.moving) {										

								// A direction can be taken only when its clock won and its flag is
								// 0. Taking it hides all arrows, starts the move, sets its own
								// flag to 1 and clears the opposite flag. Moving left gives
								// leftColl 1 and rightColl 0, so the next stop offers right again
								// but not left.
								if (winner == leftClock && leftColl == 0) {
									Dbg.Trace (", Player Gnomon moves left");
									removeArrowsAndClocks();
									PlayerGnomon.movePlayer(PlayerController.Direction.left);
									leftColl = 1; rightColl = 0;

									// make the selector false for new movement and if it is last move - bug graphic
									selectorLeft.GetComponent<SpriteRenderer>().enabled = false;
									indicatorLeft.GetComponent<SpriteRenderer>().enabled = false;
									assObjLeft.GetComponent<SpriteRenderer>().enabled = false;

								} else if (winner == rightClock && rightColl == 0) {
									Dbg.Trace (", Player Gnomon moves right");
									removeArrowsAndClocks();
									PlayerGnomon.movePlayer(PlayerController.Direction.right);
									leftColl = 0; rightColl = 1;

									// make the selector false for new movement and if it is last move - bug graphic
									selectorRight.GetComponent<SpriteRenderer>().enabled = false;
									indicatorRight.GetComponent<SpriteRenderer>().enabled = false;
									assObjRight.GetComponent<SpriteRenderer>().enabled = false;
									
								} else if (winner == upClock && upColl == 0) {
									Dbg.Trace (", Player Gnomon moves up");
									removeArrowsAndClocks();
									PlayerGnomon.movePlayer(PlayerController.Direction.up);
									// Vertical moves change only upColl and downColl, leaving the
									// horizontal flags as they were.
									upColl = 1; downColl = 0;

									// make the selector false for new movement and if it is last move - bug graphic
									selectorUp.GetComponent<SpriteRenderer>().enabled = false;
									indicatorUp.GetComponent<SpriteRenderer>().enabled = false;
									assObjUp.GetComponent<SpriteRenderer>().enabled = false;

								} else if (winner == downClock && downColl == 0) {
									Dbg.Trace (", Player Gnomon moves down");
									removeArrowsAndClocks();
									PlayerGnomon.movePlayer(PlayerController.Direction.down);
									upColl = 0; downColl = 1;

									// make the selector false for new movement and if it is last move - bug graphic
									selectorDown.GetComponent<SpriteRenderer>().enabled = false;
									indicatorDown.GetComponent<SpriteRenderer>().enabled = false;
									assObjDown.GetComponent<SpriteRenderer>().enabled = false;

								} else {
									// Reached when the winning clock is a blocked direction or
									// another clock.
									Dbg.Trace (", Gnomon error pressed during Game - Selected clock not visible - or second round (red clock)");
								}
							} else {
								Dbg.Trace(", Gnomon click when player is moving");
							}						
						}
						
					} else {
						Dbg.Trace(", Gnomon click error on scene: " + GameState.actualScene);
					}
				}


			}

			// This is PAUSE
			if (gnomonPause != null && gnomonPause.current_number_clocks > 0) {
				// Control for first click (we are at pause, no movements have to happens)
				doNotConsiderFirstClick++;

				// doNotConsiderFirstClick counts space presses since the last endPause. On the
				// press that opened the pause it becomes 1 and select is skipped; from the second
				// press on, choices are taken.
				if (doNotConsiderFirstClick!=1)
					winnerPause = gnomonPause.select (Time.time);

				// winnerPause is compared with the ids stored by Pause, so these checks hold
				// whatever ids gnomonPause hands out.
				if (winnerPause != -1 && doNotConsiderFirstClick!=1) {
					if (winnerPause == backClock) {
						buttonManager.Back ("Levels");
						Dbg.Trace(", Gnomon clicked 'Back' in pause");
					}
					if (winnerPause == audioClock) {
						audioOnOff.OnMouseDown();
						Dbg.Trace(", Gnomon clicked 'AudioOnOff' in pause");
					}
					
					if (winnerPause == continueClock) {
						// endPause removes gnomonPause's clocks and creates a new gnomon for the
						// level.
						endPause ();
						Dbg.Trace(", Gnomon clicked 'Continue' in pause");
					}
					if (winnerPause == restartClock) {
						buttonManager.restartLevel();
						Dbg.Trace(", Gnomon clicked 'RestartLevel' in pause");
					}
				} else if (winnerPause == -1){
					Dbg.Trace(", Gnomon click Err in pause");
				}	
			}
		
			// Both results are cleared at the end of every space press, so an id from one press is
			// never acted on in a later press.
			winner = -1;
			winnerPause = -1;
		}
	}

	// It just changes position
	public void changeArrowsAndClocksPosition() {

		// Arrows sit 28 units from the player's centre along each axis, matching the offset used
		// when they are created.
		int arrowsLimiter = 28;

		if (!PlayerGnomon.moving) {
			
			// Each instance is null until addArrowsAndClocks has run, so each one is checked
			// before it is moved.
			if (instanceLeft != null) {
				instanceLeft.transform.position = new Vector3(PlayerGnomon.transform.position.x - arrowsLimiter, PlayerGnomon.transform.position.y, 0);
			}
			
			if (instanceRight != null) {
				instanceRight.transform.position = new Vector3(PlayerGnomon.transform.position.x + arrowsLimiter, PlayerGnomon.transform.position.y, 0);
			}
			
			if (instanceUp != null) {
				instanceUp.transform.position = new Vector3(PlayerGnomon.transform.position.x, PlayerGnomon.transform.position.y + arrowsLimiter, 0);
			}
			
			if (instanceDown != null) {
				instanceDown.transform.position = new Vector3(PlayerGnomon.transform.position.x, PlayerGnomon.transform.position.y - arrowsLimiter, 0);
			}

			// Only directions whose flag is 0 get their selector, indicator and image shown again;
			// a flagged direction stays hidden at this stop.
			if (downColl == 0) {
				selectorDown.GetComponent<SpriteRenderer>().enabled = true;
				indicatorDown.GetComponent<SpriteRenderer>().enabled = true;
				assObjDown.GetComponent<SpriteRenderer>().enabled = true;
			}
			if (upColl == 0) {
				selectorUp.GetComponent<SpriteRenderer>().enabled = true;
				indicatorUp.GetComponent<SpriteRenderer>().enabled = true;
				assObjUp.GetComponent<SpriteRenderer>().enabled = true;
			}
			if (rightColl == 0) {
				selectorRight.GetComponent<SpriteRenderer>().enabled = true;
				indicatorRight.GetComponent<SpriteRenderer>().enabled = true;
				assObjRight.GetComponent<SpriteRenderer>().enabled = true;
			}
			if (leftColl == 0) {
				selectorLeft.GetComponent<SpriteRenderer>().enabled = true;
				indicatorLeft.GetComponent<SpriteRenderer>().enabled = true;
				assObjLeft.GetComponent<SpriteRenderer>().enabled = true;
			}
		}
	}

	/// <summary>
	/// Builds four arrow clocks around PlayerGnomon, in the order left, right, up, down. Each gets
	/// a shrunk clock, a direction image, a trigger collider and an ArrowColliderDestroyer linked
	/// to this controller and gnomon, and each stores its clock id. All sprites start hidden; the
	/// closing changeArrowsAndClocksPosition call shows the directions whose flags are 0. Nothing
	/// happens if PlayerGnomon is unset.
	/// </summary>
	private void addArrowsAndClocks() {
		// two things to give, the clock (clock_id) - direction
		
		// to add arrows
		if (PlayerGnomon != null) {
			
			int arrowsLimiter = 28;
			// Subtracted from the prefab's scale on each axis, so a scale of 1 becomes 0.01.
			float scaleChanger = 0.99f; 
			float radiusLenght = 10.0f;
			float assObjScale = 20.0f;
			
			// to push clock on correct direction
			int pushGnomonClockInX = 13;
			// The Bar control mode uses a smaller selector offset, 7 instead of 13.
			if (GameState.gameMode1 == GameState.GameControl.Bar)
				pushGnomonClockInX = 7;
			int pushGnomonClocksInY = 7;
			
			var clockPos = new Vector3(PlayerGnomon.transform.position.x - arrowsLimiter, PlayerGnomon.transform.position.y, 0);
			instanceLeft = (GameObject)Instantiate(widgets[(int)GameState.gameMode1], clockPos, Quaternion.identity);
			// to make clocks smaller
			instanceLeft.transform.localScale -= new Vector3(scaleChanger, scaleChanger, scaleChanger);
			
			// set Selector
			selectorLeft = instanceLeft.transform.Find("Selector").gameObject;
			// The left selector is shifted left and up by the offset; the other three shift right,
			// and the down one also shifts downward.
			selectorLeft.transform.position = new Vector3(selectorLeft.transform.position.x - pushGnomonClockInX, selectorLeft.transform.position.y + pushGnomonClockInX, 0);
			
			// set the associated object left
			assObjLeft = instanceLeft.transform.Find("Associated_Object").gameObject;
			assObjLeft.GetComponent<SpriteRenderer>().sprite = leftImage;
			assObjLeft.transform.localScale += new Vector3(assObjScale, assObjScale, assObjScale);
			assObjLeft.transform.position = new Vector3(assObjLeft.transform.position.x, assObjLeft.transform.position.y - pushGnomonClocksInY, 0);
			
			// collider component added
			var myClockColl = instanceLeft.AddComponent<CircleCollider2D>();
			myClockColl.radius = radiusLenght;
			
			// the collider position set
			myClockColl.transform.position = new Vector3(assObjLeft.transform.position.x, assObjLeft.transform.position.y, assObjLeft.transform.position.z);
			
			// set of trigger on clock
			myClockColl.isTrigger = true;
			
			// destroyer script added
			var destroyer=instanceLeft.AddComponent<ArrowColliderDestroyer>();
			// The destroyer gets this controller and the current gnomon; after a pause,
			// setClocksPosition creates new arrows wired to the new gnomon.
			destroyer.myGnomonController = this;
			destroyer.gnomon = gnomon;
			
			// set visibility
			selectorLeft.GetComponent<SpriteRenderer>().enabled = false;
			assObjLeft.GetComponent<SpriteRenderer>().enabled = false;
			
			// set indicator and visibility
			indicatorLeft = selectorLeft.transform.Find("Indicator").gameObject;
			indicatorLeft.GetComponent<SpriteRenderer> ().enabled = false;
			
			
			// set name object
			instanceLeft.name = "InstanceLeft"; 
			
			// add clock
			leftClock = gnomon.next_clock_id;
			gnomon.add_bclock(instanceLeft);
			
			///////////// ARROW RIGHT
			{
				clockPos = new Vector3(PlayerGnomon.transform.position.x + arrowsLimiter, PlayerGnomon.transform.position.y, 0);
				instanceRight = (GameObject)Instantiate(widgets[(int)GameState.gameMode1], clockPos, Quaternion.identity);
				instanceRight.transform.localScale -= new Vector3(scaleChanger, scaleChanger, scaleChanger);
				
				// set Selector
				selectorRight = instanceRight.transform.Find("Selector").gameObject;
				selectorRight.transform.position = new Vector3(selectorRight.transform.position.x + pushGnomonClockInX, selectorRight.transform.position.y + pushGnomonClockInX, 0);
				
				// set the associated object right
				assObjRight = instanceRight.transform.Find("Associated_Object").gameObject;
				assObjRight.GetComponent<SpriteRenderer>().sprite = rightImage;
				assObjRight.transform.localScale += new Vector3(assObjScale, assObjScale, assObjScale);
				assObjRight.transform.position = new Vector3(assObjRight.transform.position.x, assObjRight.transform.position.y - pushGnomonClocksInY, 0);
				
				
				// collider component added
				myClockColl = instanceRight.AddComponent<CircleCollider2D>();
				myClockColl.radius = radiusLenght;
				
				// the collider position set
				myClockColl.transform.position = new Vector3(assObjRight.transform.position.x, assObjRight.transform.position.y, assObjRight.transform.position.z);
				
				// set of trigger on clock
				myClockColl.isTrigger = true;
				
				// destroyer script added
				destroyer=instanceRight.AddComponent<ArrowColliderDestroyer>();
				destroyer.myGnomonController = this;
				destroyer.gnomon = gnomon;
				
				// set name object
				instanceRight.name = "InstanceRight";
				
				selectorRight.GetComponent<SpriteRenderer>().enabled = false;
				assObjRight.GetComponent<SpriteRenderer>().enabled = false;
				
				// set indicator and visibility
				indicatorRight = selectorRight.transform.Find("Indicator").gameObject;
				indicatorRight.GetComponent<SpriteRenderer> ().enabled = false;
				
				// add clock
				rightClock = gnomon.next_clock_id;
				gnomon.add_bclock(instanceRight);
			}
			
			////////////// ARROW UP
			{
				clockPos = new Vector3(PlayerGnomon.transform.position.x, PlayerGnomon.transform.position.y + arrowsLimiter, 0);
				instanceUp = (GameObject)Instantiate(widgets[(int)GameState.gameMode1], clockPos, Quaternion.identity);
				instanceUp.transform.localScale -= new Vector3(scaleChanger, scaleChanger, scaleChanger);
				
				// set Selector
				selectorUp = instanceUp.transform.Find("Selector").gameObject;
				selectorUp.transform.position = new Vector3(selectorUp.transform.position.x + pushGnomonClockInX, selectorUp.transform.position.y + pushGnomonClockInX, 0);
				
				// set the associated object up
				assObjUp = instanceUp.transform.Find("Associated_Object").gameObject;
				assObjUp.GetComponent<SpriteRenderer>().sprite = upImage;
				assObjUp.transform.localScale += new Vector3(assObjScale, assObjScale, assObjScale);
				
				assObjUp.transform.position = new Vector3(assObjUp.transform.position.x, assObjUp.transform.position.y - pushGnomonClocksInY, 0);
				
				// collider component added
				myClockColl = instanceUp.AddComponent<CircleCollider2D>();
				myClockColl.radius = radiusLenght;
				
				// the collider position set
				myClockColl.transform.position = new Vector3(assObjUp.transform.position.x, assObjUp.transform.position.y, assObjUp.transform.position.z);
				
				// set of trigger on clock
				myClockColl.isTrigger = true;
				
				// destroyer script added
				destroyer=instanceUp.AddComponent<ArrowColliderDestroyer>();
				destroyer.myGnomonController = this;
				destroyer.gnomon = gnomon;
				
				// set name object
				instanceUp.name = "InstanceUp";
				
				selectorUp.GetComponent<SpriteRenderer>().enabled = false;
				assObjUp.GetComponent<SpriteRenderer>().enabled = false;
				
				// set indicator and visibility
				indicatorUp = selectorUp.transform.Find("Indicator").gameObject;
				indicatorUp.GetComponent<SpriteRenderer> ().enabled = false;
				
				// add clock
				upClock = gnomon.next_clock_id;
				gnomon.add_bclock(instanceUp);
				
				///////////// ARROW DOWN
				{
					clockPos = new Vector3(PlayerGnomon.transform.position.x, PlayerGnomon.transform.position.y - arrowsLimiter, 0);
					instanceDown = (GameObject)Instantiate(widgets[(int)GameState.gameMode1], clockPos, Quaternion.identity);
					instanceDown.transform.localScale -= new Vector3(scaleChanger, scaleChanger, scaleChanger);
					
					// set Selector
					selectorDown = instanceDown.transform.Find("Selector").gameObject;
					// The down selector moves 8 units further down than the others, so it sits
					// below the clock rather than above it.
					selectorDown.transform.position = new Vector3(selectorDown.transform.position.x + pushGnomonClockInX, selectorDown.transform.position.y - 8 - pushGnomonClockInX, 0);
					
					// set the associated object down
					assObjDown = instanceDown.transform.Find("Associated_Object").gameObject;
					assObjDown.GetComponent<SpriteRenderer>().sprite = downImage;
					assObjDown.transform.localScale += new Vector3(assObjScale, assObjScale, assObjScale);
					
					// The down image is lowered 2 units less than the other direction images.
					assObjDown.transform.position = new Vector3(assObjDown.transform.position.x, assObjDown.transform.position.y - pushGnomonClocksInY + 2, 0);
					
					// collider component added
					myClockColl = instanceDown.AddComponent<CircleCollider2D>();
					myClockColl.radius = radiusLenght;
					
					// the collider position set
					myClockColl.transform.position = new Vector3(assObjDown.transform.position.x, assObjDown.transform.position.y, assObjDown.transform.position.z);
					
					// set of trigger on clock
					myClockColl.isTrigger = true;
					
					// destroyer script added
					destroyer=instanceDown.AddComponent<ArrowColliderDestroyer>();
					destroyer.myGnomonController = this;
					destroyer.gnomon = gnomon;
					
					// set name object
					instanceDown.name = "InstanceDown";
					
					selectorDown.GetComponent<SpriteRenderer>().enabled = false;
					assObjDown.GetComponent<SpriteRenderer>().enabled = false;
					
					// set indicator and visibility
					indicatorDown = selectorDown.transform.Find("Indicator").gameObject;
					indicatorDown.GetComponent<SpriteRenderer> ().enabled = false;
					
					// add clock
					downClock = gnomon.next_clock_id;
					gnomon.add_bclock(instanceDown);
					
					// set parent of clock
					instanceDown.transform.parent = PlayerGnomon.transform; 
					instanceUp.transform.parent = PlayerGnomon.transform; 
					instanceRight.transform.parent = PlayerGnomon.transform;
					instanceLeft.transform.parent = PlayerGnomon.transform;

					// Direction images are drawn on the Units sorting layer at order 2.
					assObjDown.GetComponent<SpriteRenderer>().sortingLayerName = "Units";
					assObjDown.GetComponent<SpriteRenderer>().sortingOrder = 2;
					assObjUp.GetComponent<SpriteRenderer>().sortingLayerName = "Units";
					assObjUp.GetComponent<SpriteRenderer>().sortingOrder = 2;
					assObjRight.GetComponent<SpriteRenderer>().sortingLayerName = "Units";
					assObjRight.GetComponent<SpriteRenderer>().sortingOrder = 2;
					assObjLeft.GetComponent<SpriteRenderer>().sortingLayerName = "Units";
					assObjLeft.GetComponent<SpriteRenderer>().sortingOrder = 2;

					// Places the arrows relative to the player and shows the unflagged directions,
					// provided the player is not moving.
					changeArrowsAndClocksPosition();
				}
			}	
		}
	}	
	
	/// <summary>
	/// Hides the selector, indicator and image of all four arrows without removing their clocks
	/// from gnomon. Update calls it before each move, and changeArrowsAndClocksPosition shows them
	/// again once the player stops.
	/// </summary>
	public void removeArrowsAndClocks() {
		selectorLeft.GetComponent<SpriteRenderer>().enabled = false;
		indicatorLeft.GetComponent<SpriteRenderer>().enabled = false;
		assObjLeft.GetComponent<SpriteRenderer>().enabled = false;

		selectorRight.GetComponent<SpriteRenderer>().enabled = false;
		indicatorRight.GetComponent<SpriteRenderer>().enabled = false;
		assObjRight.GetComponent<SpriteRenderer>().enabled = false;

		selectorUp.GetComponent<SpriteRenderer>().enabled = false;
		indicatorUp.GetComponent<SpriteRenderer>().enabled = false;
		assObjUp.GetComponent<SpriteRenderer>().enabled = false;

		selectorDown.GetComponent<SpriteRenderer>().enabled = false;
		indicatorDown.GetComponent<SpriteRenderer>().enabled = false;
		assObjDown.GetComponent<SpriteRenderer>().enabled = false;
	}

}
