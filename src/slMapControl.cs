using UnityEngine;

/// <summary>
/// The map screen: what the level reads of it is the hero variant chosen (0 or 1) and the play mode.
/// </summary>
public class slMapControl : MonoBehaviour {
	public static int modePlayer;
	public static int modePlay;
}
