// Stand-in for the Unity player: starts the game, runs the frames with the players' input
// typed as lines on stdin, and prints the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Start()
	{
		Engine.quit = false;
		Engine.loader = Scenes.Build;
		Scenes.RegisterPrefabs();
		Engine.Load("MainMenu");
	}

	// "N [KEY ...] [AXIS=VALUE ...]" runs N frames with that input; "show" prints the scene
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		List<KeyCode> keys = new List<KeyCode>();
		Dictionary<string, float> axes = new Dictionary<string, float>();
		if (line.Trim() == "show")
		{
			Show();
		}
		else if (words.Length > 0 && int.TryParse(words[0], out int frames) && words.Skip(1).All(w => Read(w, keys, axes)))
		{
			for (int i = 0; i < frames && !Engine.quit; i++)
			{
				Input.Set(keys, axes);
				Engine.Frame();
			}
		}
		else
		{
			Console.WriteLine("cannot read: " + line);
		}
	}

	private static bool Read(string word, List<KeyCode> keys, Dictionary<string, float> axes)
	{
		string[] parts = word.Split('=');
		if (parts.Length == 2 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
		{
			axes[parts[0]] = value;
			return true;
		}
		if (parts.Length == 1 && Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key))
		{
			keys.Add(key);
			return true;
		}
		return false;
	}

	private static void Show()
	{
		foreach (GameObject o in Engine.objects)
		{
			string line = o.name + " tag=" + o.tag + " pos=" + Pair(o.transform.position.x, o.transform.position.y);
			foreach (Component c in o.components)
			{
				if (c is SpriteRenderer renderer)
				{
					line += " sprite=" + (renderer.sprite == null ? "none" : renderer.sprite.name);
				}
				if (c is GUIText guiText)
				{
					line += " text=\"" + guiText.text.Replace("\n", "\\n") + "\"";
				}
				if (c is Rigidbody2D body)
				{
					line += " velocity=" + Pair(body.velocity.x, body.velocity.y) + " kinematic=" + body.isKinematic;
				}
				if (c is Animator animator)
				{
					line += " anim=" + string.Join(",", animator.bools.Where(b => b.Value).Select(b => b.Key));
				}
				foreach (FieldInfo field in c is MonoBehaviour ? c.GetType().GetFields() : new FieldInfo[0])
				{
					if (field.FieldType == typeof(bool) || field.FieldType == typeof(int) || field.FieldType == typeof(float))
					{
						line += " " + field.Name + "=" + Convert.ToString(field.GetValue(c), CultureInfo.InvariantCulture);
					}
				}
			}
			Console.WriteLine(line);
		}
	}

	private static string Pair(float x, float y)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y);
	}
}
