/*
 * Handles a fork striking a player. If the victim holds the fry and isn't parrying face to face,
 * the fry goes to the player that owns the fork, and the victim is always sent Incapacitate.
 * Collisions need a solid collider, which Attack sets for the length of a poke.
 */
using UnityEngine;

public class ForkController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        // A parry only blocks while the two players face each other. If both face the same way,
        // the hit comes from behind and the fry still changes hands.
        if (coll.gameObject.tag == "PlayerOne")
        {
            if(coll.gameObject.GetComponent<PlayerOneController>().hasFry)
            {
                //give playertwo the fry
                //if player one is parrying, then receive immunity
                if (!coll.gameObject.GetComponent<PlayerOneController>().immune ||
                (((coll.gameObject.GetComponent<PlayerOneController>().immune) && ((GameObject.FindGameObjectWithTag("PlayerOne").GetComponent<PlayerOneController>().facingRight)
                == (GameObject.FindGameObjectWithTag("PlayerTwo").GetComponent<PlayerTwoController>().facingRight)))))
                {
                    transform.parent.GetComponent<PlayerTwoController>().hasFry = true;
                }
            }
            // This is sent whether or not the fry moved. Incapacitate makes its own immunity check
            // and clears the victim's fry if the stun lands.
            coll.gameObject.SendMessage("Incapacitate");
        }
        else if (coll.gameObject.tag == "PlayerTwo")
        {
            // Same rule as the branch above with the roles swapped, so this fork's parent must
            // carry a PlayerOneController.
            if (coll.gameObject.GetComponent<PlayerTwoController>().hasFry && (!coll.gameObject.GetComponent<PlayerTwoController>().immune
            || ((coll.gameObject.GetComponent<PlayerTwoController>().immune) && ((GameObject.FindGameObjectWithTag("PlayerOne").GetComponent<PlayerOneController>().facingRight)
                    == (GameObject.FindGameObjectWithTag("PlayerTwo").GetComponent<PlayerTwoController>().facingRight)))))
            {
                //give playerone the fry
                transform.parent.GetComponent<PlayerOneController>().hasFry = true;
            }
            coll.gameObject.SendMessage("Incapacitate");
        }
    }

}
