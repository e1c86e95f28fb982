// Stand-in for EasyTouch (touch input): the three touch events that the scripts listen to, and
// Raise methods through which the host sends them as a finger would.
using System;
using UnityEngine;

public class Gesture {
	public Vector2 deltaPosition;
}

public static class EasyTouch {
	public static event Action<Gesture> On_TouchStart, On_TouchDown, On_TouchUp;

	public static void RaiseTouchStart () => On_TouchStart?.Invoke(new Gesture());

	/// <summary>The finger is held, moved by delta pixels since the last frame.</summary>
	public static void RaiseTouchDown (Vector2 delta) => On_TouchDown?.Invoke(new Gesture { deltaPosition = delta });

	public static void RaiseTouchUp () => On_TouchUp?.Invoke(new Gesture());
}
