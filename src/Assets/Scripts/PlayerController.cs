using UnityEngine;

//base class
/*all common variables and actions. Unique actions will be in 
the child scripts. that way it's less code and easy to find where things are*/
public class PlayerController : MonoBehaviour {

	//unique attributes
	public float speed = GameConstants.PlayerSpeed;
	public GameObject fork;
	public GameObject halo;
	public int gravyCount = 100;
	public bool action = true;
	public bool canAttack = true;
	public bool canSpring = true;
	public GameObject point1;
	public GameObject point2;
	public GameObject point3;

	public Sprite filledPoint;
	public Sprite emptyPoint;
	
	//common attributes
	public bool gravyPickUp;
	public bool hasFry;
	public bool stunned;
	public bool immune;
	protected bool attacking;
	protected bool eating;
	protected bool eatingNom = true;
	protected bool nomAngle = true;
	protected float fryTimer;
	protected bool moving;
	public bool facingRight;
	protected Vector3 tmpPos;
	protected bool grounded;
	protected bool spring;

	//keep track of ground
	protected float groundRadius = .01f;
	public Transform groundCheck;
	public LayerMask whatIsGround;
	public LayerMask whatIsSpring;

	//head checking
	protected bool jumpOnHead;
	protected float headRadius = .01f;
	public Transform headCheck; 
	public LayerMask playerTwo;

	//To be cloned:
	protected Object gravy;
	protected Object nom;

	//for the gravy object, need to be able to destroy it at the correct time
	private GameObject gravyClone;
	protected GameObject gravyMeter;

	//the most recently spawned nom
	private GameObject nomClone;


	//animation variables
	protected Animator anim;

	/// <summary>
	/// Subclasses call this first, then set anim and gravyMeter, which later calls rely on.
	/// </summary>
	protected virtual void Start () {
		//initialize common variables
		gravy = Resources.Load ("Prefabs/Gravy");
		nom = Resources.Load("Prefabs/Nom");
		SetUpPoints();

		// Each stage load clears the previous round's game over flag.
		GameConstants.GameOver = false;
	}
	
	protected virtual void Update () {
		if (!GameConstants.GameOver)
		{
			//common pieces to the update call
			moving = false;

			//this is used to get around the fact that a transform.translate call doesn't combine
			tmpPos = transform.position;
			grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
			spring = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsSpring);

			if (spring && canSpring)
			{
				// Vertical speed is zeroed first so the bounce height does not depend on fall
				// speed; canSpring blocks a repeat for 0.2 seconds while still on the spring.
				canSpring = false;
				Vector3 tmp = rigidbody2D.velocity;
				tmp.y = 0;
				rigidbody2D.velocity = tmp;
				rigidbody2D.AddForce(new Vector3(0, GameConstants.PlayerJumpForce * 1.5f, 0));
				Invoke("AllowSpring", .2f);

				if(action)
				{
					Instantiate(Resources.Load("Prefabs/Sounds/Jump"), GameConstants.CamPos, Quaternion.identity);
				}
				
			}
			//check win and lose conditions
			WinCondition();

			//if i have fry, don't reset the speed(it will either be ran speed or slow speed)
			if (!hasFry)
			{
				// Full speed is restored only when not in gravy and not scooping.
				if(Physics2D.Raycast(transform.position, new Vector2(0,0), .1f, GameConstants.GravyLayerMask).collider == null)
				{
					if (!gravyPickUp)
					{
						speed = GameConstants.PlayerSpeed;
					}
				}
			}

			//operations performed in movement
			Movement();
			//operations necessary to jumping. sound handled here
			Jump();

			Attack();
			PickUp();
			Spray();
			Eat();
			CheckEating();
			UpdateAnimation();
			UpdateHalo();

			// Stunned players are kinematic, so gravity is off and the fall is driven by hand at 3
			// units per second.
			if (rigidbody2D.isKinematic)
			{
				//while stunned, keep falling unless on the ground or a spring
				if(!spring && !grounded)
				{
					rigidbody2D.velocity = new Vector3(0,-3,0);
				}
				else
				{
					rigidbody2D.velocity = new Vector3(0,0,0);
				}
			}

			//if back and start are pressed, go to the credits
			if ((Input.GetKey(KeyCode.Joystick1Button6) && Input.GetKey(KeyCode.Joystick1Button7)) || (Input.GetKey(KeyCode.Joystick2Button6) && Input.GetKey(KeyCode.Joystick2Button7)))
			{
				Application.LoadLevel("Credits");
			}
			
			// Movement changes tmpPos; writing it back last overwrites any position change made
			// earlier this frame.
			transform.position = tmpPos;
		}

