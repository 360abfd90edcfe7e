using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene that the scripts look up, runs the frames at 30 a second
/// and turns the commands typed on standard input into the reader's taps.
/// </summary>
public static class Program
{
	public const float Frame = 1.0f / 30.0f;

	/// <summary>
	/// The screen reaches this far from its centre each way, in the cameras' units.
	/// </summary>
	const float Half = 10.0f;

	public static void Main()
	{
		Open();
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>
	/// Builds level 0 and runs its first frame, so every script has started.
	/// </summary>
	public static void Open()
	{
		Engine.Open(Build);
		Engine.Frame(Frame);
	}

	/// <summary>
	/// One command: tap NAME, drag NAME X Y Z, wait SECONDS or key Escape.
	/// </summary>
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0, z = 0;
		KeyCode key;
		if(w.Length == 2 && w[0] == "tap")
		{
			Drag(w[1], null);
		}
		else if(w.Length == 5 && w[0] == "drag" && Number(w[2], out x) && Number(w[3], out y) && Number(w[4], out z))
		{
			Drag(w[1], new Vector3(x, y, z));
		}
		else if(w.Length == 2 && w[0] == "wait" && Number(w[1], out x))
		{
			for(float t = 0; t < x - 0.001f && !Engine.quit; t += Frame)
			{
				Engine.Frame(Frame);
			}
		}
		else if(w.Length == 2 && w[0] == "key" && Enum.TryParse(w[1], out key))
		{
			Input.keyHeld = key;
			Engine.Frame(Frame);
			Input.keyHeld = KeyCode.None;
		}
		else if(w.Length > 0)
		{
			Console.WriteLine("unknown command: " + line);
		}
	}

