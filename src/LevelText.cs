/*
 * Labels the ten level buttons of the selection screen once, when the component starts, using the
 * stage stored in GameState.selectedStage. Stage n gives buttons l1 to l10 the texts Liv.
 * 10(n-1)+1 to Liv. 10n, so stage 3 shows Liv. 21 to Liv. 30.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelText : MonoBehaviour {
	
	//view 10 buttons
	public Text l1;
	public Text l2;
	public Text l3;
	public Text l4;
	public Text l5;
	public Text l6;
	public Text l7;
	public Text l8;
	public Text l9;
	public Text l10;


	// Use this for initialization
	void Start () {
		// Only stages 1 to 6 have a case; any other value matches none, and the labels keep the
		// text they had in the scene.
		switch (GameState.selectedStage)
		{
			case 1:
				l1.text = "Liv. 1";
				l2.text = "Liv. 2";
				l3.text = "Liv. 3";
				l4.text = "Liv. 4";
				l5.text = "Liv. 5";
				l6.text = "Liv. 6";
				l7.text = "Liv. 7";
				l8.text = "Liv. 8";
				l9.text = "Liv. 9";
				l10.text = "Liv. 10";
				break;
			case 2:
				l1.text = "Liv. 11";
				l2.text = "Liv. 12";
				l3.text = "Liv. 13";
				l4.text = "Liv. 14";
				l5.text = "Liv. 15";
				l6.text = "Liv. 16";
				l7.text = "Liv. 17";
				l8.text = "Liv. 18";
				l9.text = "Liv. 19";
				l10.text = "Liv. 20";
				break;
			case 3:
				l1.text = "Liv. 21";
				l2.text = "Liv. 22";
				l3.text = "Liv. 23";
				l4.text = "Liv. 24";
				l5.text = "Liv. 25";
				l6.text = "Liv. 26";
				l7.text = "Liv. 27";
				l8.text = "Liv. 28";
				l9.text = "Liv. 29";
				l10.text = "Liv. 30";
				break;
			case 4:
				l1.text = "Liv. 31";
				l2.text = "Liv. 32";
				l3.text = "Liv. 33";
				l4.text = "Liv. 34";
				l5.text = "Liv. 35";
				l6.text = "Liv. 36";
				l7.text = "Liv. 37";
				l8.text = "Liv. 38";
				l9.text = "Liv. 39";
				l10.text = "Liv. 40";
				break;
			case 5:
				l1.text = "Liv. 41";
				l2.text = "Liv. 42";
				l3.text = "Liv. 43";
				l4.text = "Liv. 44";
				l5.text = "Liv. 45";
				l6.text = "Liv. 46";
				l7.text = "Liv. 47";
				l8.text = "Liv. 48";
				l9.text = "Liv. 49";
				l10.text = "Liv. 50";
				break;
			case 6:
				l1.text = "Liv. 51";
				l2.text = "Liv. 52";
				l3.text = "Liv. 53";
				l4.text = "Liv. 54";
				l5.text = "Liv. 55";
				l6.text = "Liv. 56";
				l7.text = "Liv. 57";
				l8.text = "Liv. 58";
				l9.text = "Liv. 59";
				l10.text = "Liv. 60";
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
