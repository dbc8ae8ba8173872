/*
 * Checks the encrypted prefs and the two-key dictionary on their own, with no scene loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	[Fact]
	public void EncryptedPrefsGiveBackTheValueOnlyForTheirPassword()
	{
		SecurePlayerPrefs.SetString("GemBank", "250", "secret");
		PlayerPrefs.Save();

		Assert.Equal("250", SecurePlayerPrefs.GetString("GemBank", "secret"));
		// The saved file must not hold the plain value.
		Assert.DoesNotContain("250", System.IO.File.ReadAllText(prefsFile));
		// A wrong password or missing key gives an empty string, or the default when one is
		// passed.
		Assert.Equal("", SecurePlayerPrefs.GetString("GemBank", "wrong"));
		Assert.Equal("", SecurePlayerPrefs.GetString("HighScore", "secret"));
		Assert.Equal("0", SecurePlayerPrefs.GetString("armor", "0", "secret"));
	}

	[Fact]
	public void MultiKeyDictionaryIndexerAddsAndContainsKeyChecksBothKeys()
	{
		MultiKeyDictionary<string, int, bool> owned = new MultiKeyDictionary<string, int, bool>();
		Assert.False(owned.ContainsKey("cloak", 1));
		Assert.False(owned.ContainsKey("cloak"));

		// Indexing an absent first key adds it, so one assignment through both indexers stores the
		// value.
		owned["cloak"][1] = true;

		Assert.True(owned.ContainsKey("cloak", 1));
		Assert.False(owned.ContainsKey("cloak", 2));
		Assert.False(owned.ContainsKey("bow", 1));
		Assert.True(owned["cloak"][1]);
	}
}
