using UnityEngine;

public class GravyController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Starts falling at 4 units per second; size is a uniform random scale from 1 to 2.
        rigidbody2D.velocity = new Vector3(0,-4,0);
        float rand = Random.Range(1f, 2f);
        transform.localScale = new Vector3(rand, rand, rand);
	}
	
	// Update is called once per frame	
	void Update () {
	}
    /// <summary>
    /// Runs every physics step while overlapping, so slowing and pickup repeat for as long as a
    /// player stands in it.
    /// </summary>
    void OnTriggerStay2D(Collider2D coll)
    {
        //it has reached the floor
        if(coll.gameObject.tag == "Floor")
        {
            //stop its movement and don't let it sink below the floor
            rigidbody2D.velocity = new Vector3(0, 0, 0); 
        }
        if (coll.gameObject.tag == "PlayerOne")
        {
            PlayerOneController p1Controller = coll.GetComponent<PlayerOneController>();
            //apply slow speed to player that touches the gravy
            if (!p1Controller.hasFry)
            {
                // Slowed to a tenth, 0.3 with the default speed; the fry holder is exempt.
                p1Controller.speed = GameConstants.PlayerSpeed / 10;
            }
            //if player touches the gravy and clicks the pickup button, you can pick up the gravy
            if (p1Controller.gravyPickUp && p1Controller.gravyCount < 100)
            {
                // Each scooped drop adds one to the meter, capped at 100, and this drop is
                // consumed.
                p1Controller.gravyCount++;
                p1Controller.UpdateGravyMeter();
                Destroy(gameObject);

            }
        }

        if (coll.gameObject.tag == "PlayerTwo")
        {
            PlayerTwoController p2Controller = coll.GetComponent<PlayerTwoController>();
            //apply slow speed to player that touches the gravy
            if (!p2Controller.hasFry)
            {
                p2Controller.speed = GameConstants.PlayerSpeed / 10;
            }
            //if player touches the gravy and clicks the pickup button, you can pick up the gravy
            if (p2Controller.gravyPickUp && p2Controller.gravyCount < 100)
            {
                p2Controller.gravyCount++;
                p2Controller.UpdateGravyMeter();
                Destroy(gameObject);
            }
        }
    }
}
