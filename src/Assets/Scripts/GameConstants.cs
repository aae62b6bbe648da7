using UnityEngine;

public class GameConstants : MonoBehaviour {

    //Layer masks
    public static int FloorLayerMask = 256;
    /// <summary>
    /// Single-bit masks: 256 is 1&lt;&lt;8, 512 is 1&lt;&lt;9, 1024 is 1&lt;&lt;10.
    /// </summary>
    public static int PlayerLayerMask = 512;
    public static int GravyLayerMask = 1024;

    //Initial constants for speed and force
    public static float PlayerSpeed = 3f;
    /// <summary>
    /// Springs apply 1.5 times this, 562.5.
    /// </summary>
    public static float PlayerJumpForce = 375f;
    public static float PlayerAttackTime = 0.2f;
    public static float PlayerStunTime = 3f;

    //Keep track of player points
    public static int PlayerOneScore = 0;
    /// <summary>
    /// Static fields survive scene loads, so scores carry across rounds until the main menu resets
    /// them.
    /// </summary>
    public static int PlayerTwoScore = 0;

    //Keep track of whether someone has won or not
    public static bool GameOver = false;

    //keep track of how much time the fry gets eaten for before someone wins
    public static float FryTimer = 4.5f;

    //keep track of the current stage
    public static int level = 2;

    //initial camera position
    public static Vector3 CamPos = new Vector3(0f, 0f, -10f);

}
