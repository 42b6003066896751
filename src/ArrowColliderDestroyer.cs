/*
 * Tracks whether one arrow of the gnomon overlaps something that blocks it and reports that to the
 * shared MyGnomonController. The GameObject's own name (InstanceDown, InstanceUp, InstanceRight or
 * InstanceLeft) picks which controller flag and sprite set this instance drives. Entering a
 * trigger sets that flag to 1 and hides the direction's selector, indicator and assObj sprites.
 * Leaving lowers a count of overlapping obstacles, resets the flag to 0 once the count reaches
 * zero, then asks the controller to reposition arrows and clocks.
 */
using UnityEngine;

public class ArrowColliderDestroyer : MonoBehaviour {

    /// <summary>
    /// Counts overlapping obstacles only; SpecialTile, Button, Banana and Player tags and Player1
    /// objects are never counted, so entering two walls and leaving one gives 1 and the flag stays
    /// set.
    /// </summary>
    private int CollCounter;
    public MyGnomonController myGnomonController;
    public Gnomon gnomon;

    void Awake() {
        CollCounter = 0;
    }

    void Update() {

    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "SpecialTile")
            return;

        if (other.name.StartsWith("Player1") || other.tag == "Button" || other.tag == "Banana")
            return;

        // A Player collider still sets the flag below but is left out of the count, which is why
        // its exit is handled on its own.
        if (other.tag != "Player")
            CollCounter++;
        if (this.name.CompareTo("InstanceDown") == 0) {
            myGnomonController.downColl = 1;
            // Only the renderers are disabled, so the objects stay active; nothing in this class
            // enables them again on exit.
            myGnomonController.selectorDown.GetComponent<SpriteRenderer>().enabled = false;
            myGnomonController.indicatorDown.GetComponent<SpriteRenderer>().enabled = false;
            myGnomonController.assObjDown.GetComponent<SpriteRenderer>().enabled = false;


        }
        else if (this.name.CompareTo("InstanceUp") == 0) {
            myGnomonController.upColl = 1;
            myGnomonController.selectorUp.GetComponent<SpriteRenderer>().enabled = false;
            myGnomonController.indicatorUp.GetComponent<SpriteRenderer>().enabled = false;
            myGnomonController.assObjUp.GetComponent<SpriteRenderer>().enabled = false;


        }
        else if (this.name.CompareTo("InstanceRight") == 0) {
            myGnomonController.rightColl = 1;
            myGnomonController.selectorRight.GetComponent<SpriteRenderer>().enabled = false;
            myGnomonController.indicatorRight.GetComponent<SpriteRenderer>().enabled = false;
            myGnomonController.assObjRight.GetComponent<SpriteRenderer>().enabled = false;

        }
        else if (this.name.CompareTo("InstanceLeft") == 0) {
            myGnomonController.leftColl = 1;
            myGnomonController.selectorLeft.GetComponent<SpriteRenderer>().enabled = false;
            myGnomonController.indicatorLeft.GetComponent<SpriteRenderer>().enabled = false;
            myGnomonController.assObjLeft.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        if (other.tag == "SpecialTile")
            return;

        // The same exclusions as on enter apply, so a Player1 object leaving changes neither the
        // count nor the arrow positions.
        if (!other.name.StartsWith("Player1")) {
            if (other.tag != "Button" && other.tag != "Banana" && other.tag != "Player") {
                CollCounter--;
                // Example: with a count of 2, the first exit gives 1 and the flag stays 1; the
                // second gives 0 and clears it.
                if (CollCounter == 0) {
                    if (this.name.CompareTo("InstanceDown") == 0) {
                        myGnomonController.downColl = 0;
                    }
                    else if (this.name.CompareTo("InstanceUp") == 0) {
                        myGnomonController.upColl = 0;
                    }
                    else if (this.name.CompareTo("InstanceRight") == 0) {
                        myGnomonController.rightColl = 0;
                    }
                    else if (this.name.CompareTo("InstanceLeft") == 0) {
                        myGnomonController.leftColl = 0;
                    }
                }
            }

            // A Player leaving clears the flag only when no counted obstacle still overlaps.
            if (other.tag == "Player" && CollCounter == 0) {
                if (this.name.CompareTo("InstanceDown") == 0) {
                    myGnomonController.downColl = 0;

                }
                else if (this.name.CompareTo("InstanceUp") == 0) {
                    myGnomonController.upColl = 0;

                }
                else if (this.name.CompareTo("InstanceRight") == 0) {
                    myGnomonController.rightColl = 0;

                }
                else if (this.name.CompareTo("InstanceLeft") == 0) {
                    myGnomonController.leftColl = 0;
                }
            }

            // Runs after every exit that passes the Player1 filter, including Button and Banana
            // exits that change no count.
            myGnomonController.changeArrowsAndClocksPosition();
        }
    }
}
