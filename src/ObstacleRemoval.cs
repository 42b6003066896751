using UnityEngine;

/// <summary>
/// Green wall that stops a player once: like WallRed it plays its sound and is marked hit, and then
/// the obstacle is removed, its collider disabled and its sprite hidden.
/// </summary>
public class ObstacleRemoval : MonoBehaviour {
	public AudioClip myClip;
	public bool hit;

	void OnCollisionEnter2D(Collision2D other)
	{
		Dbg.Trace(", collision with Wall Green (" + this.name + ") - Player: " + other.gameObject.name);
		AudioSource.PlayClipAtPoint(myClip, transform.position);
		hit = true;
		GetComponent<Collider2D>().enabled = false;
		GetComponent<SpriteRenderer>().enabled = false;
	}
}
