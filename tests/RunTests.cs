/*
 * Exercises land generation, movement, pickups and knights: each test loads the scene, calls
 * spawner and pool components directly or runs frames, and reads back the active tagged objects
 * sorted by x. Season reads piece names, and gapRanges bounds the distance between neighbouring
 * pieces by their sizes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	/// <summary>
	/// Keyed by (previous size, new size), with 0 for small, 1 for med and 2 for large; each value
	/// is the inclusive x distance from the previous piece, so a med after a small lands 130 to 144
	/// further on.
	/// </summary>
	private static readonly Dictionary<(int, int), (int, int)> gapRanges = new Dictionary<(int, int), (int, int)>
	{
		[(0, 0)] = (90, 109), [(0, 1)] = (130, 144), [(1, 0)] = (120, 134), [(1, 1)] = (120, 134), [(1, 2)] = (170, 189),
		[(2, 1)] = (170, 184), [(2, 0)] = (140, 164), [(2, 2)] = (195, 214), [(0, 2)] = (135, 164),
	};

	private static GameObject Player
	{
		get { return GameObject.FindGameObjectWithTag("Player"); }
	}

	private static string Season(GameObject piece)
	{
		// The lazy middle group stops before an optional wild and any digits, so
		// medsummerwild2(Clone) gives summer and smallfallwinter1(Clone) gives fallwinter;
		// tutorialPiece(Clone) yields its whole stem.
		return Regex.Match(piece.name, @"^(small|med|large)?(.+?)(wild)?\d*\(Clone\)$").Groups[2].Value;
	}

	private static void Touch(GameObject item)
	{
		// Sends the trigger message with the player's collider, as if the player had run into the
		// item.
		item.SendMessage("OnTriggerEnter", Player.GetComponent<Collider>());
	}

	/// <summary>The gaps between the active pieces from the one at fromX on.</summary>
	private static float[] GapsFrom(float fromX)
	{
		// Tagged sorts the pieces by x, so neighbouring differences are the gaps: xs 0, 100, 230
		// give 100 and 130.
		float[] xs = Tagged("LandPrefab").Select(piece => piece.transform.position.x).Where(x => x >= fromX).ToArray();
		return xs.Skip(1).Select((x, i) => x - xs[i]).ToArray();
	}

	[Fact]
	public void StartedRunScoresMovesThePlayerAndLaysLandAhead()
	{
		Load();
		UI.StartGame();
		Frames(300);

		// Three hundred frames at one sixth of a point each give 50.
		Assert.InRange(UI.GetScore(), 49.9f, 50.1f);
		Assert.True(Player.transform.position.x > 0);
		Assert.Contains(Tagged("LandPrefab"), piece => piece.transform.position.x > Player.transform.position.x);
	}

	[Fact]
	public void RunStartsOnTheStartPieceThenTheTutorialPieceUnlessTheTutorialIsDone()
	{
		Load();
		GameObject start = Assert.Single(Tagged("LandPrefab"));
		Assert.Matches(@"^smallsummer[123]\(Clone\)$", start.name);

		UI.StartGame();
		GameObject[] land = Tagged("LandPrefab");
		Assert.Equal(3, land.Length);
		Assert.Equal("tutorialPiece(Clone)", land[1].name);
		Assert.Equal(155, land[1].transform.position.x);
		Assert.True(land[2].transform.position.x > 155);

		// Marking the tutorial done in the prefs and reloading makes the start lay a normal piece
		// in its place.
		PlayerPrefs.SetInt("tutorial", 1);
		Load();
		UI.StartGame();
		land = Tagged("LandPrefab");
		Assert.Equal(3, land.Length);
		Assert.DoesNotContain(land, piece => piece.name.StartsWith("tutorial"));
	}

	[Fact]
	public void NewLandKeepsItsGapRangeNeverRepeatsTheTwoPiecesBeforeAndSometimesDropsAGem()
	{
		Load();
		// A fixed seed makes the forty pieces repeatable.
		Random.InitState(1);
		SpawnLand spawnLand = Get<SpawnLand>("GameController");
		// The walk begins from the small start piece, taken to sit at x 0.
		float lastX = 0;
		int lastSize = 0;
		List<string> names = new List<string>();
		for (int i = 0; i < 40; i++)
		{
			spawnLand.GenerateNewLand();
			GameObject piece = Tagged("LandPrefab").Last();
			int size = piece.name.StartsWith("small") ? 0 : piece.name.StartsWith("med") ? 1 : 2;
			(int low, int high) = gapRanges[(lastSize, size)];
			Assert.InRange(piece.transform.position.x - lastX, low, high);
			Assert.Equal("summer", Season(piece));
			// The new name must differ from the last two; with fewer than two names, Skip with a
			// negative count keeps them all.
			Assert.DoesNotContain(piece.name, names.Skip(names.Count - 2));
			names.Add(piece.name);
			lastX = piece.transform.position.x;
			lastSize = size;
		}
		Assert.NotEmpty(Tagged("Gem"));
	}

	[Fact]
	public void PassingEachThresholdSpeedsThePlayerUpAndMovesThroughTheSeasons()
	{
		Load();
		UI.StartGame();
		CharacterMovement character = Get<CharacterMovement>("Player");
		float speed = character.speed;
		// Each 500 units of x adds one speed increase, so at x 1500 the speed is the starting one
		// plus three increases, and new land takes the season for the x reached.
		foreach ((float x, string season) in new[] { (500f, "summer"), (1000f, "summerfall"), (1500f, "fall"), (2500f, "fallwinter"), (3000f, "winter"), (4000f, "wintersummer"), (4500f, "summer") })
		{
			Player.transform.position = new Vector3(x, 3, 40);
			Frames(3);
			Assert.Equal(speed + character.speedIncrease * (x / 500), character.speed);
			for (int i = 0; i < 3; i++)
			{
				Get<SpawnLand>("GameController").GenerateNewLand();
				Assert.Equal(season, Season(Tagged("LandPrefab").Last()));
			}
		}
	}

	[Fact]
	public void DoubleSwingPowerUpClearsWhatIsAheadAndLaysTwoPiecesWithWiderGaps()
	{
		Load();
		UI.StartGame();
		GameObject start = Tagged("LandPrefab")[0];
		// The knight at x 400 lies ahead of the start piece; of the two gems at x 100, only the
		// second is marked as seen on screen.
		SpawnEnemy.enemySpawnner.SpawnKnight(new Vector3(400, 3, 40), new Vector3(420, 3, 40));
		GameObject[] knightsAhead = Tagged("Enemy");
		ItemPool items = Get<ItemPool>("ObjectPoolManager");
		GameObject[] gems = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			gems[i] = items.GetGem();
			gems[i].transform.position = new Vector3(100, 3, 34);
			gems[i].SetActive(true);
		}
		GameObject hiddenGem = gems[0], seenGem = gems[1];
		seenGem.GetComponent<MeshRenderer>().isVisible = true;

		for (int round = 0; round < 10; round++)
		{
			GameObject powerUp = items.GetPowerUp(0);
			powerUp.SetActive(true);
			Touch(powerUp);

			Assert.False(powerUp.activeSelf);
			float[] gaps = GapsFrom(start.transform.position.x);
			Assert.Equal(2, gaps.Length);
			// Double-swing gaps lie between 1.5 times the smallest normal gap and 1.6 times the
			// largest, 135 to 342.4.
			Assert.All(gaps, gap => Assert.InRange(gap, 90 * 1.5f, 214 * 1.6f));
			if (round == 0)
			{
				Assert.True(Get<CharacterMovement>("Player").doubleSwing);
				// The knights are gone from the engine's object list, while the gem on screen is
				// kept.
				Assert.DoesNotContain(Engine.objects, knightsAhead.Contains);
				// Once hidden, the pool may hand the gem out again into a new gap.
				Assert.False(hiddenGem.activeSelf && hiddenGem.transform.position.x == 100);
				Assert.True(seenGem.activeSelf);
			}
		}
	}

	[Fact]
	public void SingleSwingRearrangeUsesNormalGapsAndSparesVisibleKnights()
	{
		Load();
		UI.StartGame();
		SpawnLand spawnLand = Get<SpawnLand>("GameController");
		GameObject start = Tagged("LandPrefab")[0];
		spawnLand.RearrangeLandForDoubleSwing(start);
		SpawnEnemy.enemySpawnner.SpawnKnight(new Vector3(400, 3, 40), new Vector3(420, 3, 40));
		SpawnEnemy.enemySpawnner.SpawnKnight(new Vector3(500, 3, 40), new Vector3(520, 3, 40));
		GameObject[] knights = Tagged("Enemy");
		GameObject hiddenKnight = knights[knights.Length - 2], seenKnight = knights.Last();
		seenKnight.GetComponent<MeshRenderer>().isVisible = true;

		for (int round = 0; round < 10; round++)
		{
			spawnLand.RearrangeLandForSingleSwing(start);
			float[] gaps = GapsFrom(start.transform.position.x);
			Assert.Equal(2, gaps.Length);
			// 90 and 214 are the smallest and largest bounds in gapRanges.
			Assert.All(gaps, gap => Assert.InRange(gap, 90, 214));
		}
		Assert.Contains(seenKnight, Tagged("Enemy"));
		Assert.DoesNotContain(hiddenKnight, Engine.objects);
	}

	[Fact]
	public void HeartPickupSpinsWhileShownThenGivesBackAHeartAndHides()
	{
		Load();
		UI.StartGame();
		UI.RemoveHeart();
		GameObject heart = Get<ItemPool>("ObjectPoolManager").GetPowerUp(1);
		heart.SetActive(true);
		Frames(60);
		// Once shown, the heart turns 70 degrees in sixty frames.
		Assert.InRange(heart.transform.eulerAngles.y, 69.9f, 70.1f);

		Touch(heart);

		// Touching it refills the removed heart, back to three hit points, and hides the pickup.
		Assert.True(UI.heart3.enabled);
		Assert.Equal(3, Get<CharacterMovement>("Player").hitPoints);
		Assert.False(heart.activeSelf);
	}

	[Fact]
	public void DropsFollowTheirRollsAndGiveNoDoubleSwingWhileDoubleHooked()
	{
		Load();
		Random.InitState(3);
		DropItems drops = Get<DropItems>("GameController");
		// Counts active items whose names start with the given word, gems under their own tag and
		// the rest under PowerUp.
		int Count(string name) => Tagged(name == "gem" ? "Gem" : "PowerUp").Count(item => item.name.StartsWith(name));

		for (int i = 0; i < 300; i++)
			drops.DropItem(new Vector3(100, 0, 40));
		int gems = Count("gem"), doubleSwings = Count("doubleSwing"), hearts = Count("heart");
		Assert.True(gems > 0 && doubleSwings > 0 && hearts > 0);
		// Some rolls drop nothing, and every dropped gem sits at y 0.5 whatever the drop height.
		Assert.True(gems + doubleSwings + hearts < 300);
		Assert.All(Tagged("Gem"), gem => Assert.Equal(0.5f, gem.transform.position.y));

		drops.SetDoubleHook(true);
		for (int i = 0; i < 300; i++)
			drops.DropItem(new Vector3(100, 0, 40));
		// With the double hook set no double swing drops, while hearts and gems still do.
		Assert.Equal(doubleSwings, Count("doubleSwing"));
		Assert.True(Count("heart") > hearts && Count("gem") > gems);
	}

	[Fact]
	public void PooledPieceSpawnsAKnightOnEachReuseThatWalksBetweenTheWaypoints()
	{
		Load();
		ObjectPoolManager pool = Get<ObjectPoolManager>("ObjectPoolManager");
		GameObject piece = pool.GetLandPiece("medsummer1");
		Assert.False(piece.activeSelf);
		Assert.Empty(Tagged("Enemy"));

		piece.SetActive(true);
		GameObject knight = Assert.Single(Tagged("Enemy"));
		Assert.Matches("^(gold|silver|cooper|iron)Knight", knight.name);
		Assert.Equal(Named("waypoint1").transform.position, knight.transform.position);
		Frames(240);
		Assert.Equal(Named("waypoint2").transform.position, knight.transform.position);
		Frames(120);
		Assert.InRange(knight.transform.position.x, 309.9f, 310.1f);

		piece.SetActive(false);
		// The pool hands back the same deactivated piece, and activating it again adds a second
		// knight beside the first.
		Assert.Same(piece, pool.GetLandPiece("medsummer1"));
		piece.SetActive(true);
		Assert.Equal(2, Tagged("Enemy").Length);
	}

	[Fact]
	public void OrbitTurnsItsObjectAtDegreesPerSecond()
	{
		Load();
		float turned = Named("menuModel").transform.eulerAngles.y;
		Frames(120);
		// A hundred and twenty frames turn the menu model 20 degrees.
		Assert.InRange(Named("menuModel").transform.eulerAngles.y - turned, 19.9f, 20.1f);
	}
}
