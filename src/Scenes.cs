using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The four levels built in code, as the engine's scene files would build them: 0 menu, 1 shop,
/// 2 run, 3 tutorial. Prefabs are kept under an inactive holder.
/// </summary>
public static class Scenes
{
	public static readonly System.Action[] Levels = { Menu, Shop, Run, Tutorial };

	// The shop's cheese list and the run's cheese prefabs, in the same order.
	static readonly (string name, int price, int weight, int bounce, int size, string description, string ability, System.Type special)[] cheeses =
	{
		("Cheddar", 0, 5, 3, 5, "A plain wheel for a plain roll.", "None", null),
		("Gouda", 300, 6, 4, 6, "Hold Space to roll faster.", "Speed boost", typeof(AbilityGainSpeed)),
		("Emmental", 500, 4, 8, 5, "Press Space to jump off the ground.", "Jump", typeof(AbilityJump)),
		("Brie", 800, 3, 5, 4, "Hold Space to spin.", "Spin", typeof(AbilitySpin)),
		("Parmesan", 1200, 9, 2, 7, "Checkpoints count double.", "Bonus score", typeof(AbilityBonusScore)),
	};

	static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.SetParent(parent);
		return o;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component => Make(name, parent).AddComponent<T>();

	static Text Label(string name, string text, Transform parent = null)
	{
		var label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static Text Button(string name, UnityAction onClick, Transform parent = null)
	{
		var label = Label(name, name, parent);
		var button = label.gameObject.AddComponent<Button>();
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return label;
	}

	static Transform Prefabs()
	{
		var holder = Make("Prefabs");
		holder.SetActive(false);
		return holder.transform;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void Music(string clip)
	{
		var music = Make("Music");
		music.AddComponent<AudioSource>().clip = Clip(clip);
		music.AddComponent<PlayMusic>();
	}

	static void Menu()
	{
		Make("GameController").AddComponent<GameController>();
		var actions = Make("MenuActions").AddComponent<MenuActions>();
		Button("Start", actions.StartButton);
		Add<Slider>("Volume").onValueChanged.AddListener(actions.AdjustVolume);
		Music("Menu theme");
		Label("Title", "Cheese Rolling").gameObject.AddComponent<GuiElementWobble>();
	}

	static void Shop()
	{
		var actions = Make("MenuActions").AddComponent<MenuActions>();
		Button("Play", () => actions.LoadScene(2));
		Button("Menu", () => actions.LoadScene(0));
		Label("Money", "").gameObject.AddComponent<ScoreTextController>();

		var item = Make("CheeseButton", Prefabs());
		item.AddComponent<Image>();
		var entry = item.AddComponent<CheeseListButton>();
		entry.button = item.AddComponent<Button>();
		entry.nameText = Label("Name", "", item.transform);
		entry.buttonImage = Add<Image>("Picture", item.transform);
		entry.priceLabelObject = Add<Image>("Price", item.transform).gameObject;
		entry.priceLabelObject.AddComponent<Button>();
		Label("PriceText", "", entry.priceLabelObject.transform);
		entry.selectIndicator = Add<Image>("Selected", item.transform).gameObject;

		var preview = Make("Preview").AddComponent<CheesePreviewPanel>();
		var model = Make("Model", preview.transform);
		preview.modelMeshFilter = model.AddComponent<MeshFilter>();
		preview.modelMeshRenderer = model.AddComponent<MeshRenderer>();
		model.AddComponent<SpinObject>();
		preview.previewName = Label("CheeseName", "", preview.transform);
		preview.previewDescription = Label("Description", "", preview.transform);
		preview.previewAbilityText = Label("Special", "", preview.transform);
		preview.weightSlider = Add<Slider>("Weight", preview.transform);
		preview.bounceSlider = Add<Slider>("Bounce", preview.transform);
		preview.sizeSlider = Add<Slider>("Size", preview.transform);

		var buy = Make("BuyConfirm").AddComponent<BuyConfirmScript>();
		buy.confirmPanel = Make("Confirm");
		buy.questionText = Label("Question", "", buy.confirmPanel.transform);
		buy.yesButton = Button("Yes", null, buy.confirmPanel.transform).GetComponent<Button>();
		buy.noButton = Button("No", null, buy.confirmPanel.transform).GetComponent<Button>();
		buy.confirmPanel.SetActive(false);

		var list = Make("CheeseList").AddComponent<CheeseListManager>();
		list.buttonPrefab = item;
		list.cheesePreview = preview;
		list.buyConfirm = buy;
		buy.cheeseListManager = list;
		list.cheeseButtonList = cheeses.Select(c => new CheeseButtonInit
		{
			cheeseName = c.name, cheesePrice = c.price, statWeight = c.weight, statBounce = c.bounce, statSize = c.size,
			cheeseDescription = c.description, cheeseAbility = c.ability,
			cheeseImage = new Sprite { name = c.name }, prevMesh = new Mesh { name = c.name }, prevMaterial = new Material { name = c.name },
		}).ToList();

		var panel = Make("Upgrades").AddComponent<UpgradePanel>();
		panel.gameObject.AddComponent<AudioSource>().clip = Clip("Upgrade bought");
		panel.hillUpgText = Button("Hill", panel.UpgradeHill, panel.transform);
		panel.adUpgText = Button("Advertise", panel.UpgradeAd, panel.transform);
		panel.pushUpgText = Button("Push", panel.UpgradePush, panel.transform);
		panel.hillUpgSlider = Add<Slider>("HillLevel", panel.transform);
		panel.adUpgSlider = Add<Slider>("AdvertiseLevel", panel.transform);
		panel.pushUpgSlider = Add<Slider>("PushLevel", panel.transform);
		Music("Shop theme");
	}

	static GameObject Follow(string name, string tag, Vector3 offset)
	{
		var o = Make(name, null, tag);
		o.transform.position = offset;
		var follow = o.AddComponent<FollowTransformOffset>();
		follow.followY = follow.followZ = true;
		return o;
	}

	static GameObject Scenery(string name, string tag, Vector3 size, Transform prefabs)
	{
		var o = Make(name, prefabs, tag);
		o.AddComponent<MeshRenderer>().size = size;
		var box = o.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = true;
		return o;
	}

	static GameObject Victim<T>(string name, int value, float speed, Transform prefabs) where T : VictimBehaviour
	{
		var o = Make(name, prefabs, "Victim");
		var victim = o.AddComponent<T>();
		victim.scoreValue = value;
		victim.moveSpeed = speed;
		victim.soundList = new[] { Clip(name + " cry"), Clip(name + " yelp") };
		o.AddComponent<Animator>();
		o.AddComponent<CharacterController>();
		o.AddComponent<AudioSource>();
		var box = o.AddComponent<Collider>();
		box.size = new Vector3(2, 4, 2);
		box.isTrigger = true;
		Make("Ragdoll", o.transform).AddComponent<Rigidbody>();
		var hair = Make("Hair", o.transform);
		hair.AddComponent<MeshFilter>();
		hair.AddComponent<MeshRenderer>();
		hair.AddComponent<RandomHairMesh>().meshList = new[] { new Mesh { name = "Short" }, new Mesh { name = "Long" } };
		var body = Make("Body", o.transform);
		body.AddComponent<MeshRenderer>();
		body.AddComponent<RandomMeshTexture>().textureList = new[] { new Texture { name = "Plain" }, new Texture { name = "Spotted" } };
		return o;
	}

	static void Run()
	{
		var prefabs = Prefabs();
		var spawner = Make("PlayerSpawner");
		spawner.transform.position = new Vector3(0, 1.5f, 0);
		spawner.AddComponent<PlayerSpawner>().cheeseList = cheeses.Select(c =>
		{
			var cheese = Make(c.name, prefabs, "Player");
			cheese.AddComponent<Rigidbody>().drag = 0.1f;
			cheese.AddComponent<Collider>().size = new Vector3(2, 2, 2);
			cheese.AddComponent<AudioSource>();
			var player = cheese.AddComponent<PlayerController>();
			player.pushForceBase = 15;
			player.pushForceMult = 5;
			player.steerSpeed = 10;
			player.impactSoundList = new[] { Clip("Thud"), Clip("Squish") };
			player.hasAbility = c.special != null;
			if (player.hasAbility)
				cheese.AddComponent(c.special);
			return cheese;
		}).ToArray();

		var end = Label("EndText", "");
		end.gameObject.tag = "EndText";
		var wiggle = end.gameObject.AddComponent<MiddleScreenText>();
		wiggle.wiggleRate = 5;
		wiggle.wiggleSpeed = 3;
		Label("Money", "").gameObject.AddComponent<ScoreTextController>();
		Label("Speed", "").gameObject.AddComponent<DebugSpeed>();
		var bar = Make("ChargeBar");
		bar.AddComponent<RectTransform>();
		bar.AddComponent<Image>();
		bar.AddComponent<ChargeBarValue>().holderImage = Add<Image>("ChargeHolder");

		var camera = Make("Camera");
		camera.transform.position = new Vector3(0, 9.5f, -12);
		camera.AddComponent<CameraController>();

		var piece = Make("Hill", prefabs, "Hill");
		piece.AddComponent<MeshRenderer>().size = new Vector3(60, 1, 100);
		piece.AddComponent<Collider>().size = new Vector3(60, 1, 100);
		var hill = Make("HillGenerator").AddComponent<HillGenerator>();
		hill.hillParts = new[] { piece };

		var bound = Follow("Bound", "Destroyer", new Vector3(0, 1.5f, -10));
		var wall = bound.AddComponent<Collider>();
		wall.size = new Vector3(200, 200, 1);
		wall.isTrigger = true;
		bound.AddComponent<BoundDestroyEnv>().hillGen = hill;

		var decor = Follow("DecorGenerator", "Untagged", new Vector3(0, 31.5f, 40)).AddComponent<DecorGenerator>();
		decor.fenceObject = Scenery("Fence", "Env", new Vector3(0.5f, 2, 10), prefabs);
		decor.checkpointObject = Scenery("Checkpoint", "Checkpoint", new Vector3(10, 10, 1), prefabs);
		decor.decorList = new[] { Scenery("Tree", "Env", new Vector3(3, 8, 3), prefabs), Scenery("Rock", "Env", new Vector3(4, 3, 4), prefabs) };
		foreach (var d in decor.decorList)
			d.AddComponent<RandomizeTransform>();
		decor.fenceWidth = 30;
		decor.randomPlaceDistance = 25;

		Follow("EnemySpawner", "Untagged", new Vector3(0, 21.5f, 30)).AddComponent<EnemySpawnManager>().enemyList =
			new[] { Victim<VictimBehaviour>("Person", 10, 1.5f, prefabs), Victim<CowBehaivour>("Cow", 25, 1, prefabs) };

		var popup = Make("Popup", prefabs);
		popup.AddComponent<ScoreEffect>().textObj = popup.AddComponent<Text>();
		Make("ScoreEffects").AddComponent<ScoreEffectController>().scoreEffectPrefab = popup;
		Music("Run theme");
	}

	static void Tutorial()
	{
		Make("Tutorial").AddComponent<TutorialController>();
		var actions = Make("MenuActions").AddComponent<MenuActions>();
		Label("Help", "W or Up pushes the cheese off, Left/Right or A/D steer, Space uses its special, R goes back to the shop once it stops.");
		Button("Continue", () => actions.LoadScene(1));
	}
}
