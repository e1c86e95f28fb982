/*
 * Checks the rules under the jobs: how the drag band, the fired bullets and the sound depend on
 * the form and the hero variant. It also checks how hits step the form down, that only a finished
 * video revives, and that the best score is kept. The remaining tests cover when pause is refused,
 * that the laser leaves the hero alone, and that the win and menu ads wait for their loaded
 * callback.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using State = PlayerControl.PlayerState;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Play {
	[Theory]
	[InlineData(0, 1, -5.3, 3.6)]
	[InlineData(1, 0, -4.55, 4.62)]
	[InlineData(1, 1, -5.6, 3)]
	public void TheDragBandDependsOnTheFormAndVariant (int variant, int pickups, double bottom, double top) {
		// Each row picks a variant and a pickup count. One pickup turns the second form into the
		// third.
		Start(variant);
		Pickups(pickups);
		EasyTouch.RaiseTouchStart();
		// The drags far down and then far up and left clamp the hero to the band: bottom and top
		// vary by row, while the left edge is always -8.6.
		EasyTouch.RaiseTouchDown(new Vector2(0, -7200));
		Assert.Equal(bottom, player.transform.position.y, 3);
		EasyTouch.RaiseTouchDown(new Vector2(-7200, 14400));
		Assert.Equal(top, player.transform.position.y, 3);
		Assert.Equal(-8.6, player.transform.position.x, 3);
	}

	[Fact]
	public void SpaceStepsTheFormAsAPickupDoes () {
		Start();
		// One Space press steps the form once, and the next frame does not step it again.
		Engine.PressKey(KeyCode.Space);
		Engine.Frame();
		Assert.Equal(State.third, player.playerState);
		Engine.Frame();
		Assert.Equal(State.third, player.playerState);
	}

	[Theory]
	[InlineData(1, 1, "BulletHeat", "0", 1)]
	[InlineData(3, 0, "BulletStinly", "0 15 -15", 1)]
	[InlineData(3, 1, "BulletHeat", "0", 1.5)]
	[InlineData(6, 0, "BulletStinly", "0 15 -15", 1.5)]
	public void EachFormFiresItsOwnBullets (int pickups, int variant, string bullet, string angles, float scale) {
		Start(variant);
		// All pickups but the last are taken and a frame is run first, so only bullets fired on
		// the last form change are counted. Variant 0 fires three BulletStinly at 0, 15 and -15;
		// variant 1 fires one BulletHeat. The scale is 1.5 in the highest form shown for each
		// variant.
		Pickups(pickups - 1);
		Engine.Frame();
		var shots = Shots(() => Pickups(1));
		Assert.All(shots, b => Assert.Equal(bullet + "(Clone)", b.gameObject.name));
		Assert.All(shots, b => Assert.Equal(scale, b.transform.localScale.x));
		Assert.Equal(angles, string.Join(" ", shots.Select(b => b.transform.eulerAngles.z)));
		Assert.Equal(variant == 0 ? "ben_shot" : "heatblast_shoot", level.audio.played.Last());
	}

	[Fact]
	public void EachHitDropsOneFormFromTheFifth () {
		Start();
		// Six pickups reach five. Four hits then step it down through four, third and second to
		// firt without offering a revive.
		Pickups(6);
		foreach (State form in new[] { State.four, State.third, State.second, State.firt }) {
			player.hit();
			Assert.Equal(form, player.playerState);
		}
		Assert.Equal("ben", player._ani.runtimeAnimatorController.name);
		Assert.False(level.hs.activeSelf);
	}

	[Fact]
	public void OnlyAFinishedVideoRevives () {
		Start();
		player.hit();
		player.hit();
		// A skipped video leaves the hero in firt with the panel open and time frozen.
		Advertisement.result = ShowResult.Skipped;
		player.ShowAds();
		Assert.True(level.hs.activeSelf);
		Assert.Equal(State.firt, player.playerState);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TheBestScoreIsKeptUnlessBeaten () {
		Start();
		PlayerPrefs.SetInt("best", 50);
		level.enemy.GetComponent<EnemyControl>().hit();
		player.ChangeToEndGame();
		Engine.Run(1.1f);
		Assert.Equal("Score: 10", player.scoreOver.text);
		Assert.Equal("Best Score: 50", player.bestScore.text);
	}

	[Theory]
	[InlineData("game over")]
	[InlineData("revive")]
	[InlineData("win")]
	public void PauseIsRefusedOverGameOverReviveOrWin (string panel) {
		Start();
		// The panel is picked by its object name.
		new[] { level.over, level.hs, level.win }.Single(p => p.name == panel).SetActive(true);
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.False(level.pause.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheLaserMissesTheHeroWhileOnNothing () {
		// Boss 2 fires the laser. Its line is 20 long, and two shots leave the form and the revive
		// panel unchanged.
		Start(boss: 2);
		GameObject boss = level.boss.gameObject;
		boss.SendMessage("FinshInit");
		boss.SendMessage("AttackLaser");
		Assert.StartsWith("laser_fire_", level.boss._ani.state);
		boss.SendMessage("fire_laser");
		LineRenderer line = Engine.Find<LineRenderer>().Single();
		Assert.Equal(20, (line.positions[1] - line.positions[0]).magnitude, 3);
		Assert.Equal(State.firt, player.playerState);
		boss.SendMessage("fire_laser");
		Assert.Equal(State.firt, player.playerState);
		Assert.False(level.hs.activeSelf);
	}

	[Fact]
	public void WinAndMenuShowTheirAdOnlyOnceLoaded () {
		Start();
		// Only the game_over ad is ever marked loaded, so the menu reached by the two Escapes
		// shows no ad.
		player.CallWin();
		Assert.DoesNotContain("Dummy load & show ad", log.ToString());
		level.win.SetActive(false);
		level.AdLoaded("game_over");
		player.CallWin();
		Assert.Contains("Dummy load & show ad with activity, param = game_over", log.ToString());
		level.win.SetActive(false);
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.DoesNotContain("Dummy show ad", log.ToString());
	}
}
