using UnityEngine;

/// <summary>
/// A pickup: used up when the hero takes it.
/// </summary>
public class itemcontrol : MonoBehaviour {
	public void ChangePlayer () {
		Destroy(gameObject);
	}
}
