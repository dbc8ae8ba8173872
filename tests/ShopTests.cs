/*
 * Drives the shop on the character-appearance screen: gems come from ad rewards, the archer
 * model's controls step through categories and items, and setInGameArcherApperance buys or wears
 * the one shown, after which price, bank and look are checked.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	private static ArcherModelControls Shop
	{
		get { return Named("archerModel").GetComponent<ArcherModelControls>(); }
	}

	/// <summary>
	/// Each ad gives 20 gems, so 13 ads bank 260.
	/// </summary>
	private static void Earn(int ads)
	{
		for (int i = 0; i < ads; i++)
			UI.GemRewardFromAd();
	}

	/// <summary>The shop shows the price and buy button, or else the equipped label.</summary>
	private static void AssertPriced(string price)
	{
		// A null price stands for an owned or free item, which shows the equipped label instead.
		Assert.Equal(price != null, Shop.priceText.enabled && Shop.buyText.enabled && Shop.gem.enabled);
		Assert.Equal(price == null, Shop.equipedText.enabled);
		if (price != null)
			Assert.Equal(price, Shop.priceText.text);
	}

	[Fact]
	public void BrowsingStepsAndWrapsThroughEachCategoryShowingPricesOfUnownedItems()
	{
		Load();
		UI.TriggerCharacterApperanceMenu();
		Assert.Equal("Cloak Color", Shop.typeText.text);

		// Items wrap at both ends: right from the equipped green shows blue, two steps left show
		// black, and one right returns to green, which costs nothing.
		Shop.ChangeColorRight();
		Assert.Equal("blue", Shop.archerColor.GetTexture("_MainTex").name);
		AssertPriced("250");
		Shop.ChangeColorLeft();
		Shop.ChangeColorLeft();
		Assert.Equal("black", Shop.archerColor.GetTexture("_MainTex").name);
		AssertPriced("1000");
		Shop.ChangeColorRight();
		Assert.Equal("green", Shop.archerColor.GetTexture("_MainTex").name);
		AssertPriced(null);

		Shop.ChangeSelectionUp();
		Assert.Equal("Armor Type", Shop.typeText.text);
		Assert.True(Shop.archerArmor.enabled && !Shop.bowRenderer.enabled);
		Shop.ChangeColorLeft();
		Assert.Equal("meshGold", Shop.archerArmor.sharedMesh.name);
		AssertPriced("1000");

		Shop.ChangeSelectionUp();
		Assert.Equal("Bow Type", Shop.typeText.text);
		Assert.True(Shop.bowRenderer.enabled && !Shop.archerArmor.enabled);
		Shop.ChangeColorRight();
		Assert.Equal("bowIron", Shop.bowSkin.sharedMesh.name);
		AssertPriced("250");

		Shop.ChangeSelectionUp();
		Assert.Equal("Cloak Color", Shop.typeText.text);
		// Coming back to bows shows bowCopper, not the iron bow previewed before leaving.
		Shop.ChangeSelectionDown();
		Assert.Equal("Bow Type", Shop.typeText.text);
		Assert.Equal("bowCopper", Shop.bowSkin.sharedMesh.name);
	}

	[Fact]
	public void BuyingTakesThePriceFromTheBankAndWearsTheItemButNotWithTooFewGems()
	{
		Load();
		Earn(13);
		UI.TriggerCharacterApperanceMenu();
		Shop.ChangeColorRight();
		// Buying blue takes its 250 from the 260 banked, leaving 10, and dresses the in-game
		// archer.
		Shop.setInGameArcherApperance();

		Material archer = Get<PlayerApperance>("InGameArcherColor").archerMaterial;
		Assert.Equal("blue", archer.GetTexture("_MainTex").name);
		Assert.Equal(" 10", UI.gemText.text);
		AssertPriced(null);
		Shop.ChangeColorRight();
		Shop.ChangeColorLeft();
		AssertPriced(null);

		Shop.ChangeColorRight();
		// The next cloak costs 250, more than the 10 left, so the purchase is refused with a
		// no-gem note that 61 frames clear, and blue stays on.
		Shop.setInGameArcherApperance();
		Assert.True(UI.noGemText.activeSelf);
		Frames(61);
		Assert.False(UI.noGemText.activeSelf);
		Assert.Equal("blue", archer.GetTexture("_MainTex").name);
		AssertPriced("250");
		UI.RefreshGemCount();
		Assert.Equal(" 10", UI.gemText.text);
	}

	[Fact]
	public void OwnedAndFreeItemsAreWornWithoutChargeAndArmorAndBowAreWornAgainAfterARestart()
	{
		Load();
		// Sixty-three ads bank 1260; iron armor costs 250, leaving 1010, and wearing it again
		// after stepping away charges nothing.
		Earn(63);
		UI.TriggerCharacterApperanceMenu();
		Shop.ChangeSelectionUp();
		Shop.ChangeColorRight();
		Shop.setInGameArcherApperance();
		Shop.ChangeColorRight();
		Shop.ChangeColorLeft();
		Shop.setInGameArcherApperance();
		Assert.Equal("meshIron", Get<SkinnedMeshRenderer>("InGameArcherColor").sharedMesh.name);
		Assert.Equal(" 1010", UI.gemText.text);

		Shop.ChangeSelectionUp();
		// The gold bow costs 1000, leaving 10; the copper bow is free, and the gold one, now
		// owned, is worn again for nothing.
		Shop.ChangeColorLeft();
		Shop.setInGameArcherApperance();
		Shop.ChangeColorRight();
		Shop.setInGameArcherApperance();
		Assert.Equal("bowCopper", Get<MeshFilter>("Bow").sharedMesh.name);
		Shop.ChangeColorLeft();
		Shop.setInGameArcherApperance();
		Assert.Equal("bowGold", Get<MeshFilter>("Bow").sharedMesh.name);
		Assert.Equal(" 10", UI.gemText.text);

		Relaunch();
		Assert.Equal("meshIron", Get<SkinnedMeshRenderer>("InGameArcherColor").sharedMesh.name);
		Assert.Equal("bowGold", Get<MeshFilter>("Bow").sharedMesh.name);
		Assert.Equal(" 10", UI.gemText.text);
	}
}
