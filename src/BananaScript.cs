/*
 * Handles a banana pickup: when a collider tagged Player enters its trigger, it logs the player's
 * input kind, plays a sound, starts the animation, adds 300 points and turns off its own collider.
 */
using UnityEngine;

public class BananaScript : MonoBehaviour {

	public AudioClip  myClip;

    private Animator animator;
	public bool startAnim;
	
	void Awake()
	{
		animator = GetComponent<Animator>();
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
			
			// Only the log message differs between these two branches.
			if (other.gameObject.GetComponent<PlayerController>().usesKeyboard) {
				Dbg.Trace(", Banana taken by player Keyboard: " + name);
            } else {
             	Dbg.Trace(", Banana taken by player Gnomon: " + name);
            }
			AudioSource.PlayClipAtPoint(myClip,transform.position);
			animator.SetBool ("GOO", true);
			startAnim = true;
			GameState.points+= 300;
			
			//must disable collider because animation will pop out otherwise afterwards
			gameObject.GetComponent<Collider2D>().enabled = false;
        }
    }

	
}
