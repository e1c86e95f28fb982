using System.Reflection;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The host's part: builds in code the level scene and its prefabs as the editor would hold them,
/// for the example and the tests alike.
/// </summary>
public class Level {
	public PlayerControl player;
	public GameObject hero, enemy, pause, hs, over, win;
	public BosControl boss;
	public ChangeScore score;
	public ChangeValue value;
	public GameMangerControl manager;
	public AudioSource audio;
	public ChangeImage image;

	/// <summary>
	/// Parent is set before position, so x and y are world coordinates even for children; PosAttack
	/// at -5 sits one unit ahead of the hero at -6.
	/// </summary>
	static GameObject Make (string name, float x, float y, Transform parent = null) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y);
		return g;
	}

	static UILabel Label (string name, Transform parent) {
		return Make(name, 0, 0, parent).AddComponent<UILabel>();
	}

	/// <summary>
	/// Panels start hidden, and the tests read activeSelf to tell which one the hero has shown.
	/// </summary>
	static GameObject Panel (string name) {
		GameObject g = Make(name, 0, 0);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Components go on before Engine.Prefab, and callers set fields on the object it returns, so
	/// every clone carries a renderer, a 0.3 collider and T.
	/// </summary>
	static GameObject Bullet<T> (string name) where T : Component, new() {
		GameObject g = Make(name, 0, 0);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Collider2D>().radius = 0.3f;
		g.AddComponent<T>();
		return Engine.Prefab(g);
	}

	/// <summary>
	/// Zero gravity keeps the hero and the boss shots on straight lines; the tests expect a dead
	/// hero's gravityScale to read 2.
	/// </summary>
	static Rigidbody2D Body (GameObject g) {
		Rigidbody2D rig = g.AddComponent<Rigidbody2D>();
		rig.gravityScale = 0;
		return rig;
	}

	/// <summary>The level scene, with the boss of that index (1 gun, 2 laser, 3 disk).</summary>
	public static Level Build (int indexBoss = 1) {
		// Holds menu, slamap and level1, the scenes that Home, next and rePlay are expected to
		// reach.
		Application.scenes = new[] { "menu", "slamap", "level1", "demo" };
		Engine.Reset("level1");
		Level l = new Level();
		Make("Main Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

		AudioControl audioControl = Make("Audio", 0, 0).AddComponent<AudioControl>();
		l.audio = audioControl._audio = audioControl.gameObject.AddComponent<AudioSource>();
		// These names are what the tests read back from the audio source's played list.
		string[] sounds = { "ben_shot", "heatblast_shoot", "transform", "playerhit", "enemydie", "enemy_fire" };
		audioControl.clips = new AudioClip[sounds.Length];
		for (int i = 0; i < sounds.Length; i++) {
			audioControl.clips[i] = new AudioClip { name = sounds[i] };
		}

		GameObject ui = Make("UI", 0, 0);
		l.score = ui.AddComponent<ChangeScore>();
		l.score._scorelb = Label("score", ui.transform);
		l.manager = ui.AddComponent<GameMangerControl>();
		l.manager.nut = new UISprite[3];
		for (int i = 0; i < 3; i++) {
			l.manager.nut[i] = Make("nut" + i, 0, 0, ui.transform).AddComponent<UISprite>();
		}
		l.manager._bosshp = Make("boss hp", 0, 0, ui.transform).AddComponent<ChangeBarHpBoss>();
		l.manager._bosshp._bar = l.manager._bosshp.gameObject.AddComponent<UISprite>();
		l.manager.indexBoss = indexBoss;
		l.value = Make("transform bar", 0, 0, ui.transform).AddComponent<ChangeValue>();
		l.value.bar = l.value.gameObject.AddComponent<UISprite>();
		// Nine steps ten units apart. Child 1 at x 10 to maxBar at x 80 is seven intervals, so the
		// tests read the bar in sevenths, 1/7 at the start.
		for (int i = 0; i <= 8; i++) {
			Make("step" + i, 10 * i, 0, l.value.transform);
		}
		l.value.maxBar = l.value.transform.GetChild(8);
		l.image = ui.AddComponent<ChangeImage>();
		l.image.img = new[] { Make("hero image 0", 0, 0, ui.transform), Make("hero image 1", 0, 0, ui.transform) };

		l.hero = Make("hero", -6, -2);
		l.hero.tag = "Player";
		l.hero.layer = LayerMask.NameToLayer("player");
		l.hero.AddComponent<Collider2D>();
		PlayerControl p = l.player = l.hero.AddComponent<PlayerControl>();
		p._ani = l.hero.AddComponent<Animator>();
		p._rig = Body(l.hero);
		p._ske = l.hero.AddComponent<SkeletonAnimator>();
		p._ani1 = new RuntimeAnimatorController { name = "ben" };
		// Element 0 is variant 0's stinkfly and element 1 heatblast, matching the bullets each
		// variant fires.
		p._ani2 = new[] { new RuntimeAnimatorController { name = "stinkfly" }, new RuntimeAnimatorController { name = "heatblast" } };
		p._skeData1 = new SkeletonDataAsset { name = "ben" };
		p._skeData2 = new[] { new SkeletonDataAsset { name = "stinkfly" }, new SkeletonDataAsset { name = "heatblast" } };
		// A delayTimeSecond of 0.5 is why the first Ben shot comes between 0.45 s and 0.55 s.
		p.delayTimeFirt = p.delayTimeSecond = 0.5f;
		p.delayTimeThird = p.delayTimeFour = 0.4f;
		p.delayTimeFive = 0.3f;
		// One effect is shared by all three hero bullets, so a hit leaves a single EffDie clone.
		GameObject effect = Engine.Prefab(Make("EffDie", 0, 0));
		p.BulletBen = Bullet<BulletControl>("BulletBen");
		p.BulletStinly = Bullet<BulletControl>("BulletStinly");
		p.BulletHeat = Bullet<BulletControl>("BulletHeat");
		foreach (GameObject bullet in new[] { p.BulletBen, p.BulletStinly, p.BulletHeat }) {
			BulletControl b = bullet.GetComponent<BulletControl>();
			// At 60 frames a second, a speed of 15 moves a shot 0.25 units per frame.
			b.speed = 15;
			b._render = bullet.GetComponent<SpriteRenderer>();
			b.EffDie = effect;
		}
		p.PosAttack = Make("PosAttack", -5, -2, l.hero.transform).transform;
		p.TranfromObject = Make("TranfromObject", -6, -2, l.hero.transform);
		p.lua = Make("lua", -6, -2, l.hero.transform);
		p.TranfromObject.SetActive(false);
		p.lua.SetActive(false);
		p._changvalue = l.value;
		p.Pause = l.pause = Panel("pause");
		p.scorePause = Label("score", l.pause.transform);
		p.hs = l.hs = Panel("revive");
		p.Oer = l.over = Panel("game over");
		p.scoreOver = Label("score", l.over.transform);
		p.bestScore = Label("best score", l.over.transform);
		p.winObj = l.win = Panel("win");

		l.enemy = Make("enemy", 5, -2);
		l.enemy.tag = "enemy";
		l.enemy.AddComponent<Collider2D>();
		l.enemy.AddComponent<EnemyControl>().score = 10;

		// The boss is expected at x 3 after 1.5 s.
		GameObject bossObject = Make("boss", 13.25f, -2.69f);
		bossObject.tag = "enemy";
		bossObject.AddComponent<Collider2D>().radius = 1.5f;
		BosControl boss = l.boss = bossObject.AddComponent<BosControl>();
		boss._ani = bossObject.AddComponent<Animator>();
		// Each counted hit takes one twentieth, so the first one leaves the bar at 0.95.
		boss.hp = 20;
		boss.PosGun = Make("PosGun", 12, -2, bossObject.transform).transform;
		boss.PosDisk = Make("PosDisk", 12, -1, bossObject.transform).transform;
		boss.PosLaser = Make("PosLaser", 12, -2, bossObject.transform).transform;
		boss.PosLaser.eulerAngles = new Vector3(0, 0, 90);
		boss.BulletGun = Bullet<BulletGunBossControll>("BulletGun");
		boss.BulletGun.GetComponent<BulletGunBossControll>()._rig = Body(boss.BulletGun);
		boss.BulletDisk = Bullet<BulletDiskControl>("BulletDisk");
		boss.BulletDisk.GetComponent<BulletDiskControl>()._rig = Body(boss.BulletDisk);
		// The laser gets no collider or body; the tests read its LineRenderer.
		boss.BulletLaser = Engine.Prefab(Make("BulletLaser", 0, 0));
		boss.BulletLaser.AddComponent<LineRenderer>();
		l.manager.boss = boss;
		return l;
	}

	/// <summary>The ad demo scene.</summary>
	public static DemoScript Demo () {
		Engine.Reset("demo");
		return new GameObject("demo").AddComponent<DemoScript>();
	}

	/// <summary>A pickup where the hero is.</summary>
	public GameObject Item () {
		GameObject item = Make("item", hero.transform.position.x, hero.transform.position.y);
		item.tag = "itemben";
		item.AddComponent<Collider2D>();
		item.AddComponent<itemcontrol>();
		return item;
	}

	/// <summary>The ad service reports an interstitial loaded to the hero's ad listener.</summary>
	public void AdLoaded (string param) {
		// GetField returns null if the private field is renamed, and GetValue then throws a
		// NullReferenceException.
		object ads = typeof(PlayerControl).GetField("interAdControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(player);
		((SDK.Common.IAdListener)ads).onLoaded(param);
	}

	public string Form () {
		// Form, animator controller and animator state, for the example's printout.
		return player.playerState + " (" + player._ani.runtimeAnimatorController.name + ", " + player._ani.state + ")";
	}
}
