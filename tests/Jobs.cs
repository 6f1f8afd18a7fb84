/*
 * Drives the example through Build and Command and checks the level select's panel, locks, stored
 * Level, loaded scene and recorded sounds, and the enemy's chase. Every test begins with Build,
 * which clears the shared static engine state, so no test depends on what another left behind.
 */
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's static state, run one at a time.
public class Jobs {
	static float PanelX () { return Example.level.panal.transform.position.x; }

	[Fact]
	public void LevelSelectOpensWithReachedLevelsUnlocked () {
		// With progress 3 the first three locks are hidden and the other seven are shown.
		Example.Build (3);
		Assert.True (Example.level.panal.activeSelf);
		Assert.False (Example.level.hideimg.activeSelf);
		for (int i = 0; i < 10; i++)
			Assert.Equal (i >= 3, Example.level.lck [i].activeSelf);
	}

	[Fact]
	public void LevelButtonsStoreTheirLevelAndLoadWithTheClick () {
		Example.Build (0);
		AudioSource source = Example.level.GetComponent<AudioSource> ();
		for (int level = 1; level <= 10; level++) {
			Application.loadedLevelName = null;
			Example.Command ("L" + level);
			// Button Ln stores n - 1, so L1 stores 0.
			Assert.Equal (level - 1, PlayerPrefs.GetInt ("Level"));
			Assert.Equal ("LoadingScene", Application.loadedLevelName);
			Assert.Equal (level, source.shots.Count);
			Assert.Same (Example.level.button_sound, source.shots [level - 1].clip);
		}
	}

	[Fact]
	public void PagingSlidesThenNudgesAtHalfTimeScale () {
		Example.Build (0);
		Example.Command ("Next");
		Assert.True (Example.level.hideimg.activeSelf);
		Example.Command ("wait 0.8");
		// The slide ends at -1200 within 0.8 s; the next 0.2 s moves it 150 back to -1050, and 0.2
		// s later it is at -1200 again.
		Assert.Equal (-1200, PanelX (), 2);
		Example.Command ("wait 0.2");
		Assert.Equal (-1050, PanelX (), 2);
		Example.Command ("wait 0.2");
		Assert.Equal (-1200, PanelX (), 2);
		Assert.False (Example.level.hideimg.activeSelf);

		Example.Command ("back");
		Example.Command ("wait 0.4");
		Example.Command ("Next");
		Example.Command ("wait 0.8");
		Assert.Equal (0, PanelX (), 2);
	}

	[Theory]
	[InlineData ("mouse 400 300 250 340", -1200)]
	[InlineData ("touch 250 300 400 340", 1200)]
	[InlineData ("mouse 400 300 300 400", 0)]
	[InlineData ("touch 300 300 400 200", 0)]
	public void SwipesPageOnlyWhenNearlyHorizontal (string swipe, float panelX) {
		Example.Build (0);
		// The first swipe moves 150 left and 40 up and pages to -1200; the third moves 100 each
		// way and does not page, so it plays no sound.
		Example.Command (swipe);
		Example.Command ("wait 1.2");
		Assert.Equal (panelX, PanelX (), 2);
		Assert.Equal (panelX == 0 ? 0 : 1, Example.level.GetComponent<AudioSource> ().shots.Count);
	}

	[Fact]
	public void EnemyChasesOnceThePlayerIsSeen () {
		Example.Build (0);
		Example.Command ("wait 0.5");
		Assert.Equal (0, Vector3.Distance (Example.enemy.transform.position, new Vector3 (0, 0, 0)));
		Assert.False (Example.seen.anim.GetBool ("brun"));

		Example.Command ("see");
		Example.Command ("wait 1");
		Assert.True (Example.seen.anim.GetBool ("brun"));
		// At speed 2 for 1 s the enemy covers 2 of the 10 units to the player at (6, 0, 8): 0.2 of
		// the way gives (1.2, 0, 1.6), facing (0.6, 0, 0.8).
		Assert.Equal (0, Vector3.Distance (Example.enemy.transform.position, new Vector3 (1.2f, 0, 1.6f)), 3);
		Assert.Equal (0, Vector3.Distance (Example.enemy.transform.forward, new Vector3 (0.6f, 0, 0.8f)), 3);
	}
}
