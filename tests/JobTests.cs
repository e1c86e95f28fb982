/*
 * Drives the level through its public hooks and checks each visible outcome, one test per job. The
 * jobs covered are dragging, pickups and forms, firing, hits and revive, pause, scene changes,
 * ads, bullets, enemies, the boss, the map image, the transform bar, the ad demo and the SDK
 * callbacks. Each test calls Start from Play first, which builds a fresh level and runs one frame,
 * so the hero already stands in the second form and has fired one bullet. Timings are checked by
 * running the engine just short of and just past a threshold.
 */
using System.Linq;
using SDK.Api;
using SDK.Common;
using UnityEngine;
using Xunit;
using State = PlayerControl.PlayerState;

/// <summary>One test for each job of shared/JOBS.md, in its order.</summary>
public class JobTests : Play {
	[Fact]
	public void HeroFollowsTheDragUntilTouchUp () {
		Start();
		// The drag only moves the hero between a touch start and a touch up, so the start must be
		// raised before any touch down.
		EasyTouch.RaiseTouchStart();
		EasyTouch.RaiseTouchDown(new Vector2(72, 36));
		Assert.Equal(-5, player.transform.position.x, 3);
		Assert.Equal(-1.5, player.transform.position.y, 3);
		// A drag far beyond the screen lands on x 0 and y -4.55, the edges of the band for this
		// form and variant.
		EasyTouch.RaiseTouchDown(new Vector2(7200, -7200));
		Assert.Equal(0, player.transform.position.x, 3);
		Assert.Equal(-4.55, player.transform.position.y, 3);
		EasyTouch.RaiseTouchUp();
		// After touch up, a further touch down leaves x at 0, so the hero no longer follows.
		EasyTouch.RaiseTouchDown(new Vector2(-72, 72));
		Assert.Equal(0, player.transform.position.x, 3);
	}

	[Fact]
	public void PickupsChangeTheFormFromSecondToFifth () {
		Start();
		// The first pickup turns the second form into the third and lifts the bar from 1/7 to 2/7.
		// The hero goes on the "nothing" layer while the transform object shows.
		Pickups(1);
		Assert.Equal(State.third, player.playerState);
		Assert.Equal("stinkfly", player._ske.skeleton.name);
		Assert.Equal("stinkfly", player._ani.runtimeAnimatorController.name);
		Assert.Equal(2 / 7f, level.value.bar.fillAmount, 3);
		Assert.Equal(LayerMask.NameToLayer("nothing"), level.hero.layer);
		Assert.True(player.TranfromObject.activeSelf);
		// Within 2.1 s the pickup is gone, the hero is back on layer 10 and the transform object
		// is hidden again.
		Engine.Run(2.1f);
		Assert.Empty(Engine.Find<itemcontrol>());
		Assert.Equal(10, level.hero.layer);
		Assert.False(player.TranfromObject.activeSelf);
		// Each later pickup adds 1/7 to the bar, but the form steps only on every second one:
		// pickups 3 and 5 give four and five, and 6/7 plus one more fills the bar to 1.
		Pickups(1);
		Assert.Equal(State.third, player.playerState);
		Assert.Equal("31", level.manager.nut[0].spriteName);
		Pickups(1);
		Assert.Equal(State.four, player.playerState);
		Assert.Equal(4 / 7f, level.value.bar.fillAmount, 3);
		Pickups(1);
		Assert.Equal(new[] { "31", "31", "30" }, level.manager.nut.Select(n => n.spriteName));
		Pickups(1);
		Assert.Equal(State.four, player.playerState);
		Assert.Equal(6 / 7f, level.value.bar.fillAmount, 3);
		Pickups(1);
		Assert.Equal(State.five, player.playerState);
		Assert.Equal(1, level.value.bar.fillAmount, 3);
	}

