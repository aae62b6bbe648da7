using UnityEngine;

public class NomController : MonoBehaviour {

	// Use this for initialization
	public float speed = 1;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rises speed units per second regardless of frame rate.
		transform.position += new Vector3(0,Time.deltaTime * speed,0);
	}
}
