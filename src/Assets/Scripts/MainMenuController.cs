/*
 * Main menu. It zeroes both scores, opens HowToPlay on button 7 after two seconds, and quits on
 * Escape at any time.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	// Use this for initialization
	private bool changePage;
	void Start () {
		Invoke("AllowChangePage", 2f);
		// The scores are statics that survive scene loads, so a new match must start from zero
		// here.
		GameConstants.PlayerOneScore = 0;
		GameConstants.PlayerTwoScore = 0;

	}
	
	// Update is called once per frame
	void Update () {
		if (changePage){
			if(Input.GetKeyDown(KeyCode.Joystick1Button7) || Input.GetKeyDown(KeyCode.Joystick2Button7))
			{
				Application.LoadLevel("HowToPlay");
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	
	}

	void AllowChangePage()
	{
		changePage = true;
	}
}
