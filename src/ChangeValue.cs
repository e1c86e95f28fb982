/*
 * Fills a bar according to how far a chosen child sits between child 1 and maxBar on the x axis.
 */
using UnityEngine;

public class ChangeValue : MonoBehaviour {
	public UISprite bar;
	public Transform maxBar;

	void Start () {
	ChangeBar(2);
	}
	
	public void ChangeBar (int index) {
		// For example, child 1 at x=0, child index at x=50 and maxBar at x=200 gives a fill of
		// 0.25. Index 1 always gives 0.
		bar.fillAmount=(transform.GetChild(index).localPosition.x-transform.GetChild(1).localPosition.x)/(maxBar.localPosition.x-transform.GetChild(1).localPosition.x);
	}
}
