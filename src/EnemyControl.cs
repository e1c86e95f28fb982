using UnityEngine;

/// <summary>
/// Base of the enemies and of the boss: a plain enemy dies on its first hit and adds its score.
/// </summary>
public class EnemyControl : MonoBehaviour {
	public Animator _ani;
	public int score;

	public virtual void hit () {
		AudioControl.Instance.OpenSound("enemydie");
		ChangeScore.Instance.ChangeScoreG(score);
		Destroy(gameObject);
	}
}
