using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows the lock or the earned stars of level id of the selected stage; both indices are 1-based.
/// </summary>
public class LockerControlLevels : MonoBehaviour {

	public int id;
	//lockers icons set inactive or active
	public GameObject locker;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	//you win with three stars: they are set inactive when you are on page of levels selection and the level
	//is not completed, so they become active when you complete the level one star each time
	public GameObject whiteStar1;
	public GameObject whiteStar2;
	public GameObject whiteStar3;

	// Use this for initialization
	void Start () {
		if(GameState.stages[GameState.selectedStage - 1].levels[id - 1].locked == true) {
			locker.SetActive(true);
		}
		else {
			locker.SetActive(false);

			
			// Each earned star turns a white star off, so three images are always showing; a
			// locked level keeps the star objects as they were.
			if(GameState.stages[GameState.selectedStage - 1].levels[id - 1].stars == 0) {
				star1.SetActive(false);
				star2.SetActive(false);
				star3.SetActive(false);

				whiteStar1.SetActive(true);
				whiteStar2.SetActive(true);
				whiteStar3.SetActive(true);
			}
			else if(GameState.stages[GameState.selectedStage - 1].levels[id - 1].stars == 1) {
				star1.SetActive(true);
				star2.SetActive(false);
				star3.SetActive(false);

				whiteStar1.SetActive(false);
				whiteStar2.SetActive(true);
				whiteStar3.SetActive(true);
			}
			else if(GameState.stages[GameState.selectedStage - 1].levels[id - 1].stars == 2) {
				star1.SetActive(true);
				star2.SetActive(true);
				star3.SetActive(false);

				whiteStar1.SetActive(false);
				whiteStar2.SetActive(false);
				whiteStar3.SetActive(true);
			}
			else if(GameState.stages[GameState.selectedStage - 1].levels[id - 1].stars == 3) {
				star1.SetActive(true);
				star2.SetActive(true);
				star3.SetActive(true);

				whiteStar1.SetActive(false);
				whiteStar2.SetActive(false);
				whiteStar3.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
