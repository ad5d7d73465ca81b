/*
 * Drives the game through text commands to Host.Do (run frames, click, press, hold, release,
 * slide, and screen to read what is shown) and checks the screen text, PlayerPrefs and the game's
 * statics. Every test begins with Launch, which wipes the save unless told to keep it, resets the
 * statics by hand and starts the engine. Shop and Play build on Launch to reach the shop or a run
 * with chosen upgrades. The statics, Engine.objects and PlayerPrefs are shared by all tests, so
 * the assembly attribute turns off parallel test runs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// A new start of the program: the game's statics as at load, the engine at level 0, one frame run.
	static void Launch(bool keepSave = false)
	{
		// Keeping the save lets a second Launch load what the first one stored, which the save and
		// tutorial tests rely on.
		if (!keepSave)
			PlayerPrefs.DeleteAll();
		// These statics outlive each test in the same process, so without the resets one test's
		// money, upgrades and unlocks would carry into the next.
		GameController.instance = null;
		GameController.musicVolume = 0.01f;
		GameController.score = GameController.cheeseSelect = 0;
		GameController.hillUpgrade = GameController.adUpgrade = GameController.pushUpgrade = 1;
		// One flag per cheese slot; buying Gouda sets index 1 and saves it as unlock1.
		GameController.cheeseUnlocked = new bool[11];
		Engine.Start(Scenes.Levels);
		Do("run 1");
	}

	/// <summary>
	/// Outputs are joined in command order, so ending with "screen" makes the returned string hold
	/// what is shown after the other steps.
	/// </summary>
	static string Do(params string[] commands) => string.Concat(commands.Select(Host.Do));

	static string Screen() => Host.Do("screen");

	static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

	static GameObject[] Tagged(string tag) => Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

	// First launch, P pressed for money, then through the tutorial to the shop.
	static void Shop(int money)
	{
		Launch();
		// Each P press adds 500, so Shop(5500) presses 11 times; money below a multiple of 500 is
		// dropped by the integer division.
		Do(Enumerable.Repeat("press P", money / 500).ToArray());
		// On a fresh save Start opens the tutorial and Continue then leads on to the shop.
		Do("click Start", "run 1", "click Continue", "run 2");
	}

	/// <summary>
	/// Sets the selected cheese and the upgrade levels after Launch, because Launch would reset
	/// them, then loads level 2 directly, skipping the menus, and returns the spawned cheese.
	/// </summary>
	static GameObject Play(int cheese, int push = 1, int hill = 1, int ad = 1)
	{
		Launch();
		GameController.cheeseSelect = cheese;
		GameController.pushUpgrade = push;
		GameController.hillUpgrade = hill;
		GameController.adUpgrade = ad;
		Application.LoadLevel(2);
		Do("run 2");
		return GameObject.FindGameObjectWithTag("Player");
	}

	[Fact]
	public void StartGoesToTheTutorialOnTheFirstLaunchAndToTheShopLater()
	{
		Launch();
		Do("click Start", "run 1");
		Assert.StartsWith("level 3", Screen());
		Do("click Continue", "run 1");
		Assert.StartsWith("level 1", Screen());
		Launch(keepSave: true);
		Do("click Start", "run 1");
		Assert.StartsWith("level 1", Screen());
	}

	[Fact]
	public void MusicPlaysAtTheVolumeTheSliderSetsUntilMIsPressed()
	{
		Launch();
		// The 0.01 comes from the volume Launch sets.
		Assert.Contains("Music plays Menu theme at 0.01", Screen());
		Do("slide Volume 0.5", "run 1");
		Assert.Contains("Music plays Menu theme at 0.5", Screen());
		Do("press M");
		Assert.DoesNotContain("plays", Screen());
	}

	[Fact]
	public void ProgressIsSavedWhenTheShopOpensAndLoadedAtTheNextLaunch()
	{
		Launch();
		Do("press P", "press P", "slide Volume 0.4", "click Start", "run 1", "click Continue", "run 2");
		Do("click 300 c$", "click Yes", "click Gouda", "click Push", "click Menu", "run 1", "click Start", "run 2");
		Launch(keepSave: true);
		Assert.Contains("at 0.4", Screen());
		Do("click Start", "run 2");
		var screen = Screen();
		// The screen shows a text object as its name, a colon and its text, so a label reading
		// "Money: ..." shows the name twice; 1000 from two presses minus 300 for Gouda and 100 for
		// the first Push level leaves 600.
		Assert.Contains("Money: Money: 600 c$", screen);
		Assert.Contains("PushLevel = 2", screen);
		Assert.Contains("CheeseButton(Clone) (0, 0.8, 0.3, 1)\nName: Gouda\nPicture (1, 1, 1, 1)\nSelected", screen);
	}

	[Fact]
	public void DebugKeysAddMoneyCaptureTheScreenAndResetTheSave()
	{
		Shop(500);
		Assert.Equal(500, PlayerPrefs.GetInt("score"));
		Do("press V");
		// V writes the current screen text to a file named screenshot in the working directory.
		Assert.Contains("Money: Money: 500 c$", File.ReadAllText("screenshot"));
		Do("press Delete");
		Assert.Equal(0, PlayerPrefs.GetInt("score"));
		Assert.Contains("Money: Money: 0 c$", Screen());
	}

	[Fact]
	public void AClickPreviewsACheeseAndPicksItOnlyWhenUnlocked()
	{
		Shop(1000);
		// Brie is locked, so the click only previews it: its price shows green because 800 fits in
		// 1000, a dearer price shows red, and Cheddar stays selected.
		var screen = Do("click Brie", "run 1", "screen");
		Assert.Contains("CheeseName: Brie\nDescription: Hold Space to spin.\nSpecial: Special: Spin\nWeight = 3\nBounce = 5\nSize = 4", screen);
		Assert.Contains("CheeseButton(Clone) (1, 1, 0.2, 1)\nName: Brie\nPicture (1, 1, 1, 1)\nPrice (0, 1, 0, 1)", screen);
		Assert.Contains("CheeseButton(Clone) (1, 0.6, 0.2, 1)\nName: Parmesan\nPicture (1, 1, 1, 1)\nPrice (1, 0, 0, 1)", screen);
		Assert.Contains("Name: Cheddar\nPicture (1, 1, 1, 1)\nSelected", screen);
		Assert.Equal(0, GameController.cheeseSelect);
		// Once bought for 800, the same click selects Brie, whose index is 3.
		screen = Do("click 800 c$", "click Yes", "click Brie", "run 1", "screen");
		Assert.Contains("CheeseButton(Clone) (0, 0.8, 0.3, 1)\nName: Brie\nPicture (1, 1, 1, 1)\nSelected", screen);
		Assert.Equal(3, GameController.cheeseSelect);
	}

	[Fact]
	public void BuyingAsksFirstWhenMoneyCoversThePriceAndYesPaysAndSaves()
	{
		Shop(1000);
		// A price above the 1000 held opens no question at all.
		Assert.DoesNotContain("Question", Do("click 1200 c$", "run 1", "screen"));
		Assert.Contains("Question: Are you sure you want to buy  Gouda for 300 c$", Do("click 300 c$", "run 1", "screen"));
		Assert.DoesNotContain("Question", Do("click No", "run 1", "screen"));
		Assert.Equal(1000, GameController.score);
		Assert.False(GameController.cheeseUnlocked[1]);
		// Only Yes takes the money: 1000 - 300 = 700, saved at once together with the unlock.
		Assert.Contains("Money: Money: 700 c$", Do("click 300 c$", "click Yes", "run 1", "screen"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlock1"));
		Assert.Equal(700, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void UpgradesCostTheirBaseTimesTheLevelUpToLevelTen()
	{
		Shop(5500);
		var screen = Do("click Push", "run 1", "screen");
		// Price is base times current level: Push costs 100 at level 1, so after one purchase the
		// label shows 200 for level 2.
		Assert.Contains("Push: Push Force 200 c$", screen);
		Assert.Contains("PushLevel = 2", screen);
		Assert.Contains("Upgrades plays Upgrade bought", screen);
		// Eight of these clicks cost 200 to 900 and reach level 10; the ninth finds it maxed and
		// takes nothing, so 5500 - 100 - 4400 leaves 1000.
		Do(Enumerable.Repeat("click Push", 9).ToArray());
		Assert.Equal(1000, GameController.score);
		screen = Do("click Hill", "click Hill", "click Hill", "run 1", "screen");
		Assert.Contains("Push: Push Force MAXED", screen);
		Assert.Contains("PushLevel = 10", screen);
		Assert.Contains("Hill: Hill Length 600 c$", screen);
		Assert.Equal(400, GameController.score);
		Assert.Equal(new Color(0.5f, 0, 0), Find("Hill").GetComponent<Text>().color);
	}

	[Fact]
	public void ARunPushesThePickedCheeseAndEndsWithAMessageThenRGoesBackToTheShop()
	{
		var cheese = Play(0, push: 3);
		Assert.Equal("Cheddar(Clone)", cheese.name);
		Do("press W");
		Assert.InRange(cheese.rigidbody.velocity.z, 29.8f, 30);
		Do("hold D", "run 4", "release D");
		Assert.True(cheese.transform.position.x > 0);
		// The run must still be going after 800 frames and have ended within the next 200.
		Assert.DoesNotContain("EndText", Do("run 800", "screen"));
		Assert.Matches("EndText: .+", Do("run 200", "screen"));
		Assert.True(cheese.rigidbody.velocity.z < 5);
		// R starts the return, and the level changes only on the 50th frame after it.
		Assert.StartsWith("level 2", Do("press R", "run 49", "screen"));
		Assert.StartsWith("level 1", Do("run 1", "screen"));
	}

	[Fact]
	public void ARunEndsWhenTheCheeseLeavesTheHillAndROnlyWorksAfterTheEnd()
	{
		var cheese = Play(0);
		var player = cheese.GetComponent<PlayerController>();
		// R before the cheese is even launched does nothing: the run is not stopped and the level
		// stays.
		Do("run 100", "press R", "run 60");
		Assert.False(player.cheeseStopped);
		Assert.StartsWith("level 2", Screen());
		// Steering off the side ends the run even at speed, so leaving the hill is a second way to
		// stop besides slowing down.
		Do("press W", "hold D", "run 200");
		Assert.True(cheese.transform.position.x > 30);
		Assert.True(player.cheeseStopped);
		Assert.True(cheese.rigidbody.velocity.z > 5);
	}

	[Fact]
	public void SpaceSpendsTheChargeOnASpeedBoostAndTheBarShowsIt()
	{
		var body = Play(1).rigidbody;
		Do("press W");
		float speed = body.velocity.z;
		// Holding Space for this run leaves charge at 50, and the bar's width and colour follow
		// that charge.
		Do("hold Space", "run 49", "release Space");
		Assert.Equal(50, PlayerAbility.charge);
		Assert.True(body.velocity.z > speed + 5);
		Assert.Equal(75, Find("ChargeBar").GetComponent<RectTransform>().sizeDelta.x);
		Assert.Contains("ChargeBar (1, 0.9, 0.2, 0.8", Screen());
	}

	[Fact]
	public void EachSpecialSpendsChargeByItsOwnRule()
	{
		var jumper = Play(2);
		// One jump leaves 80 charge and lifts the cheese; raised 10 units off the ground, the next
		// press spends nothing.
		Do("press W", "press Space");
		Assert.Equal(80, PlayerAbility.charge);
		Assert.True(jumper.rigidbody.velocity.y > 4);
		jumper.transform.position += Vector3.up * 10;
		Do("press Space");
		Assert.Equal(80, PlayerAbility.charge);

		var spinner = Play(3);
		// Forty frames of spinning spend 10 charge and set the angular speed to 10.
		Do("press W", "hold Space", "run 39", "release Space");
		Assert.Equal(90, PlayerAbility.charge);
		Assert.Equal(10, spinner.rigidbody.angularVelocity.magnitude, 3);

		var bonus = Play(4);
		Do("press W", "run 150");
		// The checkpoint is moved just ahead so the bonus cheese reaches it within the next 10
		// frames.
		GameObject.FindGameObjectWithTag("Checkpoint").transform.position = bonus.transform.position + Vector3.forward * 3;
		Do("run 10");
		Assert.Equal(2, PlayerController.scoreBonus);
	}

	[Fact]
	public void HillPiecesAreReplacedAsTheyFallBehind()
	{
		var cheese = Play(0, push: 10);
		// At top push the cheese passes many pieces, yet only two stay active and none is left
		// more than 50 behind it.
		Do("press W", "run 300");
		var hill = Tagged("Hill");
		Assert.Equal(2, hill.Length);
		Assert.All(hill, piece => Assert.True(piece.transform.position.z > cheese.transform.position.z - 50));
	}

	[Fact]
	public void TheSlopeFlattensToZeroAndMoreSlowlyAtAHigherHillLevel()
	{
		float[] Slopes(int level)
		{
			Play(0, hill: level);
			// Five extra pieces are made directly, without running frames, giving seven hill
			// pieces in all.
			var generator = GameObject.FindGameObjectWithTag("Destroyer").GetComponent<BoundDestroyEnv>().hillGen;
			for (int i = 0; i < 5; i++)
				generator.CreateHillPart();
			// Euler x lies in 0 to 360, so a flat piece reads 0; low[6] is the seventh and last
			// piece.
			return Tagged("Hill").Select(o => o.transform.eulerAngles.x).ToArray();
		}
		var low = Slopes(1);
		var high = Slopes(10);
		// The 0.01 leaves room for float rounding just above 30 degrees.
		Assert.All(low, slope => Assert.InRange(slope, 0, 30.01f));
		Assert.Equal(0, low[6]);
		Assert.True(high[4] > low[4] + 5);
	}

	[Fact]
	public void FencesCheckpointsAndDecorArePlacedOnTheGroundAheadAndRemovedBehind()
	{
		Play(0, push: 3);
		Do("press W");
		var placed = new HashSet<string>();
		for (int i = 0; i < 400; i++)
		{
			Do("run 1");
			// Every frame, each active decor or checkpoint object must lie ahead of the
			// Destroyer's z.
			float bound = GameObject.FindGameObjectWithTag("Destroyer").transform.position.z;
			foreach (var o in Tagged("Env").Concat(Tagged("Checkpoint")))
			{
				placed.Add(o.name);
				Assert.True(o.transform.position.z > bound);
			}
		}
		// The first set is the superset, so both fence and checkpoint names must have appeared.
		Assert.Subset(placed, new HashSet<string> { "Fence(Clone)", "Checkpoint(Clone)" });
		Assert.True(placed.Contains("Tree(Clone)") || placed.Contains("Rock(Clone)"));
		var fences = Tagged("Env").Where(o => o.name == "Fence(Clone)").ToList();
		Assert.NotEmpty(fences);
		Assert.All(fences, f => Assert.Equal(30, System.Math.Abs(f.transform.position.x)));
		// A ray from 0.1 above going 0.2 down must hit, so each fence sits within 0.1 of the
		// ground.
		Assert.All(fences, f => Assert.True(Physics.Raycast(f.transform.position + Vector3.up * 0.1f, Vector3.down, 0.2f)));
	}

	[Fact]
	public void AHitVictimPaysOnceFallsLimpCriesOutAndShowsARisingPopup()
	{
		var cheese = Play(0);
		Do("press W", "run 30");
		var victim = GameObject.FindGameObjectWithTag("Victim");
		var start = victim.transform.position;
		Do("run 5");
		// The victim starts ahead of the cheese and moves on its own before any hit.
		Assert.True(start.z > cheese.transform.position.z);
		Assert.NotEqual(start, victim.transform.position);
		PlayerController.scoreBonus = 2;
		int value = victim.GetComponent<VictimBehaviour>().scoreValue;
		// Moving the victim just ahead forces a hit; since Launch zeroed the score, it becomes
		// scoreValue plus the bonus of 2.
		victim.transform.position = cheese.transform.position + Vector3.forward * 3;
		Do("run 10");
		Assert.Equal(value + 2, GameController.score);
		Assert.False(victim.GetComponent<Animator>().enabled);
		Assert.False(victim.GetComponentInChildren<Rigidbody>().isKinematic);
		Assert.True(victim.GetComponent<AudioSource>().isPlaying);
		var popup = Find("Popup(Clone)");
		Assert.Equal((value + 2).ToString(), popup.GetComponent<Text>().text);
		float y = popup.transform.position.y, alpha = popup.GetComponent<Text>().color.a;
		// A second hit on the same victim must pay nothing.
		victim.transform.position = cheese.transform.position + Vector3.forward * 3;
		Do("run 10");
		Assert.Equal(value + 2, GameController.score);
		Assert.True(popup.transform.position.y > y && popup.GetComponent<Text>().color.a < alpha);
		Do("run 200");
		Assert.True(popup.destroyed && victim.destroyed);
	}

	[Fact]
	public void VictimsComeCloserTogetherAtAHigherAdvertiseLevel()
	{
		int Spawned(int level)
		{
			Play(0, push: 10, ad: level);
			// With the Destroyer off, victims left behind are not removed, so the count covers all
			// that spawned.
			GameObject.FindGameObjectWithTag("Destroyer").SetActive(false);
			Do("press W", "run 200");
			return Tagged("Victim").Length;
		}
		Assert.True(Spawned(10) > Spawned(1));
	}
}