	static bool Number(string s, out float value)
	{
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>
	/// Presses on the object of that name, or else that tag, through whichever camera's ray meets
	/// it on screen (else the main camera's), moves the pointer over ten frames to the screen point
	/// of the world point given, and releases on the next frame; a drag prints where the object
	/// and a turned camera stand before the release.
	/// </summary>
	static void Drag(string name, Vector3? to)
	{
		GameObject go = GameObject.Find(name) ?? GameObject.FindWithTag(name);
		if(go == null)
		{
			Console.WriteLine("unknown name: " + name);
			return;
		}
		Camera cam = Camera.main;
		foreach(Camera c in new Camera[] { GameObject.Find("GUI_Camera").camera, Camera.main })
		{
			Vector3 p = c.WorldToScreenPoint(go.transform.position);
			RaycastHit hit;
			if(Math.Abs(p.x) <= Half && Math.Abs(p.y) <= Half && Physics.Raycast(c.ScreenPointToRay(p), out hit) && hit.transform == go.transform)
			{
				cam = c;
			}
		}
		Vector3 seen = Camera.main.transform.position;
		Vector3 from = cam.WorldToScreenPoint(go.transform.position);
		Vector3 end = to.HasValue ? cam.WorldToScreenPoint(to.Value) : from;
		Input.mousePosition = from;
		Input.buttonHeld = true;
		Engine.Frame(Frame);
		for(int i = 1; to.HasValue && i <= 10; i++)
		{
			Input.mousePosition = from + (end - from) * (i / 10.0f);
			Engine.Frame(Frame);
		}
		if(to.HasValue)
		{
			Console.WriteLine(go.name + " at " + go.transform.position);
		}
		if(!Camera.main.transform.position.Equals(seen))
		{
			Console.WriteLine("camera at " + Camera.main.transform.position);
		}
		Input.buttonHeld = false;
		Engine.Frame(Frame);
	}

	/// <summary>
	/// Makes an object with these components; with a parent it is part of that object.
	/// </summary>
	static GameObject Make(string name, string tag, float x, float y, float z, GameObject parent, params Type[] types)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, z);
		go.transform.parent = parent != null ? parent.transform : null;
		foreach(Type t in types)
		{
			go.AddComponent(t);
		}
		return go;
	}

	/// <summary>
	/// A tagged object of a pop-up that can be hit, named after its tag.
	/// </summary>
	static GameObject Item(GameObject popup, string tag, float x, float y, float z, params Type[] types)
	{
		GameObject go = Make(tag, tag, x, y, z, popup, types);
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		return go;
	}

	/// <summary>
	/// A pop-up page: its root is tagged Player, so Pop_Up.destroy finds it.
	/// </summary>
	static GameObject Popup(string name, params Type[] scripts)
	{
		return Make(name, "Player", 0, 0, 0, null, scripts);
	}

	/// <summary>
	/// The scene of level 0, in place of the engine's scene file: what the scripts look up, with
	/// blank art. The pop-up objects lie where the scripts' release moves send them.
	/// </summary>
	static void Build(int level)
	{
		GameObject cam = Make("Main Camera", "MainCamera", 0, 0, -10, null, typeof(Camera), typeof(Animation), typeof(Cam_Tilt), typeof(Pop_Up), typeof(CameraRotate));
		cam.GetComponent<Cam_Tilt>().audioBgmClip = new AudioClip("bgm");

		GameObject book = Make("Book", "Untagged", 0, -6.5f, 0, null, typeof(AudioSource), typeof(Sound_Switch), typeof(Narr_Switch));
		foreach(Component c in new Component[] { book.GetComponent<Sound_Switch>(), book.GetComponent<Narr_Switch>() })
		{
			foreach(FieldInfo f in c.GetType().GetFields())
			{
				if(f.FieldType == typeof(AudioClip))
				{
					f.SetValue(c, new AudioClip(f.Name));
				}
			}
		}

		// The reader's buttons, seen only by the GUI camera below the book.
		Make("GUI_Camera", "Untagged", 0, -100, -10, null, typeof(Camera));
		Make("Forward_ui", "Untagged", 6, -109, 0, null, typeof(Collider));
		Make("Backward_ui", "Untagged", -6, -109, 0, null, typeof(Collider));
		Make("Home_ui", "Untagged", -6, -91, 0, null, typeof(Collider));
		Make("Music_ui", "Untagged", 6, -91, 0, null, typeof(Collider));
		Make("Paid_Apps_ui", "Untagged", 0, -91, 0, null, typeof(Renderer));

		// The cover and the pages.
		Make("Front", "Untagged", 0, 0, 0, null, typeof(Animation), typeof(AudioSource));
		Make("A_G_Title", "Untagged", 0, 3, 0, null, typeof(Renderer), typeof(LookAt));
		Make("Read_A", "read_tome", -2, -3, 0, null, typeof(Renderer), typeof(Collider));
		Make("Read_B", "read_myself", 2, -3, 0, null, typeof(Renderer), typeof(Collider));
		Make("Full_Version", "url_ant", 0, -4.5f, 0, null, typeof(Renderer), typeof(Collider));
		for(int i = 0; i <= 22; i++)
		{
			Make("Page" + i, "Untagged", 0, 0, 0, null, typeof(Animation), typeof(AudioSource));
		}
		Make("Back", "Untagged", 0, 0, 0, null, typeof(Animation), typeof(AudioSource));

		Pop_Up pop = cam.GetComponent<Pop_Up>();
		pop.popup_list = Engine.Prefab(Popup("Popup_List")).transform;

		GameObject s1 = Popup("Popup_Scene_01", typeof(GameLogic_S01_stain));
		Item(s1, "s01_dish_00", 1.99f, 0.69f, 1.82f);
		Item(s1, "s01_dish_01", 0.2f, 0.63f, 0.86f);
		Item(s1, "s01_dish_02", 4.84f, 0.61f, 2.14f);
		Item(s1, "s01_dish_03", -2.6f, 1.04f, 1.24f);
		Item(s1, "s01_dish_04", -1.46f, 0.84f, -0.29f);
		Item(s1, "s01_mob", 3.84f, 1.32f, 2.54f);
		pop.popup_scene_01 = Engine.Prefab(s1).transform;

		GameObject s2 = Popup("Popup_Scene_02", typeof(GameLogic_S02), typeof(GameLogic_S02_Fire), typeof(GameLogic_S02_Rest));
		Item(s2, "s02_dirt_01", 3, -1, 0);
		Item(s2, "s02_dirt_02", -3, -1, 0);
		Item(s2, "s02_dirt_03", 1, -2, 0);
		Item(s2, "s02_dirt_04", -1, -2, 0);
		Make("Cinderella", "Untagged", 2.5f, 2, 1, s2, typeof(Renderer));
		Item(s2, "s02_firewood_01", -1.69f, 1.21f, 3.44f);
		Item(s2, "s02_firewood_02", -1.18f, 0.55f, 3.44f);
		Item(s2, "s02_firewood_03", -2.51f, 0.55f, 3.44f);
		Item(s2, "s02_blanket", 1.6f, 2.9f, -0.7f);
		Item(s2, "s02_cocoa", -4.41f, 1.85f, -0.2f);
		pop.popup_scene_02 = Engine.Prefab(s2).transform;

		GameObject s3 = Popup("Popup_Scene_03", typeof(GameLogic_S03_wagon));
		Item(s3, "s03_mouse_01", 2.47f, 3.59f, 0.83f);
		Item(s3, "s03_mouse_02", -4.88f, 0.95f, 2.61f);
		Item(s3, "s03_pumpkin", 4.94f, 0.91f, 2.19f);
		Item(s3, "s03_cind_after", 0.82f, 1.33f, 1.55f);
		pop.popup_scene_03 = Engine.Prefab(s3).transform;

		GameObject s4 = Popup("Popup_Scene_04", typeof(GameLogic_S04));
		Item(s4, "s04_heart", 1, 2, 0, typeof(Animation));
		pop.popup_scene_04 = Engine.Prefab(s4).transform;

		GameObject s5 = Popup("Popup_Scene_05", typeof(GameLogic_S05));
		string[] obstacles = { "bar_01", "bar_02", "bar_03", "thorn_01", "thorn_02", "chain_01", "chain_02", "rock_01", "rock_02", "rock_03" };
		for(int i = 0; i < obstacles.Length; i++)
		{
			Item(s5, "s05_" + obstacles[i], i - 4, -1.5f, 0);
		}
		Item(s5, "s05_cind", -3, 3, 0);
		Item(s5, "s05_mouse", -3, 4.5f, 0);
		Item(s5, "s05_wagon", 4, 4, 0);
		Item(s5, "s05_horse", 5.5f, 4, 0);
		pop.popup_scene_05 = Engine.Prefab(s5).transform;

		// The slipper's home and Cinderella's place after the second foot are the scripts'; the
		// feet sit at the slipper's depth, so a drag onto them meets them.
		GameObject s6 = Popup("Popup_Scene_06");
		Item(s6, "s06_slipper", 3.49f, 1.82f, 3.1f, typeof(GameLogic_S06)).collider.isTrigger = true;
		Item(s6, "s06_foot_01", -2, 1, 3.1f);
		Item(s6, "s06_foot_02", 0, 3.5f, 3.1f);
		Make("Cinderella", "s06_cind", -1, -1.5f, 2.1f, s6, typeof(Renderer), typeof(Collider)).collider.radius = 1.0f;
		pop.popup_scene_06 = Engine.Prefab(s6).transform;

		// The prince's trigger reaches the depth of every gift and none of their two places.
		GameObject s7 = Popup("Popup_Scene_07");
		Collider prince = Make("Prince", "Untagged", 3, -2, 1.33f, s7, typeof(Renderer), typeof(Collider), typeof(Animation), typeof(GameLogic_S07)).collider;
		prince.isTrigger = true;
		prince.radius = 3.1f;
		Item(s7, "s07_ring", 5.7f, 3.88f, -2.02f, typeof(Animation)).name = "Ring";
		Item(s7, "s07_bouquet", -5.63f, 3.32f, -0.34f, typeof(Animation)).name = "Bouquet";
		Item(s7, "s07_crown", -0.01f, 1.58f, 2.11f, typeof(Animation)).name = "Crown";
		Item(s7, "s07_item5", -5.39f, 1.67f, 1.3f, typeof(Animation)).name = "Item_5";
		Item(s7, "s07_necklace", 4.32f, 2.27f, 4.69f, typeof(Animation)).name = "Necklace";
		Make("Cinderella_after", "Untagged", -4, -1, 3.4f, s7, typeof(Renderer));
		pop.popup_scene_07 = Engine.Prefab(s7).transform;

		GameObject s8 = Popup("Popup_Scene_08");
		Item(s8, "bing", 0, 2, 0, typeof(AudioSource)).collider.radius = 1.0f;
		Make("dummy", "Untagged", 0, 2, 0, s8);
		pop.popup_scene_08 = Engine.Prefab(s8).transform;

		GameObject fairy = Make("Scene_06_Fairy_fly", "Untagged", -10, 10, 0.06f, null, typeof(Renderer), typeof(Collider), typeof(GameLogic_S06_Fairy));
		fairy.collider.isTrigger = true;
		fairy.collider.radius = 2.0f;
		Engine.resources["Scene_06_Fairy_fly"] = Engine.Prefab(fairy);
		Engine.resources["Scene_05_Cinderella_inside"] = Engine.Prefab(Make("Scene_05_Cinderella_inside", "s05_cind_inside", 3.09f, 1.88f, 2.44f, null, typeof(Renderer)));
	}
}
