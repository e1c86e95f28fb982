// Stand-in for NGUI (UI widgets): a sprite's fill and sprite name, a label's text. It draws nothing.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public float fillAmount = 1;
	public string spriteName;
}

public class UILabel : MonoBehaviour {
	public string text = "";
}