		else
		{
			// After game over, gameplay stops, only the continue button is read and immune is held
			// on.
			CheckEndGameButton();
			immune = true;
		}

	}



	//Done in inherited class
	protected virtual void WinCondition() {}
	protected virtual void Movement() {}
	protected virtual void Jump() {}
	protected virtual void Attack() {}
	protected virtual void PickUp() {}
	protected virtual void Spray() {}
	protected virtual void Eat() {}
	protected virtual void UpdateAnimation() {}
	protected virtual void CheckEndGameButton() {}
	protected virtual void SetUpPoints() {}

	public void CheckEating()
	{
		if (eating && eatingNom)
		{
			// While eating, a nom rises every 0.3 seconds, tilted 10 to 25 degrees alternately
			// each way and scaled to 40 to 100 percent.
			nomClone = Instantiate(nom, transform.position + new Vector3(0, 1, 0), Quaternion.identity) as GameObject;
			float randomSize = Random.Range(.4f, 1f);

			if (nomAngle)
			{
				nomClone.transform.Rotate(new Vector3(0, 0, Random.Range(10f, 25f)));

			}
			else
			{
				nomClone.transform.Rotate(new Vector3(0, 0, -1 * Random.Range(10f, 25f)));
			}
			Vector3 tmp = nomClone.transform.localScale;
			tmp.x *=  randomSize;
			tmp.y *= randomSize;
			nomClone.transform.localScale = tmp;
			nomAngle = !nomAngle;
			
			eatingNom = false;
			Invoke("AllowNom", 0.3f);
		}
	}

	private void AllowNom()
	{
		eatingNom = true;
	}

	//updates the displayed gravy meter
	public void UpdateGravyMeter()
	{
		if (gravyCount > 0)
		{
			// The meter sprite is only swapped when the count is a multiple of 5, named by that
			// count, so 95 selects cd_95_red; at zero or below the empty sprite is used.
			if((((float)gravyCount/100) * 100) % 5 == 0)
			{
				gravyMeter.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/GravyMeter/cd_" + (((float)gravyCount/100) * 100 / 5 * 5).ToString() + "_red") ;
			}
		}
		else
		{
			gravyMeter.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/GravyMeter/cd_0_red") ;
		}

	}

	private void StopAttacking()
	{
		attacking = false;
		fork.GetComponent<BoxCollider2D>().isTrigger = true;

	}

	private void AllowAttack()
	{
		canAttack = true;
	}

	private void AllowAction()
	{
		action = true;
		stunned = false;
		rigidbody2D.isKinematic = false;
		anim.SetBool("Dead", false);
	}

	private void AllowSpring()
	{
		canSpring = true;
	}
	private void RemoveImmunity()
	{
		immune = false;
	}

	protected void StartFryTimer()
	{
		fryTimer = 0f;
		eating = true;
		anim.SetBool("Eating", true);
	}

	protected void StopFryTimer()
	{
		fryTimer = 0f;
		eating = false;
		anim.SetBool("Eating", false);
	}

	/// <summary>
	/// Blocked when already stunned, or when immune and facing the attacker; otherwise stuns for
	/// PlayerStunTime, 3 seconds, and drops the fry.
	/// </summary>
	public void Incapacitate()
	{
		//if not already stunned, and not immune, or immune but hit from behind
		if (!stunned && (!immune ||
		    (((immune) && ((GameObject.FindGameObjectWithTag("PlayerOne").GetComponent<PlayerOneController>().facingRight) == (GameObject.FindGameObjectWithTag("PlayerTwo").GetComponent<PlayerTwoController>().facingRight))))))
		{
			//stun for X seconds
			action = false;
			stunned = true;
			// Resets the eat timer, so a stunned player loses progress toward winning.
			StopFryTimer();
			
			if (hasFry)
			{
				hasFry = false;
			}
			
			//play stun animation
			anim.SetBool("Dead", true);
			
			// Kinematic so physics cannot push the player while stunned; AllowAction undoes this.
			rigidbody2D.isKinematic = true;
			
			Invoke("AllowAction", GameConstants.PlayerStunTime);
		}
		else
		{
			//play sound effect()
			Instantiate(Resources.Load ("Prefabs/Sounds/Parry"), GameConstants.CamPos, Quaternion.identity);
		}
	}


	void OnTriggerEnter2D(Collider2D coll) {
		if(coll.tag == "Fry")
		{
			// Touching a Fry pickup removes it and gives this player the fry.
			Destroy(coll.gameObject);
			hasFry = true;
		}
	}

	private void UpdateHalo()
	{
		if (hasFry)
		{
			halo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Halo");
			// Holding the fry always gives full speed, overriding gravy slowing.
			speed = GameConstants.PlayerSpeed;
		}
		else
		{
			halo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("");
		}
	}




}
