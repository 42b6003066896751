using UnityEngine;
using System;
using System.Text;
using System.IO;

/// <summary>
/// This is a single persistent object. Global settings and progress live in static fields and
/// survive scene loads.
/// </summary>
public class GameState : MonoBehaviour {

    
    //Audio management
    AudioSource MyAudio = new AudioSource();
    public static bool audioOn = true;

    //Important Buttons Frequency
    public static int pauseClock = 0;
    public static int audioClock = 0;
    public static int backClock = 0;
    public static int continueClock = 0;
    public static int restartClock  = 0;
    public static int spirale  = 0;


    //Reset and complete game if equal true
    public bool LockStagesAndLevels;

    //Current Scene LOADED
    public static string actualScene = "Welcome";

    //Images That represents the game mode on the button and on the gnomon
    public Sprite[] characters;
    public Sprite[] buttons;

    //Custom font
    public Font myFont;
    
    //Is the game paused?
    public static bool pauseGame = false;

    //Holds all of the values of GameState object
    public static GameState gameState = null;

    //Settings Player 1 (Player1 is the player with the gnomon)
    public static string player1Name = string.Empty;
    public static string sliderValue;
    public static GameControl gameMode1;
    public static Sprite player1Sprite;
    public static Sprite button1Sprite;
   
    public static int character1;


    //Settings Player 2 (Player2 is the player with the joystick)
    public static int rotationSpeed = 25;
    public static string player2Name = string.Empty;
    public static GameControl gameMode2;
    public static Sprite player2Sprite;
    public static Sprite button2Sprite;
    public static int character2;


    //Number of players
    public static int numberOfPlayers = 2;

    //Stages
    public static Stage[] stages;
    public static int selectedStage = 1;

    //Levels
    public static int selectedLevel = 1;
    
    public static int levelOnePlayerMode;
    public static int levelTwoPlayerMode;

    //se true sto rigiocando il livello. Non devo sbloccare nulla e non
    //devo tener conto di salvare il punteggio
    public static bool restart;

    //Miglior punteggio ottenuto
    public static int points;

    //I possibili game mode
    public enum GameControl
    {
        Clock,
        Ball,
        Bar,
        KeyBoard,
        Mouse
    }


    //Structures Definition
    public struct Stage{
        public int id;
        public bool locked;
        public Level[] levels;
    }


    public struct Level{
        public int id; //id numerico del livello nel suo stage
        public int stars; //numero di stelle vinte
        public bool locked;//flag di disponibilità al gioco
        public int LastScore; //ultimo punteggio ottenuto
        public int BestScore; // Miglior punteggio ottenuto

    }

    // Called before Start! Important for ordered extecution
    void Awake() {

        //Make sure the global variable gamestate has been initialized!

        if (gameState == null) {

            //If it doesn't exist set it to this object.
            gameState = this;
            // The first instance is kept across scene loads. Any later copy in a loaded scene is
            // destroyed in the else branch below.
            DontDestroyOnLoad(this);

            MyAudio = GetComponent<AudioSource>();
            MyAudio.loop = true;
           


            //Default Start values! (every time we start the game)
            actualScene = "Welcome";

            player1Name = string.Empty;               //Name
            sliderValue = "11";                               //RotationSpeed
            gameMode1 = GameControl.Clock;            //GameMode
            // characters and buttons need at least three entries (indexes 0 and 2). They must be
            // aligned, because setSprites uses one index for both.
            player1Sprite = characters[0];            //Character
            button1Sprite = buttons[0];

            player2Name = string.Empty;           //Default name
            gameMode2 = GameControl.KeyBoard;
            player2Sprite = characters[2];
            button2Sprite = buttons[2];

            numberOfPlayers = 2;                   //numero di giocatori

            selectedStage = 1;                      // Primo Stage selezionato
            selectedLevel = 1;                      // Primo livello selezionato
            levelOnePlayerMode = 1;
            levelTwoPlayerMode = 1;

            restart = false;                        // Passo a nuovo livello
            // Seven stages are allocated, while the save file covers only the first six.
            stages = new Stage[7];                  // Inizializzo i livelli

            // Defaults are set before loading, so fields the file does not hold (stage id,
            // LastScore) and a missing file both fall back to them.
            initStages();

            string path = Application.dataPath + "\\myGameData.txt";
            string[] myLines = null;
            if (File.Exists(path)) {
                // This mirrors ButtonManager.Quit. Each stage has a line for its locked flag,
                // followed by a line of four tokens per level. A truncated or edited file throws
                // an IndexOutOfRangeException or a FormatException here. The trailing space leaves
                // an empty last token that is never read. The game mode and slider lines are not
                // read back.
                myLines = File.ReadAllLines(path, Encoding.UTF8);
                int currentLine = 0;
                for (int i = 0; i < 6; i++) {
                    stages[i].locked = bool.Parse(myLines[currentLine]);
                    currentLine++;
                    string[] read_flags = myLines[currentLine].Split(' ');
                    int flagPos = 0;
                    for (int j = 0; j < 10; j++) {
                        stages[i].levels[j].id = int.Parse(read_flags[flagPos]);
                        flagPos++;
                        stages[i].levels[j].locked = bool.Parse(read_flags[flagPos]);
                        flagPos++;
                        stages[i].levels[j].stars = int.Parse(read_flags[flagPos]);
                        flagPos++;
                        stages[i].levels[j].BestScore = int.Parse(read_flags[flagPos]);
                        flagPos++;
                    }
                    currentLine++;
                }
                currentLine++;
                
            }
        }
        else if (gameState != this)
            Destroy(gameObject);
    }

    void Start() {  }

    // Update is called once per frame
    void Update() {

        

        // Mute is reapplied every frame, so a change to audioOn takes effect without any call.
        if (audioOn)
            MyAudio.mute = false;
        else
            MyAudio.mute = true;


    }

    //Set the initial values for stages data structures
    public void initStages() {
        // Stage 1 and level 1 of every stage are always unlocked. The others are locked only when
        // LockStagesAndLevels is set.
        for (int i = 0; i < stages.Length; i++) {
            stages[i].id = i + 1; //ID univoco dello stage
            if (i == 0)
                stages[i].locked = false;
            else
                stages[i].locked = LockStagesAndLevels;
            stages[i].levels = new Level[10];
            initLevels(stages[i].levels);
        }
    }

    //Set the initial values for level data structures
    void initLevels(Level[] level) {
        for (int i = 0; i < level.Length; i++) {
            level[i].id = (i + 1); //ID univoco del livello del suo stage
            if (i == 0)
                level[i].locked = false;
            else
                level[i].locked = LockStagesAndLevels;

            level[i].stars = 0;
            level[i].LastScore = 0;
            level[i].BestScore = 0;
        }
    }

    /// <summary>
    /// Player 1 gets its own sprites; any other value for player sets player 2's.
    /// </summary>
    public static void setSprites(int player, int spriteIndex) {
        if (player == 1) {
            player1Sprite = gameState.characters[spriteIndex];
            button1Sprite = gameState.buttons[spriteIndex];
        }
        else {
            player2Sprite = gameState.characters[spriteIndex];
            button2Sprite = gameState.buttons[spriteIndex];

        }

    }
}
