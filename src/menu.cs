/*
 * Runs a main menu as a state machine of private flags: play screen, quit dialog, ball picker,
 * mode panel, two player-name entries, level panel, and a fallback loading image. OnGUI draws the
 * screen whose flag comes first in its if-chain, on a 1280x800 virtual canvas. Its buttons and the
 * public methods tiltmode, touchmode, backbutton and the SelectLevel methods move the flags
 * forward or back. Update handles Escape and, while the ball picker is up, spins the three ball
 * objects and picks one by raycast. Choices go into static fields and PlayerPrefs keys, and each
 * SelectLevel method loads a level four seconds later through Invoke.
 */
using System;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour
{
	public GameObject ball1;

	public GameObject ball2;

	public GameObject ball3;

	public GameObject tiltpanel;

	public GameObject loadingg;

	/// <summary>
	/// Design resolution; OnGUI scales every rect from these sizes, so all hard-coded coordinates
	/// are in this 1280x800 space.
	/// </summary>
	private float native_width;

	private float native_height;

	private float vslide;

	public GameObject levelspanel;

	private bool levelsselection;

	[NonSerialized]
	public static bool istween;

	/// <summary>
	/// Master switch for OnGUI: while false nothing is drawn, and the tilt or level panel objects
	/// are the only menu left on screen.
	/// </summary>
	private bool darkpanel;

	[NonSerialized]
	public static bool istilt;

	private bool ismode;

	private bool isplay;

	private bool isquit;

	private bool isball;

	private bool isname1;

	private bool isname2;

	public Texture lite_dark;

	public Texture selp1;

	public Texture selp2;

	public Texture title;

	public Texture quit_bg;

	public Texture lod;

	public Texture dark;

	public Texture sel_ball;

	public GUIStyle tbox;

	public GUIStyle next;

	public GUIStyle sound_on;

	public GUIStyle sound_off;

	public GUIStyle music_on;

	public GUIStyle music_off;

	public GUIStyle btn_play;

	public GUIStyle btn_quit;

	public GUIStyle btn_back;

	public GUIStyle removeads;

	public GUIStyle yes;

	public GUIStyle no;

	public AudioClip bg_music;

	public AudioClip click_sound;

	[NonSerialized]
	public static string name1 = "Robin";

	[NonSerialized]
	public static string name2 = "Casey";

	[NonSerialized]
	public static int ball_sel;

	public menu()
	{
		native_width = (float)1280;
		native_height = (float)800;
	}

	public virtual void Start()
	{
		darkpanel = true;
		loadingg.SetActive(false);
		istween = false;
		istilt = false;
		levelspanel.SetActive(false);
		tiltpanel.SetActive(false);
		// Keeps the device screen from dimming while the menu is idle.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Invoke runs on scaled time, so a time scale of 0 would stop the four-second level load
		// from ever firing.
		Time.timeScale = (float)1;
		// A missing key reads as 0, so music and sound start on; 1 means off.
		if (PlayerPrefs.GetInt("music") == 0)
		{
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().clip = bg_music;
			GetComponent<AudioSource>().Play();
		}
		name1 = PlayerPrefs.GetString("p1n", string.Empty);
		name2 = PlayerPrefs.GetString("p2n", string.Empty);
		isplay = true;
		isquit = false;
		PlayerPrefs.SetInt("showbannerontops", 1);
	}

	public virtual void Update()
	{
		// Escape only swaps between the play screen and the quit dialog; on any other screen both
		// flags are false and the key does nothing.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (isplay)
			{
				isplay = false;
				isquit = true;
				PlayerPrefs.SetInt("add", 2);
			}
			else if (isquit)
			{
				isplay = true;
				isquit = false;
			}
		}
		// Ball visibility follows isball each frame, so no other method has to show or hide the
		// three objects.
		if (isball)
		{
			if (!ball1.activeInHierarchy)
			{
				ball1.SetActive(true);
			}
			if (!ball2.activeInHierarchy)
			{
				ball2.SetActive(true);
			}
			if (!ball3.activeInHierarchy)
			{
				ball3.SetActive(true);
			}
			// The selected ball turns by 0.3 each frame and the other two by 0.08, so the choice
			// shows as the fastest spin.
			if (ball_sel == 0)
			{
				ball1.transform.RotateAround(ball1.transform.position, 0.3f);
				ball2.transform.RotateAround(ball2.transform.position, 0.08f);
				ball3.transform.RotateAround(ball3.transform.position, 0.08f);
			}
			else if (ball_sel == 1)
			{
				ball1.transform.RotateAround(ball1.transform.position, 0.08f);
				ball2.transform.RotateAround(ball2.transform.position, 0.3f);
				ball3.transform.RotateAround(ball3.transform.position, 0.08f);
			}
			else
			{
				ball1.transform.RotateAround(ball1.transform.position, 0.08f);
				ball2.transform.RotateAround(ball2.transform.position, 0.08f);
				ball3.transform.RotateAround(ball3.transform.position, 0.3f);
			}
			if (Input.GetMouseButtonDown(0))
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit raycastHit;
				// A miss within 300 units, or a hit on a collider not named 1, 2 or 3, leaves
				// ball_sel unchanged.
				if (Physics.Raycast(ray, out raycastHit, (float)300))
				{
					if (raycastHit.collider.gameObject.name.Equals("1"))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						}
						ball_sel = 0;
					}
					else if (raycastHit.collider.gameObject.name.Equals("2"))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						}
						ball_sel = 1;
					}
					else if (raycastHit.collider.gameObject.name.Equals("3"))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						}
						ball_sel = 2;
					}
				}
			}
		}
		else
		{
			if (ball1.activeInHierarchy)
			{
				ball1.SetActive(false);
			}
			if (ball2.activeInHierarchy)
			{
				ball2.SetActive(false);
			}
			if (ball3.activeInHierarchy)
			{
				ball3.SetActive(false);
			}
		}
	}

	public virtual void OnGUI()
	{
		// On a 1920x1080 screen x is 1.5 and y is 1.35, so the Play button at x 850 is drawn at
		// 1275.
		float x = (float)Screen.width / native_width;
		float y = (float)Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(x, y, (float)1));
		// Only the first true flag in this chain is drawn, so each transition must clear the
		// earlier flag; if every flag is clear, the loading image shows.
		if (darkpanel)
		{
			if (isplay)
			{
				if (GUI.Button(new Rect((float)850, (float)500, (float)408, (float)130), string.Empty, btn_play))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					}
					isplay = false;
					isball = true;
					PlayerPrefs.SetInt("add", 1);
				}
				if (GUI.Button(new Rect((float)10, (float)650, (float)150, (float)100), string.Empty, btn_quit))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					}
					isplay = false;
					isquit = true;
					PlayerPrefs.SetInt("add", 2);
				}
				// The button shows the current music state; pressing it flips the saved key and
				// stops or restarts the looping background clip.
				if (PlayerPrefs.GetInt("music") == 0)
				{
					if (GUI.Button(new Rect((float)10, (float)10, (float)110, (float)110), string.Empty, music_on))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						}
						PlayerPrefs.SetInt("music", 1);
						GetComponent<AudioSource>().Stop();
					}
				}
				else if (GUI.Button(new Rect((float)10, (float)10, (float)110, (float)110), string.Empty, music_off))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					}
					PlayerPrefs.SetInt("music", 0);
					GetComponent<AudioSource>().loop = true;
					GetComponent<AudioSource>().clip = bg_music;
					GetComponent<AudioSource>().Play();
				}
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					if (GUI.Button(new Rect((float)10, (float)130, (float)110, (float)110), string.Empty, sound_on))
					{
						PlayerPrefs.SetInt("sound", 1);
					}
				}
				else if (GUI.Button(new Rect((float)10, (float)130, (float)110, (float)110), string.Empty, sound_off))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					}
					PlayerPrefs.SetInt("sound", 0);
				}
			}
			else if (isquit)
			{
				GUI.DrawTexture(new Rect((float)0, (float)0, native_width, native_height), dark);
				// Centers quit_bg with integer halving: a width of 501 gives an x of 640 - 250 =
				// 390.
				GUI.DrawTexture(new Rect(native_width / (float)2 - (float)(quit_bg.width / 2), native_height / (float)2 - (float)(quit_bg.height / 2), (float)quit_bg.width, (float)quit_bg.height), quit_bg);
				if (GUI.Button(new Rect((float)300, (float)460, (float)242, (float)84), string.Empty, yes))
				{
					Application.Quit();
				}
				if (GUI.Button(new Rect((float)720, (float)460, (float)242, (float)84), string.Empty, no))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					}
					isplay = true;
					isquit = false;
				}
			}
			else if (isball)
			{
				GUI.DrawTexture(new Rect((float)(640 - sel_ball.width / 2), (float)200, (float)sel_ball.width, (float)sel_ball.height), sel_ball);
				// Next and Back both open the mode panel and switch OnGUI off, leaving tiltmode,
				// touchmode or backbutton to resume it.
				if (GUI.Button(new Rect((float)512, (float)600, (float)242, (float)84), string.Empty, next))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					}
					print("1st");
					tiltpanel.SetActive(true);
					isball = false;
					ismode = true;
					darkpanel = false;
				}
				if (GUI.Button(new Rect((float)10, (float)10, (float)180, (float)64), string.Empty, btn_back))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					}
					tiltpanel.SetActive(true);
					isball = false;
					ismode = true;
					darkpanel = false;
				}
			}
			else if (ismode)
			{
				// Keeps the panel object active each frame while this flag leads the chain.
				tiltpanel.SetActive(true);
			}
			else if (levelsselection)
			{
				levelspanel.SetActive(true);
			}
			else if (isname1)
			{
				GUI.DrawTexture(new Rect((float)(640 - selp1.width / 2), (float)200, (float)selp1.width, (float)selp1.height), selp1);
				name1 = GUI.TextField(new Rect((float)315, (float)337, (float)650, (float)126), name1, tbox);
				// Both Next and Back appear only once the name has at least three characters.
				if (name1.Length > 2)
				{
					if (GUI.Button(new Rect((float)512, (float)500, (float)242, (float)84), string.Empty, next))
					{
						print("2nd");
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						}
						// Names are cut to six characters before saving, so Alexander is stored as
						// Alexan.
						if (name1.Length > 6)
						{
							name1 = name1.Substring(0, 6);
						}
						PlayerPrefs.SetString("p1n", name1);
						isname1 = false;
						isname2 = true;
					}
					if (GUI.Button(new Rect((float)10, (float)10, (float)180, (float)64), string.Empty, btn_back))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						}
						// isname1 stays true, so picking a mode again returns to this first-name
						// screen.
						tiltpanel.SetActive(true);
						isplay = false;
						ismode = true;
						darkpanel = false;
					}
				}
			}
			else if (isname2)
			{
				GUI.DrawTexture(new Rect((float)(640 - selp2.width / 2), (float)200, (float)selp2.width, (float)selp2.height), selp2);
				name2 = GUI.TextField(new Rect((float)315, (float)337, (float)650, (float)126), name2, tbox);
				if (name2.Length > 2)
				{
					if (GUI.Button(new Rect((float)512, (float)500, (float)242, (float)84), string.Empty, next))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						}
						if (name2.Length > 6)
						{
							name2 = name2.Substring(0, 6);
						}
						print("3rd");
						// Saving the second name leads to the level panel while OnGUI goes dark.
						PlayerPrefs.SetString("p2n", name2);
						isname2 = false;
						levelsselection = true;
						darkpanel = false;
						levelspanel.SetActive(true);
					}
					if (GUI.Button(new Rect((float)10, (float)10, (float)180, (float)64), string.Empty, btn_back))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(click_sound);
						}
						tiltpanel.SetActive(true);
						isplay = false;
						ismode = true;
						darkpanel = false;
					}
				}
			}
			else
			{
				// Fallback when every screen flag is clear: a dark overlay with lod centered on
				// the point 640,400.
				GUI.DrawTexture(new Rect((float)0, (float)0, native_width, native_height), dark);
				GUI.DrawTexture(new Rect((float)(640 - lod.width / 2), (float)(400 - lod.height / 2), (float)lod.width, (float)lod.height), lod);
			}
		}
	}

	/// <summary>
	/// Has no caller in this class; it turns OnGUI back on, hides the mode panel, records tilt
	/// control and moves on to first-name entry.
	/// </summary>
	public virtual void tiltmode()
	{
		darkpanel = true;
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		}
		tiltpanel.SetActive(false);
		istilt = true;
		print(istilt);
		isname1 = true;
		ismode = false;
		PlayerPrefs.SetInt("add", 1);
	}

	/// <summary>
	/// Returns from the mode panel to the play screen; isball is already clear, so the play flag
	/// leads the chain again.
	/// </summary>
	public virtual void backbutton()
	{
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		}
		isplay = true;
		ismode = false;
		darkpanel = true;
		tiltpanel.SetActive(false);
	}

	public virtual void backbuttonfromselection()
	{
		// Reloads the scene, which rebuilds this component and reruns Start; ball_sel keeps its
		// value.
		Application.LoadLevel(Application.loadedLevelName);
	}

	/// <summary>
	/// Same path as tiltmode, but records touch control by setting istilt to false.
	/// </summary>
	public virtual void touchmode()
	{
		darkpanel = true;
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		}
		print(istilt);
		tiltpanel.SetActive(false);
		istilt = false;
		isname1 = true;
		ismode = false;
		PlayerPrefs.SetInt("add", 1);
	}

	/// <summary>
	/// Shows the loading object, schedules load1 for four seconds later, and writes the
	/// hidebannerfrom and add keys.
	/// </summary>
	public virtual void SelectLevel1()
	{
		print("i m level ad");
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		}
		loadingg.SetActive(true);
		Invoke("load1", (float)4);
		istween = true;
		PlayerPrefs.SetInt("hidebannerfrom", 1);
		PlayerPrefs.SetInt("add", 1);
	}

	/// <summary>
	/// Same as SelectLevel1, except that istween is false and load2 is scheduled.
	/// </summary>
	public virtual void SelectLevel2()
	{
		print("i m level ad");
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		}
		istween = false;
		loadingg.SetActive(true);
		Invoke("load2", (float)4);
		PlayerPrefs.SetInt("hidebannerfrom", 1);
		PlayerPrefs.SetInt("add", 1);
	}

	public virtual void SelectLevel3()
	{
		print("i m level ad");
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		}
		loadingg.SetActive(true);
		istween = false;
		Invoke("load3", (float)4);
		PlayerPrefs.SetInt("hidebannerfrom", 1);
		PlayerPrefs.SetInt("add", 1);
	}

	public virtual void SelectLevel4()
	{
		print("i m level ad");
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		}
		loadingg.SetActive(true);
		istween = false;
		Invoke("load4", (float)4);
		PlayerPrefs.SetInt("hidebannerfrom", 1);
		PlayerPrefs.SetInt("add", 1);
	}

	/// <summary>
	/// Invoke targets: the strings passed in the SelectLevel methods must match these method names
	/// exactly.
	/// </summary>
	public virtual void load1()
	{
		Application.LoadLevel("level1");
	}

	public virtual void load2()
	{
		Application.LoadLevel("level2");
	}

	public virtual void load3()
	{
		Application.LoadLevel("level3");
	}

	public virtual void load4()
	{
		Application.LoadLevel("level4");
	}
}
