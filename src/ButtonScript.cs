/*
 * Marks one player as standing on their button. Once both GameController flags are set and a short
 * delay has passed, it calls check to finish the level. usesKeyboard picks the owner: objects
 * named Player2 for the keyboard button, Player1 otherwise.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {


    public GameController gameController;
    public bool usesKeyboard;
    private float timeleft;
    private float timeToWait;

   

 

    void Start () {
        // -1 means no countdown is running.
        timeleft = -1;
        timeToWait = 0.50f;
        if (!usesKeyboard)
            gameObject.GetComponent<SpriteRenderer>().sprite = GameState.button1Sprite;
        else
            gameObject.GetComponent<SpriteRenderer>().sprite = GameState.button2Sprite;
    }

    void Update() {
        if (gameController.player2OnPosition && gameController.player1OnPosition) {
            
            
            // A value of -1 is never decremented but still passes the <= 0 test, so check runs at
            // once.
            if(timeleft != -1)
                timeleft -= Time.deltaTime;
            if(timeleft <= 0)
                gameController.check();
            
        }
        else {
            // While either player is off, the timer rests at 2. Each arrival sets it to 0.5 s, so
            // the second arrival starts a half-second countdown.
            timeleft = 2;
        }
        
    }
    void OnTriggerEnter2D(Collider2D other) {
        if (usesKeyboard) {
            if (other.name.StartsWith("Player2")) {
                if(!gameController.player2OnPosition)
                    Dbg.Trace(", PlayerKeyboard on his button");
                gameController.player2OnPosition = true;
                timeleft = timeToWait;
            }
            else
                Dbg.Trace(", PlayerGnomon on the other button");
        }
        else {
            if (other.name.StartsWith("Player1")) {
                if (!gameController.player1OnPosition)
                    Dbg.Trace(", PlayerGnomon on his button");
                gameController.player1OnPosition = true;
                timeleft = timeToWait;
            }
            else
                Dbg.Trace(", PlayerKeyboard on the other button");

        }
    }

    void OnTriggerExit2D(Collider2D other) {

        if (usesKeyboard) {
            if (other.name.StartsWith("Player2")) {
                if(gameController.player2OnPosition)
                    Dbg.Trace(", PlayerKeyboard exit from his button");
                gameController.player2OnPosition = false;
                timeleft = -1;
            }
        }
        else {
            if (other.name.StartsWith("Player1")) {
                if (gameController.player1OnPosition)
                    Dbg.Trace(", PlayerGnomon exit from his button");
                gameController.player1OnPosition = false;
                timeleft = -1;
            }
        }

    }
    
}
