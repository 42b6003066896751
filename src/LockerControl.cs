using UnityEngine;
using UnityEngine.UI;


public class LockerControl : MonoBehaviour {

	public int id;

	// Use this for initialization
	void Start () {
		// id is 1-based, so id 1 reads stages[0]; an id of 0 or one past the stage count throws.
		if(GameState.stages[id - 1].locked == true) {
			GetComponent<Image>().enabled = true;
		}
		else {
			GetComponent<Image>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
