/*
 * Player two's version of the PlayerController hooks, reading joystick 2 and the Horizontal2 and
 * Gravy2 axes. The logic matches player one's except for the starting direction, the meter it
 * updates, the score order in its win text, and a pickup release that also runs while eating.
 */
using UnityEngine;


/*player two operates the same as player one, however here are the inputs*/
public class PlayerTwoController : PlayerController {
	
	// Use this for initialization
	protected override void Start () {
		base.Start();
		// Starting left while player one starts right puts the pair face to face, which is what
		// the parry check tests.
		facingRight = false;
		// UpdateGravyMeter swaps the sprite of the object tagged PTwoMeter.
		gravyMeter = GameObject.FindGameObjectWithTag("PTwoMeter");
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}

	protected override void WinCondition()
	{
		//if you eat the fry for like X seconds you win
		if (eating)
		{
			// Ticks only while eating, and any stop resets it to zero, so a 4.5 second win needs
			// one unbroken bite.
			fryTimer += Time.deltaTime;
			if (fryTimer >= GameConstants.FryTimer)
			{
				// Setting the shared flag halts both controllers' gameplay hooks from the next
				// frame on.
				GameConstants.GameOver = true;
				
				
				Debug.Log("Player 2 wins!!");
				GameConstants.PlayerTwoScore++;


				GameObject hud = GameObject.FindGameObjectWithTag("HUD");
				hud.transform.position = new Vector3(0, 0 ,0);

				GameObject endGameText = GameObject.FindGameObjectWithTag("EndGameText");
				endGameText.GetComponent<GUIText>().text = "Player 2 wins this round!!" ;

				if (GameConstants.PlayerTwoScore >= 3)
				{
					
					// Player two's score comes first here, for example "Player 2 wins 3-2!!".
					endGameText.GetComponent<GUIText>().text = "Player 2 wins " + GameConstants.PlayerTwoScore + "-" + GameConstants.PlayerOneScore + "!!" ;
					
				}

			}
		}
	}

	
	
	protected override void Movement() {
		if (!eating && !stunned)
		{
			if (Input.GetAxis("Horizontal2") > 0.1)
			{
				
				moving = true;
				// Written to tmpPos, which base.Update copies back to the transform after every
				// hook has run.
				tmpPos.x += speed * Time.deltaTime;
				if (!facingRight)
				{
					facingRight = !facingRight;
					
					Vector3 theScale = transform.localScale;
					theScale.x *= -1;
					transform.localScale = theScale;
				}
			}
			if (Input.GetAxis("Horizontal2") < -0.1)
			{
				moving = true;
				tmpPos.x -= speed * Time.deltaTime;
				if (facingRight)
				{
					facingRight = !facingRight;
					
					Vector3 theScale = transform.localScale;
					theScale.x *= -1;
					transform.localScale = theScale;
					
				}
			}
		}
	}
	
	protected override void Jump() {
		//the player has to be on the ground to jump
		if (!stunned && grounded)
		{
			if(Input.GetKeyDown (KeyCode.Joystick2Button0))
			{
				
				//resets the player's veloctity to prevent early jump sequence
				if (rigidbody2D.velocity.y < 0)
				{
					
					// Clearing only a downward y velocity keeps the jump from being shortened when
					// the player is still falling onto the ground.
					Vector2 tmpVelocity = rigidbody2D.velocity;
					tmpVelocity.y = 0;
					GetComponent<Rigidbody2D>().velocity = tmpVelocity;
				}
				GetComponent<Rigidbody2D>().AddForce (new Vector3(0, GameConstants.PlayerJumpForce, 0));
				Instantiate(Resources.Load ("Prefabs/Sounds/Jump"), GameConstants.CamPos, Quaternion.identity);
			}
			
		}
	}
	
	protected override void Attack() {
		if (!stunned && Input.GetKeyDown (KeyCode.Joystick2Button2) && canAttack && !eating)
		{
			canAttack = false;
			attacking = true;
			immune = true;
			// A solid fork collider lets ForkController's collision fire. StopAttacking makes it a
			// trigger again after 0.2 seconds.
			fork.GetComponent<BoxCollider2D>().isTrigger = false;
			Invoke ("StopAttacking", GameConstants.PlayerAttackTime);
			Invoke ("AllowAttack", GameConstants.PlayerAttackTime * 5);
			Invoke ("RemoveImmunity", GameConstants.PlayerAttackTime);

			Instantiate(Resources.Load ("Prefabs/Sounds/Swing"), GameConstants.CamPos, Quaternion.identity);
			
		}
	}
	
	protected override void PickUp() {
		
		if (!eating && !stunned && !hasFry && Input.GetAxis("Gravy2") != 0)
		{
			gravyPickUp = true;
		}
		
		// Unlike player one's controller, this release also runs while eating.
		if (!stunned && Input.GetAxis("Gravy2") < .1f)
		{
			gravyPickUp = false;
		}
	}
	
	protected override void Spray() {
		
		// The gravyCount > 0 test stops the count at zero. Each held frame spends one unit and
		// spawns one gravy just above the player.
		if (!eating && !stunned && hasFry && Input.GetAxis("Gravy2") != 0 && gravyCount > 0)
		{
			gravyCount--;
			Instantiate (gravy, transform.position + new Vector3(0,.1f,0), Quaternion.identity);
			UpdateGravyMeter();
		}
	}
	
	protected override void Eat() {
		//if you have the fry, you can either start to eat it, or stop eating it.
		//if you drop the fry, you should stop eating as well
		if (!stunned && hasFry)
		{
			if (Input.GetKeyDown(KeyCode.Joystick2Button4) || Input.GetKeyDown(KeyCode.Joystick2Button5))
			{
				StartFryTimer();
				
			}
		}
		//if you let go of the bumper
		//you jump
		if (Input.GetKeyUp(KeyCode.Joystick2Button4) || Input.GetKeyUp(KeyCode.Joystick2Button5) || rigidbody2D.velocity.y > 0)
		{
			// An upward y velocity from a jump or spring also ends eating, so the bite only counts
			// while not rising.
			StopFryTimer();
			
		}
	}
	
	protected override void UpdateAnimation()
	{
		anim.SetBool("Moving", moving);
		anim.SetBool("Poking", attacking);
		anim.SetBool("Sweeping", gravyPickUp);


	}
	
	protected override void CheckEndGameButton()
	{
		if (Input.GetKeyDown(KeyCode.Joystick2Button7) && GameConstants.GameOver)
		{

			if (GameConstants.PlayerOneScore == 3 || GameConstants.PlayerTwoScore == 3)
			{
				Application.LoadLevel("Credits");
			}
			else
			{
				// The chosen stage number is stored in GameConstants.level before the scene loads.
				GameConstants.level = Random.Range(1,4);
				Application.LoadLevel("Stage" + GameConstants.level.ToString());
				
			}
		}
	}

	protected override void SetUpPoints()
	{
		// Each point sprite fills once the score reaches its number, so a score of 2 fills the
		// first two.
		if (GameConstants.PlayerTwoScore >= 1)
		{
			point1.GetComponent<SpriteRenderer>().sprite = filledPoint;
		}
		if (GameConstants.PlayerTwoScore >= 2)
		{
			point2.GetComponent<SpriteRenderer>().sprite = filledPoint;
		}
		
		if (GameConstants.PlayerTwoScore >= 3)
		{
			point3.GetComponent<SpriteRenderer>().sprite = filledPoint;
		}
	}
}
