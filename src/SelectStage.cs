using UnityEngine;
using UnityEngine.UI;

public class SelectStage : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{}

	public void click(int i)
	{
		// The button index i is 1-based, so stage i reads stages[i-1]; i of 0 falls outside the
		// array.
		if (!GameState.stages[i-1].locked)
		{	
			// Stored before loading so the Levels scene can read which stage was chosen.
			GameState.selectedStage = i;
			Dbg.Trace(", Stage Selected: "+GameState.selectedStage);	
			
			GameState.actualScene = "Levels";
			Application.LoadLevel("Levels");
		}
	}	


}
