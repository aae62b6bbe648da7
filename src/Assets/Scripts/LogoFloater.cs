/*
 * Bobs the object between its start height and 0.7 units below it, at 0.2 units per second.
 */
using UnityEngine;

public class LogoFloater : MonoBehaviour {

	private Vector3 initPosition;
	private bool goingDown = true;
	private float speed = .2f;
	
	void Start () {
		initPosition = transform.position;
	}

	// Update is called once per frame
	void Update () {


		if(goingDown)
		{
			float initY = initPosition.y - .7f;
			// The direction flips only after a bound is passed, so the logo overshoots by up to
			// one frame's step.
			if(transform.position.y < initY)
			{
				goingDown = !goingDown;
			}
			else
			{
				transform.position -=  new Vector3(0, Time.deltaTime * speed, 0);
			}
		}
		else
		{
			if(transform.position.y > initPosition.y)
			{
				goingDown = !goingDown;
			}
			else
			{
				transform.position +=  new Vector3(0, Time.deltaTime * speed, 0);
			}
		}
	
	}
}
