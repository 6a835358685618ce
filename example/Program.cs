/*
 * Drives the game from the console: Start builds the scene list, loads scene 0 and runs one frame,
 * then Main passes each typed line to Run until input ends or the game quits. Run turns a line
 * into a press, a flip, a held key, frames of 0.1 seconds, a message, a field write or a load.
 * Show then prints the scene, the time scale, what each active object displays and all
 * PlayerPrefs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: registers the scenes, starts scene 0, runs frames, and turns typed
/// lines into the player's taps and keys. After each line it prints what shows.
/// </summary>
public static class Program
{
	const float FrameLength = 0.1f;

	static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		Scenes.Register();
		Load(0);
		Engine.Frame(FrameLength);
		Show();
	}

	/// <summary>
	/// Opens a scene as the editor's play mode does: a fresh run of the scripts, where only
	/// PlayerPrefs stay.
	/// </summary>
	public static void Load(int index)
	{
		// Static fields of the types in GameController's assembly go back to their type's default,
		// which is zero or false for value types and null otherwise; readonly and const fields
		// keep their values.
		foreach (FieldInfo field in typeof(GameController).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
		{
			if (!field.IsInitOnly && !field.IsLiteral)
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		}
		// A scene left paused at timeScale 0 would otherwise start frozen, because Frame
		// multiplies deltaTime by it.
		Time.timeScale = 1;
		Engine.Load(index);
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			switch (words[0])
			{
				case "click":
					Button button = Find(words[1]).GetComponent<Button>();
					if (button.interactable)
						button.onClick();
					break;
				case "toggle":
					Toggle toggle = Find(words[1]).GetComponent<Toggle>();
					toggle.isOn = !toggle.isOn;
					toggle.onValueChanged();
					break;
				case "key":
					// Frame clears held at its end, so the key is down for exactly this one frame.
					Engine.held = Enum.Parse<KeyCode>(words[1]);
					Engine.Frame(FrameLength);
					break;
				case "wait":
					// Seconds become whole frames of 0.1 seconds, so wait 3.1 runs 31 frames; the
					// loop stops early once the game quits.
					for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength); i > 0 && !Engine.quit; i--)
						Engine.Frame(FrameLength);
					break;
				case "send":
					Find(words[1]).SendMessage(words[2], words.Length > 3 ? (object)double.Parse(words[3], CultureInfo.InvariantCulture) : null);
					break;
				case "set":
					foreach (MonoBehaviour script in Find(words[1]).components.OfType<MonoBehaviour>())
					{
						// Each script with a public field of that name gets the text converted to
						// the field's type, "true" to a bool or "2" to an int; scripts without the
						// field are skipped silently.
						FieldInfo field = script.GetType().GetField(words[2], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
						if (field != null)
							field.SetValue(script, Convert.ChangeType(words[3], field.FieldType, CultureInfo.InvariantCulture));
					}
					break;
				case "load":
					int index;
					Load(int.TryParse(words[1], out index) ? index : Engine.scenes.FindIndex(s => s.name == words[1]));
					break;
				default:
					Console.WriteLine("commands: click NAME, toggle NAME, key Escape, wait SECONDS, send OBJECT METHOD [NUMBER], set OBJECT FIELD VALUE, load SCENE");
					return;
			}
		}
		catch (Exception e)
		{
			// A missing word, an unknown object or a bad number ends here, and the state is still
			// shown.
			Console.WriteLine("cannot do \"" + line + "\": " + e.Message);
		}
		Show();
	}

	static GameObject Find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
			throw new ArgumentException("no active object " + name);
		return found;
	}

	static void Show()
	{
		Console.WriteLine("== " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		Console.WriteLine("shows: " + string.Join(", ", Engine.objects.Where(o => o.activeInHierarchy).Select(Describe)));
		Console.WriteLine("prefs: " + string.Join(" ", Engine.prefs.Select(p => p.Key + "=" + p.Value)));
	}

	static string Describe(GameObject o)
	{
		string shown = o.name;
		foreach (Component c in o.components)
		{
			// Only the first matching branch counts, so a disabled Text still shows its text while
			// a disabled Image shows [hidden].
			if (c is Text)
				shown += " \"" + ((Text)c).text + "\"";
			else if (c is GUIText)
				shown += " \"" + ((GUIText)c).text + "\"";
			else if (c is Toggle)
				shown += ((Toggle)c).isOn ? " [on]" : " [off]";
			else if (c is Slider)
				shown += " [" + ((Slider)c).value + "]";
			else if (c is Button && !((Button)c).interactable)
				shown += " [locked]";
			else if (c is Behaviour && !((Behaviour)c).enabled)
				shown += " [hidden]";
			else if (c is Image && ((Image)c).sprite != null)
				shown += " [" + ((Image)c).sprite.name + "]";
		}
		return shown;
	}
}
