/*
 * Clicking flips the global GameState.audioOn flag and shows whichever of the on or off objects
 * matches it; Start matches them to the flag when the scene opens.
 */
using UnityEngine;

public class AudioOnOff : MonoBehaviour {

    public GameObject on;
    public GameObject off;

    // Use this for initialization
    public void Start() {
        if (GameState.audioOn) {
            on.SetActive(true);
            off.SetActive(false);
        }
        else {
            on.SetActive(false);
            off.SetActive(true);
        }
    }

    public void OnMouseDown() {
        if (GameState.audioOn) {
            GameState.audioOn = false;
            on.SetActive(false);
            off.SetActive(true);
        }
        else {
            GameState.audioOn = true;
            on.SetActive(true);
            off.SetActive(false);
        }
    }
}
