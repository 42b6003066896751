/*
 * Turns a player that rolls onto this tile toward the tile's own heading. Start reads the z
 * rotation into dir. OnTriggerEnter2D then stops a player moving another way, pushes it offset
 * units further along its old course, gives it velocity 200 along dir, and rewrites its dir,
 * lastMove, tapis and moving fields so PlayerController and Spirale see the new course. For the
 * non-keyboard player it also clears the gnomon controller's icons, sets the flag for the old
 * direction to 0 and sets the flag for the tile's direction to 1. The stay counter, shared by
 * every player touching the tile, blocks re-entry until an exit resets it.
 */
using UnityEngine;

public class TapisRoulant : MonoBehaviour {
	public MyGnomonController myGnomonController;
    private PlayerController.Direction dir;
	private PlayerController.Direction actualDirOfPlayer;

	private int offset;

	public AudioClip myClip;

	private int velocity;

	/// <summary>
	/// Counts OnTriggerStay2D calls since the last exit; one counter serves every player on this
	/// tile.
	/// </summary>
	int stay;

	// Use this for initialization
	void Start () {
		velocity = 200;
		stay = 0;
        offset = 10;

        //get Floor direction
        if ((int)transform.rotation.eulerAngles.z == 0)
		{
			dir = PlayerController.Direction.right;
		}
		// eulerAngles.z is given in 0 to 360 and the cast truncates, so 179.9 becomes 179 and
		// matches no branch, leaving dir at its default, right.
		if ((int)transform.rotation.eulerAngles.z == 180)
		{
			dir = PlayerController.Direction.left;
		}
		if ((int)transform.rotation.eulerAngles.z == 90)
		{
			dir = PlayerController.Direction.up;
		}
		if ((int)transform.rotation.eulerAngles.z == -90 || transform.rotation.eulerAngles.z == 270)
		{
			dir = PlayerController.Direction.down;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnTriggerExit2D(Collider2D other) {
		if(other.tag != "Player") {
			return;
		}
		other.GetComponent<PlayerController>().moving = true;
		other.GetComponent<PlayerController>().tapis = false;
		stay = 0;		//also if it did not stay botthered the tapis
	}


	void OnTriggerStay2D(Collider2D other) {
		if(other.tag != "Player") {
			return;
		}
		stay++;				//how much time is stayed in the area of TapisRoulant?
		// From the sixth stay callback on, moving is cleared for the player.
		if(stay > 5) {
			other.GetComponent<PlayerController>().moving = false;
		}
	}

    void OnTriggerEnter2D(Collider2D other)
    {
		if(other.tag != "Player") {
			return;
		}

		// While stay is above zero, a new entry is ignored until OnTriggerExit2D resets it.
		if(stay > 0) {
			return;
		}

		other.GetComponent<PlayerController>().moving = true;

        if (other.tag == "Player") {
			AudioSource.PlayClipAtPoint(myClip, transform.position);

			actualDirOfPlayer = other.GetComponent<PlayerController>().dir;
			// A player already heading along dir keeps its velocity and fields untouched.
			if(actualDirOfPlayer == dir) {
				return;
			}

			if(other.GetComponent<PlayerController>().usesKeyboard == false) {
				myGnomonController.removeArrowsAndClocks();
			}
			
			if (other.tag == "Player") {
				Dbg.Trace(", Player: " + other.gameObject.name + " passed on tapis roulant " + this.name);
				
				//stop
				other.transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				
				
				other.GetComponent<PlayerController>().moving = true;
				
				if(actualDirOfPlayer == PlayerController.Direction.right) {
					// With offset 10, a player at x = 100 moving right is set to x = 110 before it
					// turns.
					other.transform.Translate(offset, 0, 0);
					if(other.GetComponent<PlayerController>().usesKeyboard == false) {
						myGnomonController.rightColl = 0;
					}
				}
				else if(actualDirOfPlayer == PlayerController.Direction.left) {
					other.transform.Translate(-offset, 0, 0);
					if(other.GetComponent<PlayerController>().usesKeyboard == false) {
						myGnomonController.leftColl = 0;
					}
				}
				else if (actualDirOfPlayer == PlayerController.Direction.up) {
					other.transform.Translate(0, offset, 0);
					if(other.GetComponent<PlayerController>().usesKeyboard == false) {
						myGnomonController.upColl = 0;
					}
				}
				else if (actualDirOfPlayer == PlayerController.Direction.down) {
					other.transform.Translate(0, -offset, 0);
					if(other.GetComponent<PlayerController>().usesKeyboard == false) {
						myGnomonController.downColl = 0;
					}
				}
				
				//go againg
				other.GetComponent<PlayerController>().moving = true;
				if(dir == PlayerController.Direction.right) {
					other.transform.GetComponent<Rigidbody2D>().velocity = Vector2.right * velocity;
					if(other.GetComponent<PlayerController>().usesKeyboard == false) {
						myGnomonController.rightColl = 1;
					}
				}
				else if(dir == PlayerController.Direction.left) {
					other.transform.GetComponent<Rigidbody2D>().velocity = Vector2.left * velocity;
					if(other.GetComponent<PlayerController>().usesKeyboard == false) {
						myGnomonController.leftColl = 1;
					}
				}
				else if (dir == PlayerController.Direction.up) {
					other.transform.GetComponent<Rigidbody2D>().velocity = Vector2.up * velocity;
					if(other.GetComponent<PlayerController>().usesKeyboard == false) {
						myGnomonController.upColl = 1;
					}
				}
				else if (dir == PlayerController.Direction.down) {
					other.transform.GetComponent<Rigidbody2D>().velocity = Vector2.down * velocity;
					if(other.GetComponent<PlayerController>().usesKeyboard == false) {
						myGnomonController.downColl = 1;
					}
				}
				
				//stop the while (center player)
				other.GetComponent<PlayerController>().moving = true;
				// PlayerController uses dir to step back after a collision, and Spirale uses
				// lastMove to place the player beside the exit spiral.
				other.GetComponent<PlayerController>().lastMove = dir;
				other.GetComponent<PlayerController>().dir = dir;
				other.GetComponent<PlayerController>().tapis = true;
			}
        }
    }
}
