using UnityEngine;

/// <summary>
/// The level's manager: holds the boss hp bar and the pickup lights, and starts the level's boss
/// (indexBoss 1 gun, 2 laser, 3 disk).
/// </summary>
public class GameMangerControl : MonoBehaviour {
	public static GameMangerControl Instance;
	public ChangeBarHpBoss _bosshp;
	public UISprite[] nut;
	public BosControl boss;
	public int indexBoss;

	void Awake () {
		Instance=this;
	}

	void Start () {
		boss.Init(indexBoss);
	}
}
