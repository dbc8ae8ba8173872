/*
 * Runs the game from standard input. It registers a scene builder, loads the scene, then gives
 * every fresh load one frame so that each behaviour's Start runs before the first command. Each
 * line is one command, run inside a try so that a failing command prints its message and the loop
 * goes on. End of input ends the loop and saves the prefs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The engine's part: loads the game's scene, runs a frame after each load, as the engine does before
// the first tap, then runs the game on typed commands, one a line.
bool loaded = false;
// Engine.LoadScene wakes the active objects only after this builder returns, so the flag makes the
// frame come after Awake; a Call that reloads the scene sets the flag again.
Engine.sceneBuilder = name =>
{
	Scene.Build(name);
	loaded = true;
};
SceneManager.LoadScene("HookRunner");
string line;
while (true)
{
	if (loaded)
	{
		loaded = false;
		Engine.Frame();
	}
	if ((line = Console.ReadLine()) == null)
		break;
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	try
	{
		// "frames 3" runs three frames of 1/60 s each; a zero or negative count runs none, and a
		// missing count throws.
		if (words[0] == "frames")
			for (int i = int.Parse(words[1]); i > 0; i--)
				Engine.Frame();
		else if (words[0] == "touch")
		{
			// Only active objects match, taking the first in creation order, so inactive prefabs
			// of the same name are passed over.
			GameObject touched = Engine.objects.Find(o => o.activeSelf && o.name == words[1]);
			// A found object gets OnTriggerEnter on each of its components, with the player's
			// Collider as the argument.
			if (touched == null)
				Console.WriteLine("No active object named " + words[1]);
			else
				touched.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>());
		}
		else if (words[0] == "show")
			Show();
		else if (words[0].Contains('.'))
			Call(words);
		else
			Console.WriteLine("Unknown command: " + words[0]);
	}
	catch (Exception e)
	{
		// Invoked game methods throw unwrapped, so this message is the game's own.
		Console.WriteLine("Failed: " + line + ": " + e.Message);
	}
}
// The engine saves the prefs when the game quits.
PlayerPrefs.Save();

// Calls a public method of a component in the scene, as a button or a game event would.
static void Call(string[] words)
{
	// "UIControl.StartGame" gives the type name and the method name; any further dots are ignored.
	string[] names = words[0].Split('.');
	Type type = typeof(UIControl).Assembly.GetType(names[0]);
	// This is the first component of that type on any object, active or not.
	Component component = type == null ? null : Engine.objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
	// The method is matched on its name and argument count only, so of several overloads with the
	// same count the first one found wins.
	MethodInfo method = component?.GetType().GetMethods().FirstOrDefault(m => m.Name == names[1] && m.GetParameters().Length == words.Length - 1);
	if (method == null)
	{
		Console.WriteLine("No such method: " + words[0] + " with " + (words.Length - 1) + " arguments");
		return;
	}
	object result = method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Select((p, i) => Parse(words[i + 1], p.ParameterType)).ToArray(), null);
	if (method.ReturnType != typeof(void))
		Console.WriteLine(result is GameObject gameObject ? gameObject.name : result);
}

static object Parse(string word, Type type)
{
	// A GameObject argument is looked up by name, active or not, and is null when nothing has that
	// name.
	if (type == typeof(GameObject))
		return Engine.objects.Find(o => o.name == word);
	if (type == typeof(Vector3))
	{
		// "300,3,40" becomes (300, 3, 40); the invariant culture reads a dot as the decimal point.
		float[] xyz = word.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(xyz[0], xyz[1], xyz[2]);
	}
	return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
}

// What a player would see.
static void Show()
{
	Console.WriteLine("screen: " + string.Join(" ", Scene.screen.Where(Scene.Shown).Select(o => o.name)));
	foreach (GameObject shown in Engine.objects.Where(Scene.Shown))
	{
		Text text = shown.GetComponent<Text>();
		if (text != null && text.enabled && text.text != "")
			Console.WriteLine("text " + shown.name + ": \"" + text.text + "\"");
	}
	Console.WriteLine("images: " + string.Join(" ", Engine.objects.Where(o => Scene.Shown(o) && o.GetComponent<Image>() != null && o.GetComponent<Image>().enabled).Select(o => o.name)));
	GameObject archer = GameObject.FindGameObjectWithTag("InGameArcherColor");
	// The output uses the names of the placeholder assets, so at the start it reads "green cloak,
	// meshCopper, bowCopper".
	Console.WriteLine("archer: " + archer.GetComponent<PlayerApperance>().archerMaterial.GetTexture("_MainTex").name + " cloak, " + archer.GetComponent<SkinnedMeshRenderer>().sharedMesh.name + ", " + GameObject.FindGameObjectWithTag("Bow").GetComponent<MeshFilter>().sharedMesh.name);
	Console.WriteLine("player x: " + GameObject.FindGameObjectWithTag("Player").transform.position.x.ToString("0.0", CultureInfo.InvariantCulture));
	foreach (string tag in new[] { "LandPrefab", "Gem", "PowerUp", "Enemy" })
		Console.WriteLine(tag + ": " + string.Join(", ", GameObject.FindGameObjectsWithTag(tag).Select(o => o.name + " at " + o.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture))));
}
