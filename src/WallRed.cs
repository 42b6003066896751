using UnityEngine;

/// <summary>
/// Red wall that plays its sound and starts its "Active" animation on any collision, not only with
/// players.
/// </summary>
public class WallRed : MonoBehaviour {
	public AudioClip myClip;
	public bool hit;

	// Use this for initialization
	void Start () {
		hit = false;
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnCollisionEnter2D(Collision2D other)
    {
        Dbg.Trace(", collision with Wall Red (" + this.name + ") - Player: " + other.gameObject.name);
        AudioSource.PlayClipAtPoint(myClip, transform.position);
        GetComponent<Animator>().SetBool("Active", true);
		// Stays true from the first hit on; nothing here resets it.
		hit = true;
    }
}
