/*
 * Shows only the image whose index equals slMapControl.modePlayer and hides the rest. If no index
 * matches, all are hidden.
 */
using UnityEngine;

public class ChangeImage : MonoBehaviour {

	public GameObject[] img;

	// Use this for initialization
	void Start () {
		for(int i=0;i<img.Length;i++){
			if(i==slMapControl.modePlayer){
				img[i].SetActive(true);
			}else{
				img[i].SetActive(false);
			}

		}
	}
	

}
