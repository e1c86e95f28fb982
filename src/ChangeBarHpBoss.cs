/*
 * Shows the boss hp fraction on a fill sprite.
 */
using UnityEngine;

public class ChangeBarHpBoss : MonoBehaviour {
	public UISprite _bar;
	

	public void ChangeValue (float value) {
		// BosControl passes hp/hpOri, so 1 is full.
		_bar.fillAmount=value;
			
	}
}
