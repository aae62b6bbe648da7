/*
 * Shows the control list. After a two second delay, button 7 on either pad starts a random stage.
 */
using UnityEngine;

public class HowToPlayController : MonoBehaviour {

	public GUIText howToPlay;
	private bool changePage;

	// Use this for initialization
	void Start () {
		howToPlay.text = "~ CONTROLS ~\n\n" +
			"-Left Analog Joystick: Move\n" + 
			"-A: Jump\n" +
			"-X: Poke\n" +
			"-Right/Left Bumper: Eat fry\n" +
			"-Right/Left Trigger: Spray/Scoop gravy";


			Invoke("AllowChangePage", 2f);
	}
	
	// Update is called once per frame
	void Update () {

		if (changePage){
			if(Input.GetKeyDown(KeyCode.Joystick1Button7) || Input.GetKeyDown(KeyCode.Joystick2Button7))
			{
				// Random.Range with ints excludes the upper bound, so this loads Stage1, Stage2 or
				// Stage3.
				string rand = Random.Range(1,4).ToString();
				Application.LoadLevel("Stage" + rand);
			}
		}
	}

	void AllowChangePage()
	{
		changePage = true;
	}
}
