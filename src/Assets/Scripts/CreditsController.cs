using UnityEngine;

public class CreditsController : MonoBehaviour {

	// Use this for initialization

	private bool changePage;

	void Start () {
        // Start is ignored for 2 seconds; Invoke finds AllowChangePage by name, so renaming it
        // breaks silently.
        Invoke("AllowChangePage", 2f);
	}
	
	// Update is called once per frame
	void Update () {
        if (changePage)
        {
            if (Input.GetKeyDown(KeyCode.Joystick1Button7) || Input.GetKeyDown(KeyCode.Joystick2Button7))
            {
                Application.LoadLevel("MainMenu");
            }
        }
	}

    void AllowChangePage()
    {
        changePage = true;
    }
}
