using System;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;



	/// <summary>
	/// Slides a player one whole direction at a time: a move sets a constant velocity and ends only
	/// when a collision stops the body and makes it kinematic again.
	/// </summary>
	public class PlayerController : MonoBehaviour {
		public bool moving; 
		public GameObject finishButton;
		public bool usesKeyboard;
		
		public Direction dir; 
		public Direction lastMove; 
		private int velocity;

		public bool notChange;
		public bool tapis;

		void Awake() {
			// 200 units per second along one axis; the tapis tiles use the same speed so a
			// redirected player keeps its pace.
			velocity = 200;
			moving = false;
			tapis = false;
			notChange = true;
			GetComponent<Rigidbody2D>().freezeRotation = true;
			//if is the keyboard' player changes sprite
			if(usesKeyboard == false) {
				gameObject.GetComponent<SpriteRenderer>().sprite = GameState.player1Sprite;
			}
			else {
				gameObject.GetComponent<SpriteRenderer>().sprite = GameState.player2Sprite;
			}
		}

		void Update() {
			// A new arrow key is read only when the player is at rest and the game is not paused,
			// so one slide cannot be redirected halfway.
			if (!moving && !GameState.pauseGame) {
				
				if (usesKeyboard == true) {
					if (Input.GetKeyDown(KeyCode.RightArrow))
					{

						movePlayer(Direction.right);
						Dbg.Trace(", Player Keyboard moves right");
					}
					else if (Input.GetKeyDown(KeyCode.LeftArrow))
					{
						movePlayer(Direction.left);
						Dbg.Trace(", Player Keyboard moves left");
					}
					else if (Input.GetKeyDown(KeyCode.UpArrow))
					{
						movePlayer(Direction.up);
						Dbg.Trace(", Player Keyboard moves up");
					}
					else if (Input.GetKeyDown(KeyCode.DownArrow))
					{
						movePlayer(Direction.down);
						Dbg.Trace(", Player Keyboard moves down");
					}
				}
			}

			// Arrow presses during a slide are only logged, never queued.
			if (moving && !GameState.pauseGame)
			{ 
					if (usesKeyboard == true) {
						if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow)) {
							Dbg.Trace(", click on keyboard arrow while player 2 is moving");
						}
					}
			}
		}

		//code relative to collisions: a player continue to move until it collides with an obstacle, goes back one tile and re-positions itself
		void OnCollisionEnter2D( Collision2D other ) {
			// Tapis tiles handle the player themselves, so hitting one must not run the
			// stop-and-realign logic below.
			if (other.gameObject.tag == "SpecialTile") {	//tapis branch
				return;
			}

			if(other.gameObject.tag == "Player"){
				Dbg.Trace(", Collision between players");
				//sit both players still...
				transform.Translate(0f, 0f, 0f);
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				other.gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
				other.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
				if(this.name.StartsWith("Player1") && moving) {
					notChange  = false;
				}
			}

        	// The correction runs only once physics has already zeroed the velocity, and never for
        	// buttons or bananas, which do not stop a slide.
        	if (other.gameObject.tag != "Button" && other.gameObject.tag != "Banana" && gameObject.GetComponent<Rigidbody2D>().velocity == Vector2.zero)
        	{
            	if(moving) {
                	//let's correct players' position
                	int offset = 6;
                	transform.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
                	if(dir == Direction.right) {
                		transform.Translate(-offset, 0f, 0f);
                	}
                	else if(dir == Direction.left) {
                		transform.Translate(offset, 0f, 0f);
                	}
                	else if(dir == Direction.up) {
                		transform.Translate(0f, -offset, 0f);
                	}
                	else if(dir == Direction.down) {
                		transform.Translate(0f, offset, 0f);
                	}
            	}
            
            	//the gnomon controller will make change it (="false") on the first if if there is another player on the left, right, up, down
            	//while it never come on the second if if a player saves the finish button
            	//notice that I have insert a check if it is the keyboard player otherwise it never wins clicking the button...
            	if(this.name.StartsWith("Player1") && moving) {
                	notChange = false;
            	}
        	}

        	//"escipe" from the "While" cycle at the end of movePlayer
        	moving = false;
        	gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			tapis = false;

        	if(other.gameObject.tag == "Player") {
				// The other player is frozen too, so two players pushing each other cannot keep
				// sliding.
				other.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
				other.gameObject.GetComponent<PlayerController>().tapis = false;
				
				if(usesKeyboard == false) {
					notChange = false;
				}
			}
		}
		
		public enum Direction
		{
			right, 
			left, 
			up, 
			down,
			none,
		}

		/// <summary>
		/// Sets lastMove and dir before the velocity; spirals and tapis tiles read them to know the
		/// travel direction. A none direction leaves the body non-kinematic with its velocity
		/// unchanged.
		/// </summary>
		public void movePlayer(Direction direction) { 
			moving = true; 
			// The body has to be dynamic for the velocity set below to move it.
			gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
			lastMove = direction;
			dir = direction;
			//not rotate player sprite:
			transform.GetComponent<Rigidbody2D>().freezeRotation = true;
			if(direction == Direction.right) {
				transform.GetComponent<Rigidbody2D>().velocity = Vector2.right * velocity;
			}
			else if(direction == Direction.left) {
				transform.GetComponent<Rigidbody2D>().velocity = Vector2.left * velocity;
			}
			else if(direction == Direction.up) {
				transform.GetComponent<Rigidbody2D>().velocity = Vector2.up * velocity;
			}
			else if(direction == Direction.down) {
				transform.GetComponent<Rigidbody2D>().velocity = Vector2.down * velocity;
			}

			//tapis branch: the player start its movement
			moving = true;

		}
	}
