using UnityEngine;

//this class is needed to set manually the players in the "next step": this must happen when
//you click on the finish button that can be anywhere, also in place where gnomon controller
//can't remove the two groups of icons (see the relative RUN at the end of the Update in GnomonController.cs)
//in practice the collider2D of this class
//is a sort of "flooring" that set in game players ready to reach the button

//It is sufficient to have a collider is not needed to have a mesh rendered.
//the only thing to do is putting the tag on "Player" on the collider2D component.
//This collider is always on the Players spawn point

public class centroPath : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//monitor all the objects that have just stepped: we are interested only on players
	void OnTriggerEnter2D(Collider2D other) {
		// Only players are moved by this floor collider.
		if(other.gameObject.tag != "Player") {
			return;
		}

		//we are considering only the player that was on the spawn point: Centro is the name of the collider
		if(this.gameObject.name == "Centro") {
			other.transform.GetComponent<PlayerController>().moving = true;
		}
	}

}