	[Fact]
	public void SecondFormFiresBenAtPosAttackEveryDelay () {
		Start();
		// Start's frame already fired the first shot, so the next one must come after 0.45 s and
		// by 0.55 s.
		Assert.Empty(Shots(() => Engine.Run(0.45f)));
		BulletControl shot = Assert.Single(Shots(() => Engine.Run(0.1f)));
		Assert.Equal("BulletBen(Clone)", shot.gameObject.name);
		Assert.Equal("ben_shot", level.audio.played.Last());
	}

	[Fact]
	public void HitsDropTheFormAndTheSecondWeakestHitKills () {
		Start();
		PlayerPrefs.SetInt("best", 0);
		// Touching an enemy drops the second form to firt, just as a hit does.
		Engine.Contact(level.hero, level.enemy);
		Assert.Equal(State.firt, player.playerState);
		// A hit in firt does not kill at once. It opens the revive panel and sets the time scale
		// to 0.
		player.hit();
		Assert.True(level.hs.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// Start set the video result to Finished, so watching revives into the second form.
		player.ShowAds();
		Assert.Equal(State.second, player.playerState);
		// After a revive the offer is not made again: two hits end in die, with the die animation,
		// gravity 2 and the panel hidden.
		player.hit();
		player.hit();
		Assert.Equal(State.die, player.playerState);
		Assert.Equal("die", player._ani.state);
		Assert.Equal(2, player._rig.gravityScale);
		Assert.False(level.hs.activeSelf);
		EasyTouch.RaiseTouchStart();
		EasyTouch.RaiseTouchDown(new Vector2(72, 0));
		Assert.Equal(-6, player.transform.position.x, 3);
		// The game over panel must appear between 0.9 s and 1.1 s after death. With best set to 0,
		// the score of 10 becomes the best.
		Engine.Run(0.9f);
		Assert.False(level.over.activeSelf);
		Engine.Run(0.2f);
		Assert.True(level.over.activeSelf);
		Assert.Equal("Score: 10", player.scoreOver.text);
		Assert.Equal("Best Score: 10", player.bestScore.text);
		Assert.True(player.transform.position.y < -2);
	}

	[Fact]
	public void DecliningTheReviveDies () {
		Start();
		player.hit();
		player.hit();
		// Ending the game while the revive panel is up hides it, unfreezes time to 1 and still
		// opens game over within 1.1 s.
		player.ChangeToEndGame();
		Assert.Equal(State.die, player.playerState);
		Assert.False(level.hs.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Engine.Run(1.1f);
		Assert.True(level.over.activeSelf);
	}

	[Fact]
	public void EscapePausesResumeUnfreezesAndEscapeOnPauseLeaves () {
		Start();
		// Killing the enemy gives the score of 10 that the pause panel shows.
		level.enemy.GetComponent<EnemyControl>().hit();
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.True(level.pause.activeSelf);
		Assert.Equal("Score: 10", player.scorePause.text);
		Assert.Equal(0, Time.timeScale);
		player.resume();
		Assert.False(level.pause.activeSelf);
		Assert.Equal(1, Time.timeScale);
		// The back_to_menu ad is marked loaded so the second Escape shows it. The first Escape
		// pauses, and only Escape on the pause panel leaves for the menu.
		level.AdLoaded("back_to_menu");
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Contains("Dummy show ad with activity, param = back_to_menu", log.ToString());
	}

	[Fact]
	public void HomeReplayAndNextLoadTheirScenes () {
		Start();
		player.rePlay();
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Contains("Dummy Hide Banner", log.ToString());
		player.Home();
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Contains("Dummy load & show ad with activity, param = back_to_menu", log.ToString());
		// The last scene load removes the player after one more frame.
		player.next();
		Assert.Equal("slamap", Application.loadedLevelName);
		Engine.Frame();
		Assert.Empty(Engine.Find<PlayerControl>());
	}

	[Fact]
	public void InterstitialsAreShownOnlyAfterTheirLoadedCallback () {
		Start();
		// Start shows the banner at position 2 and asks to load both interstitials.
		Assert.Contains("Show Banner Ads with activity, position = 2", log.ToString());
		Assert.Contains("Dummy load ad with activity, param = game_over", log.ToString());
		Assert.Contains("Dummy load ad with activity, param = back_to_menu", log.ToString());
		// The first game over comes before any loaded callback, so no ad is shown.
		player.ChangeToEndGame();
		Engine.Run(1.1f);
		Assert.DoesNotContain("Dummy show ad", log.ToString());
		level.over.SetActive(false);
		level.AdLoaded("game_over");
		player.ChangeToEndGame();
		Engine.Run(1.1f);
		Assert.Contains("Dummy show ad with activity, param = game_over", log.ToString());
	}

	[Fact]
	public void HeroBulletFliesAndDiesOnAnEnemyLeavingAnEffect () {
		Start();
		BulletControl shot = Engine.Find<BulletControl>().Single();
		Engine.Frame();
		// The bullet fired by Start begins at x -5 and moves 15/60 in one frame.
		Assert.Equal(-5 + 15 / 60f, shot.transform.position.x, 3);
		Engine.Contact(shot.gameObject, level.enemy);
		Engine.Frame();
		Assert.DoesNotContain(shot, Engine.Find<BulletControl>());
		Assert.Single(Engine.Find<Transform>(), t => t.gameObject.name == "EffDie(Clone)");
		// A new shot comes within 0.5 s, and a second later it has been removed.
		BulletControl next = Assert.Single(Shots(() => Engine.Run(0.5f)));
		Engine.Run(1);
		Assert.DoesNotContain(next, Engine.Find<BulletControl>());
	}

	[Fact]
	public void AnEnemyThatIsHitDiesAndAddsItsScore () {
		Start();
		Engine.Contact(Engine.Find<BulletControl>().Single().gameObject, level.enemy);
		Engine.Frame();
		Assert.Equal("10", level.score._scorelb.text);
		Assert.Equal("enemydie", level.audio.played.Last());
		Assert.DoesNotContain(level.enemy.GetComponent<EnemyControl>(), Engine.Find<EnemyControl>());
	}

	[Fact]
	public void TheBossSlidesInFightsAndIsBeaten () {
		Start();
		// After 1.5 s the boss has slid in to x 3. A hit before FinshInit leaves its hp at 20.
		Engine.Run(1.5f);
		Assert.Equal(3, level.boss.transform.position.x, 3);
		level.boss.hit();
		Assert.Equal(20, level.boss.hp);
		level.boss.gameObject.SendMessage("FinshInit");
		Assert.Equal("gun_start", level.boss._ani.state);
		level.boss.hit();
		// After FinshInit one hit takes 1 of 20 hp, so the bar reads 19/20 = 0.95.
		Assert.Equal(0.95, level.manager._bosshp._bar.fillAmount, 3);
		// One hero bullet per frame is sent into the boss until its hp is gone. The Time.time
		// bound keeps the loop from running forever.
		while (level.boss.hp > 0 && Time.time < 30) {
			Engine.Frame();
			foreach (BulletControl shot in Engine.Find<BulletControl>().Take(1)) {
				Engine.Contact(shot.gameObject, level.boss.gameObject);
			}
		}
		Assert.True(level.win.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("unlock1"));
		Assert.Equal("gun_end", level.boss._ani.state);
	}

	[Fact]
	public void TheBossGunAndDiskShotsHitTheHero () {
		Start();
		GameObject boss = level.boss.gameObject;
		boss.SendMessage("FinshInit");
		boss.SendMessage("AttackGun");
		Engine.Run(1.1f);
		Assert.Equal("gun_fire", level.boss._ani.state);
		boss.SendMessage("fire_gun");
		BulletGunBossControll gun = Engine.Find<BulletGunBossControll>().Single();
		// The gun bullet flies left with no vertical speed.
		Assert.InRange(gun._rig.velocity.x, -30, -6);
		Assert.Equal(0, gun._rig.velocity.y);
		Engine.Contact(gun.gameObject, level.hero);
		// A gun hit drops the second form to firt, and the disk hit after it opens the revive
		// panel.
		Assert.Equal(State.firt, player.playerState);
		boss.SendMessage("fire_disk");
		Assert.Equal("enemy_fire", level.audio.played.Last());
		BulletDiskControl disk = Engine.Find<BulletDiskControl>().Single();
		Vector3 aim = player.transform.position - disk.transform.position;
		Assert.Equal(25, ((Vector3)disk._rig.velocity).magnitude, 3);
		// The disk moves at speed 25 on the line from its spawn point to the hero, so both slopes
		// match.
		Assert.Equal(aim.y / aim.x, disk._rig.velocity.y / disk._rig.velocity.x, 3);
		Engine.Contact(disk.gameObject, level.hero);
		Assert.True(level.hs.activeSelf);
	}

	[Fact]
	public void TheMapShowsOnlyTheChosenHeroImage () {
		// Variant 1 shows only the second image.
		Start(variant: 1);
		Assert.False(level.image.img[0].activeSelf);
		Assert.True(level.image.img[1].activeSelf);
	}

	[Fact]
	public void TheTransformBarFillsFromChildOneToMaxBar () {
		Start();
		Assert.Equal(1 / 7f, level.value.bar.fillAmount, 3);
		// A value above the maximum of 7 is clamped to a full bar.
		level.value.ChangeBar(8);
		Assert.Equal(1, level.value.bar.fillAmount, 3);
	}

	[Fact]
	public void TheAdDemoShowsTheInterstitialAndBannersAndQuitsOnEscape () {
		Start();
		DemoScript demo = Level.Demo();
		Engine.Frame();
		// Two ShowBanner calls show the banner at position 1 and at position 2.
		demo.gamePlayOnclick();
		demo.ShowBanner();
		demo.ShowBanner();
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Contains("Dummy load & show ad with activity, param = game_over", log.ToString());
		Assert.Contains("position = 1", log.ToString());
		Assert.Contains("position = 2", log.ToString());
		// Escape in the demo quits the application.
		Assert.True(Application.quit);
	}

	[Fact]
	public void TheSdkCallsReachTheDummyClientsAndCallbacksRaiseEvents () {
		Start();
		string raised = "";
		InterstitialAdControl ads = new InterstitialAdControl();
		ads.AdLoaded += (s, e) => raised += "loaded " + e.param + ";";
		ads.AdError += (s, e) => raised += "error " + e.error + ";";
		ads.AdDismissed += (s, e) => raised += "dismissed " + e.param + ";";
		// The listener callbacks are called directly, with no ad client involved, and each one
		// must raise its event with the param or error it was given.
		ads.addDeviceTest("device");
		((IAdListener)ads).onLoaded("a");
		((IAdListener)ads).onError("b", "oops");
		((IAdListener)ads).onDismissed("c");
		new BannerAdControl().hideBanner();
		SDKControl sdk = new SDKControl();
		sdk.onFinish += (s, e) => raised += "finish;";
		sdk.onError += (s, e) => raised += "sdk error;";
		sdk.setDefaultAds("p", "inter", "id", 1, 2, 3, 4, 5, 6);
		// The listener callbacks come next, so raised must list the five events in call order. No
		// call here starts the SDK.
		sdk.exitApp();
		((ISDKListener)sdk).onFinish(1, "ok");
		((ISDKListener)sdk).onError("bad");
		Assert.Equal("loaded a;error oops;dismissed c;finish;sdk error;", raised);
		Assert.Contains("Dummy add device test device", log.ToString());
		Assert.Contains("Dummy Hide Banner", log.ToString());
		Assert.Contains("Dummy Set Ads Default With Param: p type: inter ids: id", log.ToString());
		Assert.Contains("Dummy exit App", log.ToString());
		Assert.DoesNotContain("Dummy start SDK", log.ToString());
	}
}
