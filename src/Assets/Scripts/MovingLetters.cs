/*
 * Makes a letter jitter in small random steps around its start position, leaving a trail of fading
 * copies. Move runs on a random repeating timer, clones the letter and then steps it. Each clone
 * is flagged fading, drawn behind in the background colour, and destroyed once its alpha reaches
 * 0.1.
 */
using UnityEngine;

public class MovingLetters : MonoBehaviour {

	// Use this for initialization
	private float initialX;
	private float initialY;

	private Vector3 currVelocity;

	private float maxDistance;

	public float r;
	public float g;
	public float b;

	public float r_bg;
	public float g_bg;
	public float b_bg;
	
	private GameObject clone;

	public bool fading;

	void Start () {
		initialX = transform.position.x;
		initialY = transform.position.y;

		float x = 1f;
		float y = 1f;

		if (Random.Range(0,2) == 0)
		{
			x = -1f;
		}

		if (Random.Range(0,2) == 0)
		{
			y = -1f;
		}

		// Each axis gets a random sign and a step of 0.05 to 0.07 units per Move call.
		currVelocity = new Vector3(x * Random.Range(0.05f, 0.07f), y * Random.Range(0.05f, 0.07f), 0);




		// Clones run this too, but their Move never steps or clones.
		InvokeRepeating("Move", Random.Range(0.5f, 1.5f), Random.Range(0.3f, 0.7f));
	}
	
	// Update is called once per frame
	void Update () {

		if(!fading)
		{
			GetComponent<SpriteRenderer>().sortingOrder = 1;
		}

		else
		{
			GetComponent<SpriteRenderer>().sortingOrder = 0;
		}
		GetComponent<SpriteRenderer>().color = new Color(r,g,b,GetComponent<SpriteRenderer>().color.a);
		if (fading)
		{
			Color tmpcolor = GetComponent<SpriteRenderer>().color;
			// Alpha drops by one per second from the copied value, so a fully opaque clone lasts
			// about 0.9 seconds.
			tmpcolor = new Color(r_bg, g_bg, b_bg, tmpcolor.a - Time.deltaTime);
			GetComponent<SpriteRenderer>().color = tmpcolor;
			if (tmpcolor.a <= 0.1)
			{
				Destroy(gameObject);
			}
		}
	
	}


	float FindDistance()
	{
		Vector3 currPos = transform.position;
		return Mathf.Sqrt((Mathf.Pow(currPos.x - initialX, 2)) + Mathf.Pow(currPos.y - initialY, 2));
	}

	void Move()
	{
		if (FindDistance() > 0.15f)
		{
			// Reversing both axes once the letter is more than 0.15 units from its start keeps it
			// near its origin.
			currVelocity = new Vector3(currVelocity.x * -1f, currVelocity.y * -1f,0);
		}

		if(!fading)
		{
			clone = (GameObject)Instantiate(gameObject);
			clone.GetComponent<MovingLetters>().fading = true;
			transform.position += currVelocity;
		}
	}
}
