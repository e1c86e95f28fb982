using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the level as the example does; the engine's state is shared, so one test at a time.</summary>
public abstract class Play {
	protected Level level;
	protected PlayerControl player => level.player;
	protected StringWriter log = new StringWriter();

	protected void Start (int variant = 0, int boss = 1) {
		slMapControl.modePlayer = variant;
		slMapControl.modePlay = 0;
		Advertisement.result = ShowResult.Finished;
		Console.SetOut(log);
		level = Level.Build(boss);
		Engine.Frame();
	}

	protected void Pickups (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Contact(level.hero, level.Item());
		}
	}

	/// <summary>The hero's bullets that appear while act runs.</summary>
	protected List<BulletControl> Shots (Action act) {
		List<BulletControl> before = Engine.Find<BulletControl>();
		act();
		return Engine.Find<BulletControl>().Except(before).ToList();
	}
}
