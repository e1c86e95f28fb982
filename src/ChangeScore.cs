/*
 * Keeps a running score, resets it to zero on Start, and writes the total to a label.
 */
using UnityEngine;

public class ChangeScore : MonoBehaviour {
	public static ChangeScore Instance;
	public UILabel _scorelb;
	public int score;
	
		void Start (){
		// The static Instance is set here, so it is only assigned once Start has run.
		Instance=this;
		score=0;
		}
	
		public void ChangeScoreG (int _sc) {
		score+=_sc;
		_scorelb.text=string.Empty+score;
		}
}
