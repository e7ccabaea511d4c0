// The engine's part for the menu: builds its scene as the engine loads it, plays its frames and tells what each shows and what is heard.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Engine
{
	public static menu menu;

	public static bool ended;

	public static string Begin(string prefsFile, int width, int height)
	{
		PlayerPrefs.file = prefsFile;
		Screen.width = width;
		Screen.height = height;
		Application.quit = false;
		ended = false;
		return Load();
	}

	/// <summary>
	/// Builds the menu scene anew: the menu with its AudioSource, the panels, the three balls in front of
	/// the camera, and blank textures, styles and clips named after the menu's fields. Then Start runs.
	/// </summary>
	private static string Load()
	{
		Application.loadedLevelName = "menu";
		Physics.colliders.Clear();
		Time.pending.Clear();
		menu = new GameObject("menu").AddComponent<menu>();
		menu.gameObject.AddComponent<AudioSource>();
		foreach (FieldInfo field in typeof(menu).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (field.FieldType == typeof(GameObject))
			{
				GameObject thing = new GameObject(field.Name.Replace("ball", string.Empty));
				if (thing.name.Length == 1)
				{
					thing.transform.position = new Vector3((float)(140 + 250 * int.Parse(thing.name)) * Screen.width / 1280, (float)Screen.height - (float)470 * Screen.height / 800, (float)100);
					thing.AddComponent<SphereCollider>().radius = (float)60 * Screen.height / 800;
				}
				field.SetValue(menu, thing);
			}
			else if (field.FieldType == typeof(Texture))
			{
				field.SetValue(menu, new Texture { name = field.Name, width = 400, height = 200 });
			}
			else if (field.FieldType == typeof(GUIStyle))
			{
				field.SetValue(menu, new GUIStyle { name = field.Name });
			}
			else if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(menu, new AudioClip { name = field.Name });
			}
		}
		menu.Start();
		return Frame();
	}

	/// <summary>
	/// Takes one command, then plays a frame: click X Y, escape, type TEXT, wait SECONDS, press NAME or nothing.
	/// </summary>
	public static string Run(string command)
	{
		string[] words = command.Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : string.Empty;
		string said = string.Empty;
		switch (words[0])
		{
			case "click":
				string[] at = rest.Split(' ');
				Input.mouseDown = true;
				Input.mousePosition = new Vector3(float.Parse(at[0]), Screen.height - float.Parse(at[1]), (float)0);
				break;
			case "escape":
				Input.keyDown = KeyCode.Escape;
				break;
			case "type":
				Input.typed = rest;
				break;
			case "wait":
				Time.Pass(float.Parse(rest));
				break;
			case "press":
				GameObject panel = new[] { "tiltmode", "touchmode", "backbutton" }.Contains(rest) ? menu.tiltpanel : new[] { "SelectLevel1", "SelectLevel2", "SelectLevel3", "SelectLevel4", "backbuttonfromselection" }.Contains(rest) ? menu.levelspanel : null;
				if (panel == null)
				{
					said = "no button " + rest + "\n";
				}
				else if (!panel.activeInHierarchy)
				{
					said = rest + " is on " + panel.name + ", which is hidden\n";
				}
				else
				{
					typeof(menu).GetMethod(rest).Invoke(menu, null);
				}
				break;
			case "":
				break;
			default:
				said = "commands: click X Y, escape, type TEXT, wait SECONDS, press NAME\n";
				break;
		}
		return said + Frame();
	}

	/// <summary>
	/// Plays a frame: Update, then OnGUI for this frame's input and once more to repaint, as the engine does.
	/// </summary>
	private static string Frame()
	{
		menu.Update();
		menu.OnGUI();
		Input.mouseDown = false;
		Input.keyDown = KeyCode.None;
		Input.typed = null;
		GUI.drawn.Clear();
		menu.OnGUI();
		string shown = string.Concat(GUI.drawn.Select(line => line + "\n"));
		foreach (GameObject thing in new[] { menu.tiltpanel, menu.levelspanel, menu.loadingg, menu.ball1, menu.ball2, menu.ball3 }.Where(thing => thing.activeInHierarchy))
		{
			Transform at = thing.transform;
			shown += thing.name.Length > 1 ? "panel " + thing.name + "\n" : $"ball {thing.name} at {at.position.x:0},{Screen.height - at.position.y:0} turned {at.turned:0.##}\n";
		}
		AudioSource audio = menu.GetComponent<AudioSource>();
		shown += (audio.isPlaying ? "music " + audio.clip.name + "\n" : string.Empty) + string.Concat(audio.heard.Select(clip => "heard " + clip + "\n"));
		audio.heard.Clear();
		string level = Application.levelToLoad;
		Application.levelToLoad = null;
		if (Application.quit)
		{
			ended = true;
			return shown + "quit\n";
		}
		if (level == Application.loadedLevelName)
		{
			return shown + "loaded menu\n" + Load();
		}
		if (level != null)
		{
			ended = true;
			return shown + $"loaded {level}: istilt={menu.istilt} istween={menu.istween} ball_sel={menu.ball_sel} name1={menu.name1} name2={menu.name2}\n";
		}
		return shown;
	}
}
