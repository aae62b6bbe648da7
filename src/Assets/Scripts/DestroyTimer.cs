/*
 * Destroys its own game object destroyTimer seconds after the object starts.
 */
using UnityEngine;

public class DestroyTimer : MonoBehaviour {

	// Use this for initialization
	public float destroyTimer;
	void Start () {
        Invoke("destroy", destroyTimer);
	}

    void destroy()
    {
        Destroy(gameObject);
    }
}
