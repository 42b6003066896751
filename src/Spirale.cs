using UnityEngine;

/// <summary>
/// One end of a linked spiral pair; otherSpirale must point to the partner, which must also carry a
/// Spirale.
/// </summary>
public class Spirale : MonoBehaviour {
	public GameObject otherSpirale;
	private int offset;
	public bool second;
	public AudioClip myClip;

	// Use this for initialization
	void Start () {
		// The player lands 15 units past the partner's center, along its last move, so it leaves
		// the partner in the same direction it came in.
		offset = 15;
		second = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Re-arms this spiral only after the teleported player has left it, so it cannot bounce
	/// straight back.
	/// </summary>
	void OnTriggerExit2D(Collider2D other) {
		if(other.tag == "Player" && second == true) {
			second = false;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag != "Player") {
			return;
		}

		//if a player enter on a spirale but it is the second time I do not want that it is teletransported again
		//it will be teletransported again when it leave the spirale otherwise it will be an infinite loop
		//with a second teletransportation
		if(other.tag == "Player") {
			Dbg.Trace(", Player: " + other.gameObject.name + " passed on SPIRALE " + this.name);
			if(second == false) {
				// Marks the partner before the player is moved there, so arriving at the partner
				// does not teleport it back.
				otherSpirale.gameObject.GetComponent<Spirale>().second = true;

				AudioSource.PlayClipAtPoint(myClip, transform.position);
				//if the player has moved down:
				if (other.gameObject.GetComponent<PlayerController>().lastMove == PlayerController.Direction.down)
				{
					other.transform.position = new Vector3(otherSpirale.transform.position.x, otherSpirale.transform.position.y - offset, other.transform.position.z);
				}
				//up:
				if (other.gameObject.GetComponent<PlayerController>().lastMove == PlayerController.Direction.up)
				{
					other.transform.position = new Vector3(otherSpirale.transform.position.x, otherSpirale.transform.position.y + offset, other.transform.position.z);
				}
				//left:
				if (other.gameObject.GetComponent<PlayerController>().lastMove == PlayerController.Direction.left)
				{
					other.transform.position = new Vector3(otherSpirale.transform.position.x - offset, otherSpirale.transform.position.y, other.transform.position.z);
				}
				//right: 
				if (other.gameObject.GetComponent<PlayerController>().lastMove == PlayerController.Direction.right)
				{
					other.transform.position = new Vector3(otherSpirale.transform.position.x + offset, otherSpirale.transform.position.y, other.transform.position.z);
				}


				//after the teletransportation you will never come againg on the last spirale
				//when you will teletransport again on the second you walk according to the chosen direction
				//(it will be the opposite direction from teletransportation: you have walked some tiles down,
				//also after the teletransportation you will come down)
				if(second == true) {
					second = false;
				}
			}


		}
	}
}
