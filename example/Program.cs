// The start: builds scene LEVEL (0 when not given), then reads one event a line, as Unity would
// hand on the player's clicks and the physics triggers, and prints the engine's lines and a status.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Reset must come first: Load only empties the scene lists, while Reset also zeroes the
		// clocks, sets timeScale to 1, clears PlayerPrefs and the ad state. SceneBuilder must be
		// set before Load, which calls it to build the objects.
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		// The optional first argument is the level index, so running with 3 builds scene "Level
		// 3"; a non-numeric argument stops the program with a FormatException.
		Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		Status();
		string line;
		// The loop ends when input ends. The status is printed after every line, even an empty
		// one, because Command returns early on it.
		while ((line = Console.ReadLine()) != null) {
			Command(line);
			Status();
		}
	}

	static void Status()
	{
		Console.WriteLine("[level " + Application.loadedLevel + " \"" + Application.loadedLevelName + "\", timeScale " +
			Time.timeScale.ToString(CultureInfo.InvariantCulture) + ", ambient light " + RenderSettings.ambientLight + "]");
	}

	/// <summary>Runs one event: wait, call, set, enter, exit or show.</summary>
	public static void Command(string line)
	{
		// Empty entries are dropped, so repeated spaces between words count as one.
		List<string> words = new List<string>(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		if (words.Count == 0) return;
		string verb = words[0];
		words.RemoveAt(0);
		try {
			if (verb == "wait") {
				// Runs whole frames of Engine.Step each, so "wait 1" runs Round(1 / 0.02) = 50
				// frames. A wait with no number indexes past the list, which raises an
				// ArgumentException subtype and so is caught below.
				Engine.Run(float.Parse(words[0], CultureInfo.InvariantCulture));
			} else if (verb == "call") {
				// Take consumes the object's name words first, so the next word is the method and
				// any words after it form one argument.
				GameObject o = Take(words);
				string method = words[0];
				words.RemoveAt(0);
				o.SendMessage(method, words.Count > 0 ? Value(string.Join(" ", words)) : null);
			} else if (verb == "set") {
				GameObject o = Take(words);
				string[] member = words[0].Split('.');
				// Matches the first component whose short class name equals the part before the
				// dot, as in "GameManager.levelEnemies".
				Component c = Array.Find(o.GetComponents<Component>(), k => k.GetType().Name == member[0]);
				FieldInfo f = c == null ? null : c.GetType().GetField(member[1]);
				if (f == null) throw new ArgumentException("no member " + words[0] + " on " + o.name);
				object value = Value(string.Join(" ", words.GetRange(1, words.Count - 1)));
				// A GameObject given for a Transform field stores its transform; numbers and bools
				// are converted to the field type, so "3" parsed as float 3 becomes int 3 in an
				// int field.
				f.SetValue(c, value is GameObject g && f.FieldType == typeof(Transform) ? g.transform
					: value is IConvertible ? Convert.ChangeType(value, f.FieldType) : value);
			} else if (verb == "enter" || verb == "exit") {
				GameObject zone = Take(words);
				// The second named object is the one entering or leaving, and its first Collider
				// is what the zone receives.
				Collider other = Take(words).GetComponent<Collider>();
				zone.SendMessage(verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
			} else if (verb == "show") {
				Show(Take(words));
			} else {
				Console.WriteLine("unknown command " + verb + ": wait, call, set, enter, exit or show");
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException) {
			Console.WriteLine(e.Message);
		}
	}

	/// <summary>Takes the longest run of leading words that names an object of the scene.</summary>
	static GameObject Take(List<string> words)
	{
		// Longest prefix first: for the words "Image (1) x", "Image (1) x" is tried, then "Image
		// (1)", leaving "x". Engine.Find also matches inactive objects.
		for (int n = words.Count; n > 0; n--) {
			GameObject o = Engine.Find(string.Join(" ", words.GetRange(0, n)));
			if (o != null) {
				words.RemoveRange(0, n);
				return o;
			}
		}
		throw new ArgumentException("no object named " + string.Join(" ", words));
	}

	static object Value(string word)
	{
		// A number is tried first, then true or false; any other text must name an object, or Take
		// throws.
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)) return number;
		if (bool.TryParse(word, out bool flag)) return flag;
		return Take(new List<string>(word.Split(' ')));
	}

	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + ": active " + o.activeSelf + " (in hierarchy " + o.activeInHierarchy + "), tag " + o.tag +
			", parent " + (o.transform.parent ? o.transform.parent.gameObject.name : "none") + ", position " + o.transform.position);
		foreach (Component c in o.GetComponents<Component>()) {
			if (c is Transform) continue;
			string values = "";
			// Public instance fields only; name is skipped because each component copies it from
			// its object.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.Name != "name") values += " " + f.Name + "=" + Text(f.GetValue(c));
			Console.WriteLine("  " + c.GetType().Name + values);
		}
	}

	static string Text(object value)
	{
		if (value is UnityEngine.Object o) return o ? o.name : "null";
		// Strings are checked before IEnumerable because a string would otherwise be listed char
		// by char. Arrays print recursively, e.g. "[Tree1, Tree2]".
		if (value is string s) return "\"" + s + "\"";
		if (value is IEnumerable items) {
			List<string> texts = new List<string>();
			foreach (object item in items) texts.Add(Text(item));
			return "[" + string.Join(", ", texts) + "]";
		}
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
