/*
 * Drives the settings screen. Start fills the name fields, slider and speed label from GameState
 * and highlights the saved control mode; StartGame writes the edited values back and loads Stages.
 * Each Click_ method stores one control mode in GameState.gameMode1, colours its button yellow and
 * the other two white, so one button looks selected. The second name is read and written only in
 * two-player mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameParams : MonoBehaviour {

    
    //Player1
    public Text rotationText1;
    public InputField playerName1Field;
    public Slider slider1;
    public int gameMode1;
    public Button clockButton;
    public Button ballButton;
    public Button barButton;


    //Player2
    public InputField playerName2Field;
    public int gameMode2 = (int)GameState.GameControl.Mouse;

    //Leggo i valori del primo player. 
    //Se c'è anche il secondo player leggo anche i suoi valori
    //Mostro i valori iniziali
    void Start() {
        playerName1Field.text = GameState.player1Name;
        rotationText1.text = GameState.sliderValue;

        // sliderValue is kept as text, so it is parsed here; GameState starts it at 11.
        slider1.value = float.Parse(GameState.sliderValue);


        if (GameState.numberOfPlayers == 2) {
            playerName2Field.text = GameState.player2Name;
        }

        // Calling the click handlers stores the same mode again and sets the button colours to
        // match; any other mode leaves the colours untouched.
        if (GameState.gameMode1 == GameState.GameControl.Clock)
            Click_Clock();
        else if (GameState.gameMode1 == GameState.GameControl.Ball)
            Click_Ball();
        else if (GameState.gameMode1 == GameState.GameControl.Bar)
            Click_Bar(); 
    }

    // When Pressed Start Button
    public void StartGame(){
        
        //Memorizzo i nomi dei player se vuoti gli imposto a Player1 e Player2
        int rotationSpeed;

        // If the label is not an integer, TryParse leaves rotationSpeed at 0, and that 0 is
        // stored.
        int.TryParse(rotationText1.text, out rotationSpeed);
        GameState.rotationSpeed = rotationSpeed;

        // The label text, not the slider, is saved, and the next visit restores the slider from
        // it.
        GameState.sliderValue = rotationText1.text;
        GameState.player1Name = playerName1Field.text;
        if (GameState.player1Name.CompareTo(string.Empty) == 0)
            GameState.player1Name = "Player1";
       
        
        if (GameState.numberOfPlayers == 2) {
            GameState.player2Name = playerName2Field.text;
            if (GameState.player2Name.CompareTo(string.Empty) == 0)
                GameState.player2Name = "Player2";
        }

        Dbg.Trace(", click on 'Start'");
        Dbg.Trace(", Player1 name: " + GameState.player1Name);
        Dbg.Trace(", Player1 GameMode: " + GameState.gameMode1.ToString());
        Dbg.Trace(", Rotation Speed, " + GameState.sliderValue);
       
        
       
        if (GameState.numberOfPlayers == 2) {
            Dbg.Trace(", Player2 name: " + GameState.player2Name);
        }


        GameState.actualScene = "Stages";
        Application.LoadLevel("Stages");
    }

    /// <summary>
    /// Takes the slider value and cuts fractions toward zero, so 11.8 becomes 11 in both the speed
    /// and the label.
    /// </summary>
    public void setRotationSpeed(float speed) {
        GameState.rotationSpeed = (int)speed;
        rotationText1.text = ((int)speed).ToString();
    }
    // Update is called once per frame
    void Update() {
    }

    public void Click_Clock() {
        GameState.gameMode1 = GameState.GameControl.Clock;
        Image image = this.clockButton.GetComponent<Image>();
        image.color = Color.yellow;
        image = this.barButton.GetComponent<Image>();
        image.color = Color.white;
        image = this.ballButton.GetComponent<Image>();
        image.color = Color.white;
    }

    public void Click_Ball() {
        GameState.gameMode1 = GameState.GameControl.Ball;
        Image image = this.ballButton.GetComponent<Image>();
        image.color = Color.yellow;
        image = this.barButton.GetComponent<Image>();
        image.color = Color.white;
        image = this.clockButton.GetComponent<Image>();
        image.color = Color.white;
    }
    public void Click_Bar() {
        GameState.gameMode1 = GameState.GameControl.Bar;
        Image image = this.barButton.GetComponent<Image>();
        image.color = Color.yellow;
        image = this.clockButton.GetComponent<Image>();
        image.color = Color.white;
        image = this.ballButton.GetComponent<Image>();
        image.color = Color.white;
    }

    
}
