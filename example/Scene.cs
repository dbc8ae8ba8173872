/*
 * Builds the game's objects in code, without art. Build must run inside the engine's scene load:
 * Awake is held back until the build returns, so every component is wired first. Fill gives unset
 * art and screen fields placeholder objects named after the field. Hold and Fill record which
 * panel holds each screen element. Shown follows those links, so an element counts as seen only
 * when it and every holder above it are active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The game's one scene, built in code as the engine would load it: objects with their tags,
/// components and Inspector values. Prefabs are kept inactive; missing art is a blank placeholder
/// named after its field.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Each name becomes an inactive LandPrefab prefab in this order; every name not starting with
	/// "small" also gets an ActivateEnemy.
	/// </summary>
	public const string LandNames = "smallsummer1 smallsummer2 smallsummer3 medsummer1 medsummer2 medsummer3 medsummer4 largesummer2 largesummer3 largesummer4 largesummer5 largesummer6 smallsummerfall1 smallsummerfall2 medsummerfall1 largesummerfall1 smallfall1 smallfall2 smallfall3 medfall1 medfall2 medfall3 fallwild largefall1 largefall2 largefall3 smallfallwinter1 medfallwinter1 largefallwinter1 largefallwinter2 smallwinter1 smallwinter2 smallwinter3 winterwild medwinter1 medwinter2 medwinter3 largewinter1 largewinter2 largewinter3 smallwintersummer1 medwintersummer1 largewintersummer1";
	/// <summary>
	/// Index 0, green, is the starting cloak, and skinKeys leaves it out.
	/// </summary>
	public static readonly string[] Cloaks = "green blue yellow orange purple pink red teal white black".Split(' ');
	/// <summary>
	/// Index 0, Copper, is the starting armour and bow.
	/// </summary>
	public static readonly string[] Metals = "Copper Iron Silver Gold".Split(' ');

	/// <summary>What each screen element sits in: it is seen only while its holder is.</summary>
	public static readonly Dictionary<GameObject, GameObject> holders = new Dictionary<GameObject, GameObject>();
	/// <summary>The screen's buttons, panels and flash texts.</summary>
	public static readonly List<GameObject> screen = new List<GameObject>();

	public static void Build(string sceneName)
	{
		// Both collections are static, so without clearing them a reload would keep links to the
		// previous scene's objects.
		holders.Clear();
		screen.Clear();
		// The GameController tag is how PanelControl.Awake finds UIControl; the game components
		// share this one object.
		GameObject controller = Make("GameController", "GameController");
		UIControl ui = controller.AddComponent<UIControl>();
		SpawnLand spawnLand = controller.AddComponent<SpawnLand>();
		controller.AddComponent<SpeedControl>();
		controller.AddComponent<FacebookFunctions>();
		SpawnEnemy spawnEnemy = controller.AddComponent<SpawnEnemy>();
		DropItems drops = controller.AddComponent<DropItems>();

		GameObject player = Make("Player", "Player");
		player.transform.position = new Vector3(0, 3, 40);
		player.AddComponent<CharacterMovement>();
		// This Collider is the argument that the touch command sends.
		player.AddComponent<Collider>();
		GameObject mainCamera = Make("MainCamera", "MainCamera");
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<BlurOptimized>().enabled = false;
		ui.modelCamera = Make("modelCamera").AddComponent<Camera>();
		ui.modelCamera.enabled = false;
		Make("menuModel").AddComponent<Orbit>();

		spawnLand.tutorialPiece = Prefab("tutorialPiece", "LandPrefab");
		spawnEnemy.goldKnight = Knight("goldKnight");
		spawnEnemy.silverKnight = Knight("silverKnight");
		spawnEnemy.cooperKnight = Knight("cooperKnight");
		spawnEnemy.ironKnight = Knight("ironKnight");

		GameObject pools = Make("ObjectPoolManager", "ObjectPoolManager");
		// Both waypoints sit on the player's line (y 3, z 40), 20 units apart, and every
		// knight-carrying piece shares them.
		GameObject waypoint1 = Make("waypoint1"), waypoint2 = Make("waypoint2");
		waypoint1.transform.position = new Vector3(300, 3, 40);
		waypoint2.transform.position = new Vector3(320, 3, 40);
		pools.AddComponent<ObjectPoolManager>().landPrefabs = LandNames.Split(' ').Select(name =>
		{
			GameObject piece = Prefab(name, "LandPrefab");
			// The medium and large pieces carry a knight.
			if (!name.StartsWith("small"))
			{
				ActivateEnemy enemy = piece.AddComponent<ActivateEnemy>();
				enemy.waypoint1 = waypoint1;
				enemy.waypoint2 = waypoint2;
			}
			return piece;
		}).ToArray();
		ItemPool items = pools.AddComponent<ItemPool>();
		// The gem prefab is shared by both components, and pools are keyed by prefab, so both draw
		// from one pool.
		items.gem = drops.gem = Prefab("gem", "Gem");
		items.gem.AddComponent<MeshRenderer>();
		drops.doubleSwing = Prefab("doubleSwing", "PowerUp");
		drops.doubleSwing.AddComponent<DoubleSwingPowerup>();
		drops.heart = Prefab("heart", "PowerUp");
		drops.heart.AddComponent<AddHeart>();
		// The array order is the power-up type: 0 is the double swing and 1 is the heart.
		items.powerUps = new[] { drops.doubleSwing, drops.heart };
		pools.AddComponent<EnemyPool>();

		Texture[] cloaks = Cloaks.Select(name => new Texture { name = name }).ToArray();
		Mesh[] armor = Metals.Select(metal => new Mesh { name = "mesh" + metal }).ToArray();
		Mesh[] bows = Metals.Select(metal => new Mesh { name = "bow" + metal }).ToArray();
		GameObject archer = Make("archer", "InGameArcherColor");
		PlayerApperance looks = archer.AddComponent<PlayerApperance>();
		looks.archerMaterial = new Material { name = "archerMaterial" };
		// The archer starts with the green cloak, the copper armour and the copper bow.
		looks.archerMaterial.SetTexture("_MainTex", cloaks[0]);
		looks.cloakTextures = cloaks;
		looks.armorMeshes = armor;
		archer.AddComponent<SkinnedMeshRenderer>().sharedMesh = armor[0];
		GameObject bow = Make("bow", "Bow");
		bow.AddComponent<ChangePlayerBow>().bowMeshes = bows;
		bow.AddComponent<MeshFilter>().sharedMesh = bows[0];

		ui.endGamePanel = Make("endGamePanel");
		PanelControl end = ui.endGamePanel.AddComponent<PanelControl>();
		Fill(end, ui.endGamePanel);
		end.newHighScoreText.text = "New high score!";
		ui.characterApperancePanel = Make("characterApperancePanel");
		// The shop's preview model, seen through the model camera, is active from the load, so its
		// Awake puts the saved gear back on the in-game archer at once.
		ArcherModelControls shop = Make("archerModel").AddComponent<ArcherModelControls>();
		// The field names are built from the lists, for example "greenTexture", "meshCopper" and
		// "bowCopper"; the bounds 10 and 4 are the lengths of Cloaks and Metals.
		for (int i = 0; i < 10; i++)
			typeof(ArcherModelControls).GetField(Cloaks[i] + "Texture").SetValue(shop, cloaks[i]);
		for (int i = 0; i < 4; i++)
		{
			typeof(ArcherModelControls).GetField("mesh" + Metals[i]).SetValue(shop, armor[i]);
			typeof(ArcherModelControls).GetField("bow" + Metals[i]).SetValue(shop, bows[i]);
		}
		// Purchases index this array: colours 1..9, then armour and bows 1..3, as the comments give.
		shop.skinKeys = "blue yellow orange purple pink red teal white black armorIron armorSilver armorGold bowIron bowSilver bowGold".Split(' ');
		GameObject previewBow = Make("previewBow");
		shop.bowSkin = previewBow.AddComponent<MeshFilter>();
		shop.bowRenderer = previewBow.AddComponent<MeshRenderer>();
		// Linking the preview bow to the panel hides it whenever the shop panel is closed.
		holders[previewBow] = ui.characterApperancePanel;
		// Fill keeps fields that are already set, so the art assigned above stays.
		Fill(shop, ui.characterApperancePanel);
		shop.equipedText.text = "Equipped";
		shop.buyText.text = "Buy";

		// UIControl's placeholders start with no holder. Hold reads these filled fields, so it
		// must run after Fill.
		Fill(ui, null);
		// Each listed field's object is linked to the holder field's object; for example,
		// checkMarkLeft is seen only while settingsPanel is.
		Hold(ui, "settingsPanel", "checkMarkLeft checkMarkRight checkMarkTutorial checkMarkVibration highScoreTextSettings");
		Hold(ui, "tutorialPanel", "tutorialText tutorialKnightInfo tutorialTextBoxLarge tutorialTextBoxSmall tutorialDoubleHookText");
		Hold(ui, "characterApperancePanel", "equipText buyText priceText gemBuyIcon");
		Hold(ui, "volume", "volumeOn volumeOff");
		// Only GameObject fields declared on UIControl join the screen list; Text fields are
		// reported by Show's text loop instead.
		foreach (FieldInfo field in typeof(UIControl).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			if (field.FieldType == typeof(GameObject))
				screen.Add((GameObject)field.GetValue(ui));
		ui.startText.text = "Tap to start";
		ui.plusOne.text = "+1";
		ui.plusOne.enabled = ui.plusOneHundred.enabled = ui.checkMarkTutorial.enabled = false;
		// Closing comes last, after Fill and Hold have seen these objects. Deactivating never
		// wakes an object; reopening one later runs Awake the first time and then OnEnable.
		foreach (GameObject closed in new[] { ui.endGamePanel, ui.characterApperancePanel, ui.settingsPanel, ui.tutorialPanel, ui.pausePanel,
			ui.pauseButton, ui.unpauseButton, ui.smoothText, ui.headshotText, ui.noGemText, ui.tutorialKnightInfo, ui.tutorialTextBoxLarge, ui.tutorialDoubleHookText })
			closed.SetActive(false);
	}

	/// <summary>Seen: active, and so is whatever holds it.</summary>
	public static bool Shown(GameObject gameObject)
	{
		GameObject holder;
		// For example, the preview bow is active, but while its panel is closed Shown returns
		// false. Destroyed objects leave Engine.objects and so are never shown.
		return gameObject.activeSelf && Engine.objects.Contains(gameObject) && (!holders.TryGetValue(gameObject, out holder) || Shown(holder));
	}

	private static GameObject Make(string name, string tag = "Untagged")
	{
		return new GameObject(name) { tag = tag };
	}

	private static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = Make(name, tag);
		// Deactivating never wakes, so a prefab gets no Awake; clones from Instantiate wake at
		// once.
		prefab.SetActive(false);
		return prefab;
	}

	private static GameObject Knight(string name)
	{
		GameObject knight = Prefab(name, "Enemy");
		knight.AddComponent<EnemyBehavior>();
		knight.AddComponent<MeshRenderer>();
		return knight;
	}

	/// <summary>Gives every still-empty art and screen field a placeholder named after the field.</summary>
	private static void Fill(Component component, GameObject holder)
	{
		// DeclaredOnly leaves inherited fields such as enabled and gameObject untouched.
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			Type type = field.FieldType;
			if (field.GetValue(component) != null)
				continue;
			if (type == typeof(Texture) || type == typeof(Mesh) || type == typeof(Material))
			{
				// An asset is made with its parameterless constructor and named after its field,
				// for example a Mesh named meshCopper.
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
				asset.name = field.Name;
				field.SetValue(component, asset);
				continue;
			}
			// Number, string and array fields are skipped; any Renderer subtype counts.
			if (type != typeof(GameObject) && type != typeof(Text) && type != typeof(Image) && type != typeof(Camera) && !typeof(Renderer).IsAssignableFrom(type))
				continue;
			GameObject placeholder = Make(field.Name);
			// A Text field named scoreText gets a new active object named scoreText carrying a
			// Text component.
			field.SetValue(component, type == typeof(GameObject) ? placeholder : placeholder.AddComponent(type));
			// With no holder, the placeholder is seen whenever it is active.
			if (holder != null)
				holders[placeholder] = holder;
		}
	}

	private static void Hold(UIControl ui, string holder, string names)
	{
		// Each named field's object is linked to the holder field's object.
		foreach (string name in names.Split(' '))
			holders[Of(typeof(UIControl).GetField(name).GetValue(ui))] = Of(typeof(UIControl).GetField(holder).GetValue(ui));
	}

	private static GameObject Of(object value)
	{
		// A field may hold a GameObject or a component, and a component stands for its own object.
		return value as GameObject ?? ((Component)value).gameObject;
	}
}
