using System.Linq;
using SDK.Api;
using SDK.Common;
using UnityEngine;

// The host's part, played as Unity and a player would: the level is built, its frames run, and the
// touches, keys, contacts and animation events are sent; then the ad demo scene.
Level level = Level.Build();
PlayerControl player = level.player;
GameObject boss = level.boss.gameObject;
void Show (string what) {
	System.Console.WriteLine($"-- {what}: form {level.Form()}, hero at {player.transform.position}, score [{level.score._scorelb.text}], bar {level.value.bar.fillAmount:0.00}, time scale {Time.timeScale}");
}
void Panels () {
	foreach (GameObject panel in new[] { level.pause, level.hs, level.over, level.win }.Where(p => p.activeSelf)) {
		System.Console.WriteLine("   panel shown: " + panel.name);
	}
}
Engine.Frame();
Show("level1 loaded");

// Drags are deltas, and 72 of them move the hero one world unit. Ten drags of (30, 20) come to
// about 4.17 right and 2.78 up, ending near (-1.83, 0.78).
EasyTouch.RaiseTouchStart();
for (int i = 0; i < 10; i++) {
	EasyTouch.RaiseTouchDown(new Vector2(30, 20));
	Engine.Frame();
}
EasyTouch.RaiseTouchUp();
// A drag after touch-up moves nothing.
EasyTouch.RaiseTouchDown(new Vector2(30, 20));
Show("dragged right and up, then let go");

// Batches of 1, 2 and 3 make 1, 3 and 6 pickups in all, which step the form to third, four and
// five.
for (int pickups = 1; pickups <= 3; pickups++) {
	for (int i = 0; i < pickups; i++) {
		Engine.Contact(level.hero, level.Item());
		Engine.Frame();
	}
	Show(pickups + " pickup(s)");
	System.Console.WriteLine($"   layer {level.hero.layer}, transforming {player.TranfromObject.activeSelf}, lights {string.Join(" ", level.manager.nut.Select(n => n.spriteName))}, items left {Engine.Find<itemcontrol>().Count}");
	// This runs past the two seconds after which the hero's layer is restored.
	Engine.Run(2.1f);
	System.Console.WriteLine($"   after two seconds: layer {level.hero.layer}, bullets in flight: {string.Join(", ", Engine.Find<BulletControl>().Select(b => b.gameObject.name + " " + b.transform.eulerAngles.z + "deg"))}");
}

Engine.Contact(Engine.Find<BulletControl>()[0].gameObject, level.enemy);
Engine.Frame();
Show("a bullet hits the enemy");
System.Console.WriteLine($"   enemies left {Engine.Find<EnemyControl>().Count - 1}, sounds played {level.audio.played.Count}, last {level.audio.played.Last()}");

System.Console.WriteLine($"-- the boss slid in to {boss.transform.position}, hp bar {level.manager._bosshp._bar.fillAmount}");
// Hits before FinshInit leave hp untouched.
boss.SendMessage("FinshInit");
boss.SendMessage("AttackGun");
// From form five, four hits step down to firt, and the fifth shows the revive panel with time
// scale 0.
for (int hits = 0; hits < 5; hits++) {
	Engine.Run(1.1f);
	boss.SendMessage("fire_gun");
	BulletGunBossControll shot = Engine.Find<BulletGunBossControll>().Last();
	System.Console.WriteLine($"   boss plays {level.boss._ani.state}, fires at {shot._rig.velocity}");
	boss.SendMessage("AttackGun");
	Engine.Contact(shot.gameObject, level.hero);
	Engine.Frame();
	Show("the boss's bullet hits the hero");
	Panels();
	Engine.Run(1);
}

// A finished video revives the hero into form second.
player.ShowAds();
Show("revived through the video");
Panels();

Engine.PressKey(KeyCode.Escape);
Engine.Frame();
Show("Escape: " + player.scorePause.text);
Panels();
player.resume();
Show("resumed");

// The win interstitial is shown only once game_over has been reported loaded.
level.AdLoaded("game_over");
System.Console.WriteLine("-- the ad service reports the game_over interstitial loaded");
// Each frame the oldest hero bullet is sent into the boss until its 20 hp are gone.
while (level.boss.hp > 0) {
	Engine.Frame();
	if (Engine.Find<BulletControl>().Count > 0) {
		Engine.Contact(Engine.Find<BulletControl>()[0].gameObject, boss);
	}
}
Show($"boss beaten: boss plays {level.boss._ani.state}, hp bar {level.manager._bosshp._bar.fillAmount}, unlock1 = {PlayerPrefs.GetInt("unlock1")}");
Panels();
player.Home();
Engine.Frame();
System.Console.WriteLine($"-- Home: level {Application.loadedLevelName}, objects left {Engine.Find<Transform>().Count}");

DemoScript demo = Level.Demo();
Engine.Frame();
demo.gamePlayOnclick();
demo.ShowBanner();
demo.ShowBanner();
Engine.PressKey(KeyCode.Escape);
Engine.Frame();
System.Console.WriteLine($"-- ad demo: Escape quits the app: {Application.quit}");
SDKControl sdk = new SDKControl();
sdk.onFinish += (sender, args) => System.Console.WriteLine("   SDK onFinish raised");
sdk.startSDK();
sdk.setDefaultAdsAllParam("interstitial", "demo-id", 1, 2, 3, 4, 5, 6);
((ISDKListener)sdk).onFinish(1, "done");
sdk.exitApp();
