/*
 * Runs a page-turning book: Start caches the cover and UI objects, starts a looping music track
 * and sets the per-object drag gates, and Update turns each press into a UI button action, a drag
 * or tap on a mini-game object, or a tap on the cover and final-page objects. Page turns go
 * through the PageFlipFW and PageFlipBW coroutines. Each one resets shared state with setOrg,
 * tears down every page's mini-game objects, then acts on the page index nNow and moves it by one.
 * The nComp flag stops a second request from turning a page while a turn is waiting on a delay.
 * Drag releases and finished mini-games start iTween moves whose onComplete callbacks
 * (completeS02, completeS5, completeS5Final, ShakeComplete) are methods of this class, called on
 * this GameObject by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Cam_Tilt : MonoBehaviour
{

	/// <summary>
	/// The one background-music source, held in a static field. Start creates it on this object,
	/// BGMOnOff pauses or resumes it, and setOrg restores its volume.
	/// </summary>
	public static AudioSource audioBgmSrc;
    public AudioClip audioBgmClip;

    /// <summary>
    /// The object named Book. Its Sound_Switch and Narr_Switch components play every effect and
    /// every narration line started from this class.
    /// </summary>
    public static GameObject SoundObject;
    private GameObject BookCover;
    private GameObject Title;
    private GameObject ReadToMe;
    private GameObject ReadItMyself;
    private GameObject FullVersion;
    /// <summary>
    /// Set once the final-page disc has been turned into its target window, so the dressed figure
    /// is spawned only once per visit. Start and setOrg clear it.
    /// </summary>
    private bool isCompleteS08;

    /// <summary>
    /// Object named Paid_Apps_ui. It is hidden in Start and, as the flips show and hide it, stays
    /// visible only while nNow is between 8 and 22.
    /// </summary>
    private static GameObject lite_info;
	
	/// <summary>
	/// Draggable objects are looked up by tag when first picked and kept here, so the release
	/// handler in Update can tween the same object back or onward.
	/// </summary>
	public static GameObject obj_s01_dish_00;
	public static GameObject obj_s01_dish_01;
	public static GameObject obj_s01_dish_02;
	public static GameObject obj_s01_dish_03;
	public static GameObject obj_s01_dish_04;
	public static GameObject obj_s01_mob;
	GameObject obj_s02_firewood_01;
	GameObject obj_s02_firewood_02;
	GameObject obj_s02_firewood_03;
	GameObject obj_s02_blanket;
	public static GameObject obj_s02_cocoa;
	GameObject obj_s03_mouse_01;
	GameObject obj_s03_mouse_02;
	GameObject obj_s03_pumpkin;
	GameObject obj_s03_cinderella_after;
	public static GameObject obj_s04_heart;
	GameObject obj_s04_cinderella;
	GameObject obj_s05_cinderella;
	public static GameObject obj_s06_slipper;
	public static GameObject obj_s07_bouquet;
	public static GameObject obj_s07_item5;
	public static GameObject obj_s07_crown;
	public static GameObject obj_s07_necklace;
	public static GameObject obj_s07_ring;
	
	
	/// <summary>
	/// Book position: 0 is the closed front cover. Each forward flip adds one, up to 25 for the
	/// back cover, and each back flip subtracts one.
	/// </summary>
	public int nNow;
	/// <summary>
	/// Tag of the object picked by the current press. It is empty between presses, and the release
	/// handler relies on that to skip its switch.
	/// </summary>
	public string hitname;
	
	/// <summary>
	/// True when no page turn is running. Each flip branch clears it before any wait and sets it
	/// again after nNow has moved.
	/// </summary>
	public bool nComp;
	public static bool dragging;
	
	/// <summary>
	/// Music on/off state. The Music_ui button flips it and BGMOnOff reads it.
	/// </summary>
	public bool bgm;
	/// <summary>
	/// Set by the two cover buttons. When true, forward flips start narration on the pages that
	/// have it.
	/// </summary>
	public bool readtome;
	
	/// <summary>
	/// Dirt objects tapped away on the dirt page. At 4 on index 7, Update starts the finishing move
	/// and moves the count to 5, so the move starts once.
	/// </summary>
	public int s02_dirt_count;
	/// <summary>
	/// Obstacle-game progress: the three bars bring it to 3, the two thorns to 5, the two chains to
	/// 7 and the three rocks to 10. Update then moves it to 11 when it starts the ending.
	/// </summary>
	public int s05_count;
	
	/// <summary>
	/// True between presses. The bing handler uses it to record its starting angles only on the
	/// first held frame.
	/// </summary>
	public bool mouseUp = true;
	
	public int naviNow;
	/// <summary>
	/// When 1, page branches start their clip at 1.0 seconds, skip the page sound and skip most of
	/// the pop-ups that follow a one-second wait.
	/// </summary>
	public int navi;
	
	/// <summary>
	/// Per-object gates. An object can be picked for dragging only while its flag is true, and on
	/// release only gated objects are sent to their target points. Start and setOrg set the same
	/// defaults.
	/// </summary>
	public static bool move_s01_dish_00;
	public static bool move_s01_dish_01;
	public static bool move_s01_dish_02;
	public static bool move_s01_dish_03;
	public static bool move_s01_dish_04;
	public static bool move_s01_mob;
	
	/// <summary>
	/// Set when a released dish is sent back to its spot. ShakeComplete clears the matching one
	/// when that tween ends.
	/// </summary>
	public static bool back_s01_dish_00;
	public static bool back_s01_dish_01;
	public static bool back_s01_dish_02;
	public static bool back_s01_dish_03;
	public static bool back_s01_dish_04;
	
	public static bool move_s02_firewood_01;
	public static bool move_s02_firewood_02;
	public static bool move_s02_firewood_03;
	public static bool move_s02_blanket;
	public static bool move_s02_cocoa;
	
	public static bool move_s03_mouse_01;
	public static bool move_s03_mouse_02;
	public static bool move_s03_pumpkin;
	public static bool move_s03_cinderella_after;
	
	public static bool move_s04_heart;
	
	public static bool move_s05_bar_01;
	public static bool move_s05_bar_02;
	public static bool move_s05_bar_03;
	public static bool move_s05_thorn_01;
	public static bool move_s05_thorn_02;
	public static bool move_s05_chain_01;
	public static bool move_s05_chain_02;
	public static bool move_s05_rock_01;
	public static bool move_s05_rock_02;
	public static bool move_s05_rock_03;
	
	public static bool move_s06_slipper;
	
	public static bool move_s07_bouquet;
	public static bool move_s07_item5;
	public static bool move_s07_crown;
	public static bool move_s07_necklace;
	public static bool move_s07_ring;
	
	/// <summary>
	/// Used for picking objects on the drag pages. hitOrg below holds the button and cover or
	/// final-page raycasts.
	/// </summary>
	private RaycastHit hit = new RaycastHit();
	
	/// <summary>
	/// Transform being dragged. It is set on the press that picks it and moved on each later held
	/// frame.
	/// </summary>
	public Transform currTarget;
	public Vector3 clickOffset;
	private float startTime;
	private float leftTime;
	
	private RaycastHit hitOrg = new RaycastHit();
	
	/// <summary>
	/// Yaw of the dummy pointer and of the disc, captured on the first held frame over the disc.
	/// The disc is then turned by how far the pointer's yaw has moved since that frame.
	/// </summary>
	public float dummyOffset;
	public float discOffset;
	/// <summary>
	/// Both are fetched when the flips land on index 23 with navi not 1, and the bing handler in
	/// Update uses them.
	/// </summary>
	private Transform dummyPointer;
	private Transform disc;

    /// <summary>
    /// Figure spawned when the disc puzzle completes. clearFinal destroys it at the start of every
    /// flip.
    /// </summary>
    private static GameObject s08_cind;

    /// <summary>
    /// Rebuilt on each drag frame through the target's position, facing along the camera's forward
    /// axis.
    /// </summary>
    private Plane dragPlane;
    private float hitDist;
	
	// Use this for initialization
	public void Start () {
		// Keeps the device screen from dimming while the book is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Find returns null when no active object has this name, and the next line would then
		// throw, so the scene must contain this object.
		lite_info = GameObject.Find("Paid_Apps_ui");
		lite_info.renderer.enabled = false;
		
		SoundObject = GameObject.Find("Book");
		BookCover = GameObject.Find("Front");
		Title = GameObject.Find ("A_G_Title");
        ReadToMe = GameObject.Find ("Read_A");
        ReadItMyself = GameObject.Find ("Read_B");
        FullVersion = GameObject.Find ("Full_Version");

        // The camera starts on its Camera_Tilt clip with CameraRotate off. The flip branches
        // switch both as pages change.
        Camera.main.animation.Play("Camera_Tilt");
        Camera.main.GetComponent<CameraRotate>().enabled = false;
		
		// Add AudioBGM
		audioBgmSrc = gameObject.AddComponent<AudioSource>();
		audioBgmSrc.clip = audioBgmClip;
		audioBgmSrc.loop = true;
		audioBgmSrc.playOnAwake = true;
		audioBgmSrc.rolloffMode = AudioRolloffMode.Linear;
		audioBgmSrc.Play();
		audioBgmSrc.volume = 0.6f;
		
		// No turn is running yet, so the first forward flip may proceed.
		nComp = true;
		dragging = false;
		
		bgm = true;
		readtome = true;

        isCompleteS08 = false;

        // These defaults match setOrg, so the first visit behaves like a reset one. Locked objects
        // (firewood, blanket, cocoa, the after figure, thorns, chains, rocks) need code to open
        // them. The thorn, chain and rock gates are opened by s05_count in Update.
        move_s01_dish_00 = true;
		move_s01_dish_01 = true;
		move_s01_dish_02 = true;
		move_s01_dish_03 = true;
		move_s01_dish_04 = true;
		move_s01_mob = true;
		back_s01_dish_00 = false;
		back_s01_dish_01 = false;
		back_s01_dish_02 = false;
		back_s01_dish_03 = false;
		back_s01_dish_04 = false;
		move_s02_firewood_01 = false;
		move_s02_firewood_02 = false;
		move_s02_firewood_03 = false;
		move_s02_blanket = false;
		move_s02_cocoa = false;
		move_s03_mouse_01 = true;
		move_s03_mouse_02 = true;
		move_s03_pumpkin = true;
		move_s03_cinderella_after = false;
		move_s04_heart = true;
		move_s05_bar_01 = true;
		move_s05_bar_02 = true;
		move_s05_bar_03 = true;
		move_s05_thorn_01 = false;
		move_s05_thorn_02 = false;
		move_s05_chain_01 = false;
		move_s05_chain_02 = false;
		move_s05_rock_01 = false;
		move_s05_rock_02 = false;
		move_s05_rock_03 = false;
		move_s06_slipper = true;
		move_s07_bouquet = true;
		move_s07_item5 = true;
		move_s07_crown = true;
		move_s07_necklace = true;
		move_s07_ring = true;
	}
	
	/// <summary>
	/// Applies the bgm flag. Off pauses the track and zeroes its volume; on resumes it at 0.6. The
	/// two branches cover both values, so one of them always runs.
	/// </summary>
	public void BGMOnOff(){
		if(!bgm){
			audioBgmSrc.Pause();
			audioBgmSrc.volume = 0.0f;
		} else if(bgm){
			audioBgmSrc.Play();
			audioBgmSrc.volume = 0.6f;
		} 
	}
	
	/// <summary>
	/// Restores shared state to its page-start defaults. Both flip coroutines call it before
	/// anything else, so every page begins with zeroed counters and default gates. It first
	/// destroys every object tagged Finish, then restores the music volume.
	/// </summary>
	public void setOrg() {
		GameObject[] finish = GameObject.FindGameObjectsWithTag("Finish");
		if(finish != null) {
		    foreach(GameObject others in finish) {
			    Destroy(others);
			}
		}
	  
		audioBgmSrc.volume = 0.6f;

        // Zeroing the counters also re-arms the one-shot checks in Update, which fire only at the
        // exact values 4 and 10.
        s02_dirt_count = 0;
        s05_count = 0;

        // Clearing this lets the disc puzzle spawn its figure again on the next visit to the final
        // page.
        isCompleteS08 = false;

        move_s01_dish_00 = true;
		move_s01_dish_01 = true;
		move_s01_dish_02 = true;
		move_s01_dish_03 = true;
		move_s01_dish_04 = true;
		move_s01_mob = true;
		back_s01_dish_00 = false;
		back_s01_dish_01 = false;
		back_s01_dish_02 = false;
		back_s01_dish_03 = false;
		back_s01_dish_04 = false;
		move_s02_firewood_01 = false;
		move_s02_firewood_02 = false;
		move_s02_firewood_03 = false;
		move_s02_blanket = false;
		move_s02_cocoa = false;
		move_s03_mouse_01 = true;
		move_s03_mouse_02 = true;
		move_s03_pumpkin = true;
		move_s03_cinderella_after = false;
		move_s04_heart = true;
		move_s05_bar_01 = true;
		move_s05_bar_02 = true;
		move_s05_bar_03 = true;
		move_s05_thorn_01 = false;
		move_s05_thorn_02 = false;
		move_s05_chain_01 = false;
		move_s05_chain_02 = false;
		move_s05_rock_01 = false;
		move_s05_rock_02 = false;
		move_s05_rock_03 = false;
		move_s06_slipper = true;
		move_s07_bouquet = true;
		move_s07_item5 = true;
		move_s07_crown = true;
		move_s07_necklace = true;
		move_s07_ring = true;
	}

    /// <summary>
    /// Home button handler: it stops this object's AudioSource, loads scene 0, then resets the
    /// statics. Static fields are not cleared by a scene load, so they need the explicit reset.
    /// </summary>
    public void Reset() {
	    this.audio.Stop();
	    Application.LoadLevel(0);
	    setOrg();
	}

    /// <summary>
    /// Removes one object tagged Bullet, if one exists. Update calls this on every held frame of
    /// the drag pages, so a pop-up disappears as soon as the page is touched.
    /// </summary>
    private static void DestroyPopUp() {
        GameObject currObj = GameObject.FindWithTag("Bullet");
	    if(currObj != null) {
	        Destroy(currObj);
	    }
	}

    /// <summary>
    /// Removes the spawned final-page figure so a later visit can spawn a new one. Every flip calls
    /// this next to setOrg, which clears isCompleteS08.
    /// </summary>
    private void clearFinal() {
        if(s08_cind != null) {
	        Destroy(s08_cind);
	    }
    }
	
	// Update is called once per frame
	public void Update () {
		
	    // One-shot trigger: when the fourth dirt object is tapped on index 7, the object named
	    // Cinderella is tweened into place and completeS02 runs when it arrives. Setting the count
	    // to 5 stops this from firing again on the next frame.
	    if(nNow == 7 && s02_dirt_count == 4) {
            // when complete s02 -> load cinderella
            	
			Hashtable param = new Hashtable();
			param.Add("position", new Vector3(-1.86f, 2.17f, -0.32f));
			param.Add("onComplete", "completeS02");
			param.Add("onCompleteTarget", gameObject);
			
			iTween.MoveTo(GameObject.Find("Cinderella"), param);
            s02_dirt_count = 5;
        }
	
		// Load cindrella after s05
		if(nNow == 16 && s05_count == 10)
		{
			Hashtable moveParam = new Hashtable();
			
			moveParam.Add("position", new Vector3(-0.4f, 2.8f, 3.1f));
			moveParam.Add("onComplete", "completeS5Final");
			moveParam.Add("onCompleteTarget", gameObject);
			
			SoundObject.GetComponent<Sound_Switch>().PlaySound(22);
			iTween.MoveTo(GameObject.FindWithTag("s05_mouse"), moveParam);
			
			s05_count = 11;
		} // Load cindrella after s05 - THE END

		// for quit by pressing Esc
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		// Everything in this branch runs on every frame the primary button or touch is held. The
		// else branch runs on every frame it is not.
		if(Input.GetMouseButton(0)) 
		{
			// UI buttons act only on the press frame, so holding one triggers it once.
			if(Input.GetMouseButtonDown(0))
			{
				// Buttons are picked through the GUI_Camera and matched by object name. The scene
				// raycasts below use the main camera and match by tag.
				if(Physics.Raycast(GameObject.Find("GUI_Camera").camera.ScreenPointToRay(Input.mousePosition), out hitOrg))
				{ 
					string barName = hitOrg.transform.name;
					
					if(barName == "Forward_ui") // forward
					{
						StartCoroutine(PageFlipFW(0));
					}
					else if(barName == "Backward_ui") // back
					{
						StartCoroutine(PageFlipBW());
					}
					else if(barName == "Home_ui") // reset
					{
						Reset ();
					}
					else if(barName == "Music_ui") // bgm onoff
					{
						// Flip the flag, then apply it to the music source.
						if(!bgm){
							bgm = true;
							BGMOnOff();
						}
						else if(bgm) {
							bgm = false;
							BGMOnOff();
						}
					}
				} // switch hit
			} 
		
			// Only indices 4 and 7 take drag and tap input. Every other index falls through to the
			// tag raycast in the else-if below.
			if(nNow == 4 || nNow == 7)	// Game 1,2
			{
				// The same ray serves the drag plane and object picking.
				Ray inputRay = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				DestroyPopUp();

                if(nNow == 10) {
                    if(move_s03_cinderella_after) {
            		    GameObject tempObj = GameObject.FindWithTag("s03_info");
				        if(tempObj != null) {
				            Destroy(tempObj);
				        }
                    }
                }
				
				// Drag phase: after a pick, later held frames move the object, but only when its
				// tag is in this list and its gate is open. Tap-only tags such as dirt, bars or
				// pop-ups never match, so those are never moved.
				if(dragging) //object moving
				{
					if(hitname == "s01_dish_00" && move_s01_dish_00 ||
					hitname == "s01_dish_01" && move_s01_dish_01 ||
					hitname == "s01_dish_02" && move_s01_dish_02  ||
					hitname == "s01_dish_03" && move_s01_dish_03 ||
					hitname == "s01_dish_04" && move_s01_dish_04 ||
					hitname == "s01_mob" && move_s01_mob ||
					hitname == "s02_firewood_01" && move_s02_firewood_01 ||
					hitname == "s02_firewood_02" && move_s02_firewood_02 ||
					hitname == "s02_firewood_03" && move_s02_firewood_03 ||
					hitname == "s02_blanket" && move_s02_blanket ||
					hitname == "s02_cocoa" && move_s02_cocoa ||
					hitname == "s03_mouse_01" && move_s03_mouse_01 ||
					hitname == "s03_mouse_02" && move_s03_mouse_02 ||
					hitname == "s03_pumpkin" && move_s03_pumpkin ||
					hitname == "s03_cind_after" && move_s03_cinderella_after ||
					hitname == "s04_heart" && move_s04_heart ||
					hitname == "s06_slipper" && move_s06_slipper ||
					hitname == "s07_bouquet" && move_s07_bouquet ||
					hitname == "s07_item5" && move_s07_item5 ||
					hitname == "s07_crown" && move_s07_crown ||
					hitname == "s07_necklace" && move_s07_necklace ||
					hitname == "s07_ring" && move_s07_ring)
					{
					    

						// The plane passes through the object's current position and faces along
						// the camera's forward axis, so the object slides at its current depth.
						// For example, if the ray meets the plane 5 units out, the object goes to
						// the point 5 units along the ray plus clickOffset.
						dragPlane = new Plane(Camera.main.transform.forward ,currTarget.position);
						
						dragPlane.Raycast(inputRay, out hitDist);
						currTarget.position = inputRay.GetPoint(hitDist) + clickOffset;
					}
				} // object moving END
				else //object just selected
				{
					// Pick phase: the first hit sets hitname and currTarget and starts dragging,
					// even for tap-only tags. The chain below then handles the tag, and only its
					// first matching branch runs.
					if(Physics.Raycast(inputRay, out hit) && Input.GetMouseButton(0)) // ray point objects
					{ 
					    hitname = hit.transform.tag;
						currTarget = hit.transform;

						// dragging stays true until release, so later frames take the drag branch
						// and this pick runs once per press.
						dragging = true;
						CameraRotate.isPage = true;
						
						// Picking a draggable object stores it in its static field for the release
						// handler and plays its pick-up sound.
						if(hitname == "s01_dish_00" && move_s01_dish_00)
						{
							obj_s01_dish_00 = GameObject.FindWithTag("s01_dish_00");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(2);
						}
						else if(hitname == "s01_dish_01" && move_s01_dish_01)
						{
							obj_s01_dish_01 = GameObject.FindWithTag("s01_dish_01");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(2);
						}
						else if(hitname == "s01_dish_02" && move_s01_dish_02)
						{
							obj_s01_dish_02 = GameObject.FindWithTag("s01_dish_02");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(2);
						}
						else if(hitname == "s01_dish_03" && move_s01_dish_03)
						{
							obj_s01_dish_03 = GameObject.FindWithTag("s01_dish_03");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(2);
						}
						else if(hitname == "s01_dish_04" && move_s01_dish_04)
						{
							obj_s01_dish_04 = GameObject.FindWithTag("s01_dish_04");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(2);
						}
						
						else if(hitname == "s01_mob" && move_s01_mob)
						{
							obj_s01_mob = GameObject.FindWithTag("s01_mob");
						}
						
						else if(hitname == "s02_firewood_01" && move_s02_firewood_01)
						{
							obj_s02_firewood_01 = GameObject.FindWithTag("s02_firewood_01");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(7);
						}
						else if(hitname == "s02_firewood_02" && move_s02_firewood_02)
						{
							obj_s02_firewood_02 = GameObject.FindWithTag("s02_firewood_02");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(7);
						}
						else if(hitname == "s02_firewood_03" && move_s02_firewood_03)
						{
							obj_s02_firewood_03 = GameObject.FindWithTag("s02_firewood_03");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(7);
						}
						else if(hitname == "s02_blanket" && move_s02_blanket)
						{
							obj_s02_blanket = GameObject.FindWithTag("s02_blanket");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(7);
						}
						else if(hitname == "s02_cocoa" && move_s02_cocoa)
						{
							obj_s02_cocoa = GameObject.FindWithTag("s02_cocoa");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(7);
						}
						
						else if(hitname == "s03_mouse_01" && move_s03_mouse_01)
						{
							obj_s03_mouse_01 = GameObject.FindWithTag("s03_mouse_01");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(10);
						}
						else if(hitname == "s03_mouse_02" && move_s03_mouse_02)
						{
							obj_s03_mouse_02 = GameObject.FindWithTag("s03_mouse_02");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(10);
						}
						else if(hitname == "s03_pumpkin" && move_s03_pumpkin)
						{
							obj_s03_pumpkin = GameObject.FindWithTag("s03_pumpkin");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(10);
						}
						else if(hitname == "s03_cind_after" && move_s03_cinderella_after)
						{
							obj_s03_cinderella_after = GameObject.FindWithTag("s03_cind_after");
						}
						
						else if(hitname == "s04_heart" && move_s04_heart)
						{
							obj_s04_heart = GameObject.FindWithTag("s04_heart");
							// The heart's animation is stopped while it is held, and the release
							// handler plays it again.
							obj_s04_heart.animation.Stop();
							SoundObject.GetComponent<Sound_Switch>().PlaySound(15);
						}
						
						else if(hitname == "s06_slipper" && move_s06_slipper)
						{
							obj_s06_slipper = GameObject.FindWithTag("s06_slipper");
						}
						
						else if(hitname == "s07_bouquet" && move_s07_bouquet)
						{
							obj_s07_bouquet = GameObject.FindWithTag("s07_bouquet");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(28);
						}
						else if(hitname == "s07_item5" && move_s07_item5)
						{
							obj_s07_item5 = GameObject.FindWithTag("s07_item5");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(28);
						}
						else if(hitname == "s07_crown" && move_s07_crown)
						{
							obj_s07_crown = GameObject.FindWithTag("s07_crown");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(28);
						}
						else if(hitname == "s07_necklace" && move_s07_necklace)
						{
							obj_s07_necklace = GameObject.FindWithTag("s07_necklace");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(28);
						}
						else if(hitname == "s07_ring" && move_s07_ring)
						{
							obj_s07_ring = GameObject.FindWithTag("s07_ring");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(28);
						}
							
						else if(hitname == "s02_dirt_01")
						{
							GameObject currObj = GameObject.FindWithTag("s02_dirt_01");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(5);
							Destroy(currObj);
							s02_dirt_count++;
						}
						else if(hitname == "s02_dirt_02")
						{
							GameObject currObj = GameObject.FindWithTag("s02_dirt_02");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(5);
							Destroy(currObj);
							s02_dirt_count++;
						}
						else if(hitname == "s02_dirt_03")
						{
							GameObject currObj = GameObject.FindWithTag("s02_dirt_03");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(5);
							Destroy(currObj);
							s02_dirt_count++;
						}
						else if(hitname == "s02_dirt_04")
						{
							GameObject currObj = GameObject.FindWithTag("s02_dirt_04");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(5);
							Destroy(currObj);
							s02_dirt_count++;
						}
						
						else if(hitname == "s05_bar_01")
						{
							GameObject currObj = GameObject.FindWithTag("s05_bar_01");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(20);
							Destroy(currObj);
							s05_count++;
							
							if(s05_count == 3)
							{
								move_s05_thorn_01 = true;
								move_s05_thorn_02 = true;
								
								obj_s05_cinderella = GameObject.FindWithTag("s05_cind");
								iTween.MoveTo(obj_s05_cinderella, new Vector3(-0.69f, 2.14f, -1.04f), 2.0f);
							}
						}
						else if(hitname == "s05_bar_02")
						{
							GameObject currObj = GameObject.FindWithTag("s05_bar_02");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(20);
							Destroy(currObj);
							s05_count++;
							
							if(s05_count == 3)
							{
								move_s05_thorn_01 = true;
								move_s05_thorn_02 = true;
								
								obj_s05_cinderella = GameObject.FindWithTag("s05_cind");
								iTween.MoveTo(obj_s05_cinderella, new Vector3(-0.69f, 2.14f, -1.04f), 2.0f);
							}
						}
						else if(hitname == "s05_bar_03")
						{
							GameObject currObj = GameObject.FindWithTag("s05_bar_03");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(20);
							Destroy(currObj);
							s05_count++;
							
							if(s05_count == 3)
							{
								move_s05_thorn_01 = true;
								move_s05_thorn_02 = true;
								
								obj_s05_cinderella = GameObject.FindWithTag("s05_cind");
								iTween.MoveTo(obj_s05_cinderella, new Vector3(-0.69f, 2.14f, -1.04f), 2.0f);
							}
						}
						else if(hitname == "s05_thorn_01" && move_s05_thorn_01)
						{
							GameObject currObj = GameObject.FindWithTag("s05_thorn_01");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(20);
							Destroy(currObj);
							s05_count++;
							
							if(s05_count == 5)
							{
								move_s05_chain_01 = true;
								move_s05_chain_02 = true;
								
								iTween.MoveTo(obj_s05_cinderella, new Vector3(1.0f, 1.3f, -1.19f), 2.0f);
							}
						}
						else if(hitname == "s05_thorn_02" && move_s05_thorn_02)
						{
							GameObject currObj = GameObject.FindWithTag("s05_thorn_02");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(20);
							Destroy(currObj);
							s05_count++;
							
							if(s05_count == 5)
							{
								move_s05_chain_01 = true;
								move_s05_chain_02 = true;
								
								iTween.MoveTo(obj_s05_cinderella, new Vector3(1.0f, 1.3f, -1.19f), 2.0f);
							}
						}
						else if(hitname == "s05_chain_01" && move_s05_chain_01)
						{
							GameObject currObj = GameObject.FindWithTag("s05_chain_01");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(20);
							Destroy(currObj);
							s05_count++;
							
							if(s05_count == 7)
							{
								move_s05_rock_01 = true;
								move_s05_rock_02 = true;
								move_s05_rock_03 = true;
								
								Hashtable setParam = new Hashtable();
								
								setParam.Add("position", new Vector3(3.09f, 1.88f, 2.44f));
								setParam.Add("onComplete", "completeS5");
								setParam.Add("onCompleteTarget", gameObject);
								
								iTween.MoveTo(obj_s05_cinderella, setParam);
							}
						}
						else if(hitname == "s05_chain_02" && move_s05_chain_02)
						{
							GameObject currObj = GameObject.FindWithTag("s05_chain_02");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(20);
							Destroy(currObj);
							s05_count++;
							
							if(s05_count == 7)
							{
								move_s05_rock_01 = true;
								move_s05_rock_02 = true;
								move_s05_rock_03 = true;
								
								Hashtable setParam = new Hashtable();
								
								setParam.Add("position", new Vector3(3.09f, 1.88f, 2.44f));
								setParam.Add("onComplete", "completeS5");
								setParam.Add("onCompleteTarget", gameObject);
								
								iTween.MoveTo(obj_s05_cinderella, setParam);
							}
						}
						else if(hitname == "s05_rock_01" && move_s05_rock_01)
						{
							GameObject currObj = GameObject.FindWithTag("s05_rock_01");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(20);
							Destroy(currObj);
							s05_count++;
						}
						else if(hitname == "s05_rock_02" && move_s05_rock_02)
						{
							GameObject currObj = GameObject.FindWithTag("s05_rock_02");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(20);
							Destroy(currObj);
							s05_count++;
						}
						else if(hitname == "s05_rock_03" && move_s05_rock_03)
						{
							GameObject currObj = GameObject.FindWithTag("s05_rock_03");
							SoundObject.GetComponent<Sound_Switch>().PlaySound(20);
							Destroy(currObj);
							s05_count++;
						}
						
						else if(hitname == "Bullet")
						{
						    GameObject currObj = GameObject.FindWithTag("Bullet");
                            currObj.transform.Rotate(0,170,0);
						    Destroy(currObj);
						}
						else if(hitname == "s03_info")
						{
						    GameObject currObj = GameObject.FindWithTag("s03_info");
                            currObj.transform.Rotate(0,170,0);
						    Destroy(currObj);
						}
					}
				} // select object END
			}
			else if(Physics.Raycast(GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition), out hitOrg))
			{ 
				string btnName = hitOrg.transform.tag;
				
				switch(btnName)
				{
					// The two cover buttons set the narration mode and then turn to the first
					// page.
					case "read_tome":
						readtome = true;
						StartCoroutine(PageFlipFW(0));
						break;
					case "read_myself":
						readtome = false;
						StartCoroutine(PageFlipFW(0));
						break;
						
					case "url_ant":
						if(Input.GetMouseButtonDown(0))
						{
							// Opens a store page only on the press frame, so holding the press
							// does not open it again on every frame.
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.rendalin.cinderella&feature=search_result");
						}
						break;
						
					case "bing":
						// s08 head rotation
						dummyPointer.LookAt(hitOrg.point);
						// On the first held frame over the disc, the starting yaw of the pointer
						// and of the disc are recorded.
						if(mouseUp)
						{
								dummyOffset = dummyPointer.eulerAngles.y;
								discOffset = disc.eulerAngles.y;
								mouseUp = false;
						}
						
						else
						{
								// Later frames add the pointer's yaw change to the disc's starting
								// yaw. With discOffset 30, dummyOffset 10 and a current pointer
								// yaw of 50, the disc is set to 30 + (50 − 10) = 70.
								Vector3 angles = disc.eulerAngles;
								angles.y = discOffset + (dummyPointer.eulerAngles.y - dummyOffset);
								disc.eulerAngles = angles;
								
							    // when head rotation complete, show clothed cinderella show
							    if(!isCompleteS08) {
							        if(disc.eulerAngles.y >= 0.6) {
							            if(disc.eulerAngles.y <= 1.7) {
							                isCompleteS08 = true;
							                
							                // Loaded from Resources by name, then rotated, placed
							                // and scaled before the disc's own sound plays.
							                s08_cind = Instantiate(Resources.Load("Scene_03_Cinderella_after")) as GameObject;
							                s08_cind.transform.Rotate(new Vector3(-90f,0f,0f));

							                s08_cind.transform.position = new Vector3(-3.37f, 1f, 0.2f);
											s08_cind.transform.localScale = new Vector3(100f, 220f, 1f);

							                disc.audio.Play();
							            }
							        }
							    }
						}
						
						break;
				} // switch END
			} // hit something END
		}
		else // mouse button 0 up
		{
			// Release: clear the camera flag and, if an object was picked, send a gated draggable
			// one to its target.
			CameraRotate.isPage = false;
			
			// hitname is cleared at the end of every released frame, so this switch runs only on
			// the first frame after a press ends.
			if(hitname != string.Empty)
			{
				switch(hitname)
				{
					// Each case acts only while its gate is open. A dish also sets its back flag
					// and passes its index through oncompleteparams, so ShakeComplete clears the
					// right flag. Tap-only tags match no case.
					case "s01_dish_00":
						if(move_s01_dish_00)
						{
							back_s01_dish_00 = true;
							Hashtable shakeParam = new Hashtable();
							shakeParam.Add("position", new Vector3(1.99f, 0.69f, 1.82f));
							shakeParam.Add("onComplete", "ShakeComplete");
							// Dishes move at a set speed rather than over a set time, so a dish
							// dragged farther takes longer to come back.
							shakeParam.Add("speed", 2.0f);
							shakeParam.Add("oncompleteparams", 0);
							shakeParam.Add("onCompleteTarget", gameObject);
							
							iTween.MoveTo(obj_s01_dish_00, shakeParam);
						}
						break;
						
					case "s01_dish_01":
						if(move_s01_dish_01)
						{
							back_s01_dish_01 = true;
							Hashtable shakeParam = new Hashtable();
							shakeParam.Add("position", new Vector3(0.2f, 0.63f, 0.86f));
							shakeParam.Add("onComplete", "ShakeComplete");
							shakeParam.Add("speed", 2.0f);
							shakeParam.Add("oncompleteparams", 1);
							shakeParam.Add("onCompleteTarget", gameObject);
							
							iTween.MoveTo(obj_s01_dish_01, shakeParam);
						}
						break;
						
					case "s01_dish_02":
						if(move_s01_dish_02)
						{
							back_s01_dish_02 = true;
							Hashtable shakeParam = new Hashtable();
							shakeParam.Add("position", new Vector3(4.84f, 0.61f, 2.14f));
							shakeParam.Add("onComplete", "ShakeComplete");
							shakeParam.Add("speed", 2.0f);
							shakeParam.Add("oncompleteparams", 2);
							shakeParam.Add("onCompleteTarget", gameObject);
							
							iTween.MoveTo(obj_s01_dish_02, shakeParam);
						}
						break;
					
					case "s01_dish_03":
						if(move_s01_dish_03)
						{
							back_s01_dish_03 = true;
							Hashtable shakeParam = new Hashtable();
							shakeParam.Add("position", new Vector3(-2.6f, 1.04f, 1.24f));
							shakeParam.Add("onComplete", "ShakeComplete");
							shakeParam.Add("speed", 2.0f);
							shakeParam.Add("oncompleteparams", 3);
							shakeParam.Add("onCompleteTarget", gameObject);
							
							iTween.MoveTo(obj_s01_dish_03, shakeParam);
						}
						break;
						
					case "s01_dish_04":
						if(move_s01_dish_04)
						{
							back_s01_dish_04 = true;
							Hashtable shakeParam = new Hashtable();
							shakeParam.Add("position", new Vector3(-1.46f, 0.84f, -0.29f));
							shakeParam.Add("onComplete", "ShakeComplete");
							shakeParam.Add("speed", 2.0f);
							shakeParam.Add("oncompleteparams", 4);
							shakeParam.Add("onCompleteTarget", gameObject);
							
							iTween.MoveTo(obj_s01_dish_04, shakeParam);
						}
						break;
						
					case "s01_mob":
						if(move_s01_mob)
						{
							// Non-dish objects tween over 2 seconds to a fixed point, wherever
							// they were dropped.
							iTween.MoveTo(obj_s01_mob, new Vector3(3.84f, 1.32f, 2.54f), 2.0f);
						}
						break;
					
					case "s02_firewood_01":
						if(move_s02_firewood_01)
						{
							iTween.MoveTo(obj_s02_firewood_01, new Vector3(-1.69f, 1.21f, 3.44f), 2.0f);
						}
						break;
					case "s02_firewood_02":
						if(move_s02_firewood_02)
						{
							iTween.MoveTo(obj_s02_firewood_02, new Vector3(-1.18f, 0.55f, 3.44f), 2.0f);
						}
						break;
					case "s02_firewood_03":
						if(move_s02_firewood_03)
						{
							iTween.MoveTo(obj_s02_firewood_03, new Vector3(-2.51f, 0.55f, 3.44f), 2.0f);
						}
						break;
					case "s02_blanket":
						if(move_s02_blanket)
						{
							iTween.MoveTo(obj_s02_blanket, new Vector3(1.6f, 2.9f, -0.7f), 2.0f);
						}
						break;
					case "s02_cocoa":
						if(move_s02_cocoa)
						{
							iTween.MoveTo(obj_s02_cocoa, new Vector3(-4.41f, 1.85f, -0.2f), 2.0f);
						}
						break;
						
					case "s03_cind_after":
						if(move_s03_cinderella_after)
						{
							iTween.MoveTo(obj_s03_cinderella_after, new Vector3(0.82f, 1.33f, 1.55f), 2.0f);
						}
						break;
						
					case "s03_mouse_01":
						if(move_s03_mouse_01)
						{
							iTween.MoveTo(obj_s03_mouse_01, new Vector3(2.47f, 3.59f, 0.83f), 2.0f);
						}
						break;
						
					case "s03_mouse_02":
						if(move_s03_mouse_02)
						{
							iTween.MoveTo(obj_s03_mouse_02, new Vector3(-4.88f, 0.95f, 2.61f), 2.0f);
						}
						break;
						
					case "s03_pumpkin":
						if(move_s03_pumpkin)
						{
							iTween.MoveTo(obj_s03_pumpkin, new Vector3(4.94f, 0.91f, 2.19f), 2.0f);
						}
						break;
						
					case "s04_heart":
						if(move_s04_heart)
						{
							// The heart is not moved; its animation, stopped on pick-up, is played
							// again.
							obj_s04_heart.animation.Play();
						}
						break;
						
					case "s06_slipper":
						if(move_s06_slipper)
						{
							iTween.MoveTo(obj_s06_slipper, new Vector3(3.49f, 1.82f, 3.1f), 2.0f);
						}
						break;
					
					case "s07_bouquet":
						if(move_s07_bouquet)
						{
							iTween.MoveTo(obj_s07_bouquet, new Vector3(-5.63f, 3.32f, -0.34f), 2.0f);
						}
						break;
					case "s07_crown":
						if(move_s07_crown)
						{
							iTween.MoveTo(obj_s07_crown, new Vector3(-0.01f, 1.58f, 2.11f), 2.0f);
						}
						break;
					case "s07_item5":
						if(move_s07_item5)
						{
							iTween.MoveTo(obj_s07_item5, new Vector3(-5.39f, 1.67f, 1.3f), 2.0f);
						}
						break;
					case "s07_necklace":
						if(move_s07_necklace)
						{
							iTween.MoveTo(obj_s07_necklace, new Vector3(4.32f, 2.27f, 4.69f), 2.0f);
						}
						break;
					case "s07_ring":
						if(move_s07_ring)
						{
							iTween.MoveTo(obj_s07_ring, new Vector3(5.7f, 3.88f, -2.02f), 2.0f);
						}
						break; 
				} // object goto pos
			}
			// Clearing the pick state here ends the drag and keeps the release switch from
			// repeating.
			hitname = string.Empty;
			dragging = false;
			
			// Re-arms the disc handler to capture fresh starting angles on the next press.
			if(!mouseUp)
			{
			    mouseUp = true;
			}
		} // mouse button 0 up END
		
	} // update END
	
	/// <summary>
	/// iTween callback after the dirt-game move; it passes control to GameLogic_S02.completeMove.
	/// </summary>
	void completeS02()
	{
		GameLogic_S02.completeMove();
	}
	
	/// <summary>
	/// Callback after the ending move of the obstacle game. It plays a sound, then sends the wagon,
	/// horse, mouse and inside figure to x = −12. The wagon and inside figure take 14 seconds and
	/// the other two take 10. It then calls GameLogic_S05.Draw.
	/// </summary>
	void completeS5Final()
	{
		SoundObject.GetComponent<Sound_Switch>().PlaySound(23);

        iTween.MoveTo(GameObject.FindWithTag("s05_wagon"), new Vector3(-12.0f, 1.2f, 2.4f), 14.0f);
        iTween.MoveTo(GameObject.FindWithTag("s05_horse"), new Vector3(-12.0f, 1.2f, 2.4f), 10.0f);
		iTween.MoveTo(GameObject.FindWithTag("s05_mouse"), new Vector3(-12.0f, 2.2f, 2.4f), 10.0f);
		iTween.MoveTo(GameObject.FindWithTag("s05_cind_inside"), new Vector3(-12.0f, 1.2f, 2.4f), 14.0f);
		
		// appear cinderella inside wagon
		
		GameLogic_S05.Draw();
	}
	
	/// <summary>
	/// Callback when the figure reaches its last spot after the chains. It plays a sound, destroys
	/// that figure and shows the renderer of GameLogic_S05.cind_inside in its place.
	/// </summary>
	void completeS5()
	{
		SoundObject.GetComponent<Sound_Switch>().PlaySound(21);

        Destroy(obj_s05_cinderella);
		GameLogic_S05.cind_inside.renderer.enabled = true;
	}
	
	/// <summary>
	/// Receives the dish index sent as oncompleteparams and clears that dish's back flag. Values
	/// outside 0 to 4 change nothing.
	/// </summary>
	void ShakeComplete(int param)
	{
		if(param == 0)
		{
			back_s01_dish_00 = false;
		}
		else if( param == 1)
		{
			back_s01_dish_01 = false;
		}
		else if( param == 2)
		{
			back_s01_dish_02 = false;
		}
		else if( param == 3)
		{
			back_s01_dish_03 = false;
		}
		else if( param == 4)
		{
			back_s01_dish_04 = false;
		}
	}
	
	/// <summary>
	/// Turns back one page. The reset and teardown at the top run on every call, even while another
	/// turn is waiting; the page step itself runs only when nComp is true. Each branch reverses the
	/// turn PageFlipFW made from nNow − 1. So nNow 2 plays Page0's back clip, and nNow 25 plays the
	/// back cover's.
	/// </summary>
	IEnumerator PageFlipBW() 
	{
		setOrg();
        clearFinal();
		
		// Stops narration and removes the pop-up and every page's mini-game objects before the
		// page changes.
		SoundObject.GetComponent<Narr_Switch>().StopStory();
        GetComponent<Pop_Up>().destroy();
	    Camera.main.GetComponent<CameraRotate>().enabled = false;
        GameLogic_S01_stain.destroy();
        GameLogic_S02.destroy();
        GameLogic_S02_Fire.destroy();
        GameLogic_S02_Rest.destroy();
        GameLogic_S03_wagon.destroy();
        GameLogic_S04.destroy();
        GameLogic_S05.destroy();
        GameLogic_S06.destroy();
        GameLogic_S06_Fairy.destroy();
        GameLogic_S07.destroy();
		
		// nComp is cleared before any wait, so a turn requested during one of the one-second waits
		// does the teardown but not a second page step.
		if(nComp)
		{
			nComp = false;
			
            // On the closed cover there is nothing to turn back, so nComp is released with nNow
            // unchanged.
            if(nNow == 0) {
                nComp = true;
            }
			else if(nNow == 1) {
				// Closing the cover: half a second into its clip, the title, both read buttons and
				// the full-version object are shown again and their colliders re-enabled, so they
				// can be tapped.
				BookCover.GetComponent<AudioSource>().Play();
				BookCover.animation.Play("Flip_Front_B");
				
				yield return new WaitForSeconds(0.5f);

                Title.renderer.enabled = true;

                ReadToMe.renderer.enabled = true;
                ReadItMyself.renderer.enabled = true;

                FullVersion.renderer.enabled = true;
                FullVersion.collider.enabled = true;

                ReadToMe.collider.enabled = true;
                ReadItMyself.collider.enabled = true;
				
				nNow -= 1;
				nComp = true;
			}
			else if(nNow == 2) {   
                GameObject go = GameObject.Find("Page0");
				go.GetComponent<AudioSource>().Play();
				go.animation.Play("Page0_ani_B");
				
				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 3) {   
                GameObject go = GameObject.Find("Page1");
                // Pattern shared by the page branches: with navi 1 the clip's time is set to 1.0
                // seconds before Play and the page sound is skipped; otherwise the sound plays and
                // the clip starts from the beginning.
                if(navi == 1) {
                    go.animation["Page1_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page1_ani_B");
				
				yield return new WaitForSeconds(1.0f);
				
				
				// Landing on index 2 draws pop-up 9 after a one-second wait, whatever navi is.
				GetComponent<Pop_Up>().draw(9);
				
				nNow -= 1;
				nComp = true;
			}		
			else if(nNow == 4) 
			{   
			    Camera.main.animation.Play("Camera_Tilt");

                GameObject go = GameObject.Find("Page2");
                if(navi == 1) {
                    go.animation["Page2_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page2_ani_B");
				
				// Landing on index 3 replays narration 1, as the forward turn onto it does, but
				// only when reading aloud and navi is not 1.
				if(readtome && navi != 1) {
				    SoundObject.GetComponent<Narr_Switch>().PlayStory(1);
                }

				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 5) {   
			    // Landing on index 4, the first drag page, redraws pop-up 1 with its sound and
			    // re-enables camera rotation after a one-second wait. All three are skipped when
			    // navi is 1.
			    Camera.main.animation.Play("Camera_TiltBack");
			
                GameObject go = GameObject.Find("Page3");
                if(navi == 1) {
                    go.animation["Page3_ani_B"].time = 1.0f;
                } 
                else {
                    go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page3_ani_B");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				    
				    SoundObject.GetComponent<Sound_Switch>().PlaySound(1);
				
				    GetComponent<Pop_Up>().draw(1);
				
				    Camera.main.GetComponent<CameraRotate>().enabled = true;
				}
				 
				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 6) {   
                GameObject go = GameObject.Find("Page4");
                if(navi == 1) {
                    go.animation["Page4_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page4_ani_B");
				
				if(readtome && navi != 1) {
                    SoundObject.GetComponent<Narr_Switch>().PlayStory(2);
                }
				
				nNow -= 1;
				nComp = true;
			}		
			else if(nNow == 7) {   
			    Camera.main.animation.Play("Camera_Tilt");
			    
                GameObject go = GameObject.Find("Page5");
                if(navi == 1) {
                    go.animation["Page5_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
			    }
				go.animation.Play("Page5_ani_B");

				if(readtome && navi != 1) {
				    SoundObject.GetComponent<Narr_Switch>().PlayStory(3);
                }
				
				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 8) {   
			    // Leaving index 8 backward hides lite_info; the forward turn from 7 is what shows
			    // it.
			    lite_info.renderer.enabled = false;
			    Camera.main.animation.Play("Camera_TiltBack");
			
                GameObject go = GameObject.Find("Page6");
                if(navi == 1) {
                    go.animation["Page6_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page6_ani_B");

				if(navi != 1) {				    
				    yield return new WaitForSeconds(1.0f);
				    
				    // Landing on index 7, the dirt page, redraws pop-up 2 and re-enables camera
				    // rotation, unless navi is 1.
				    GetComponent<Pop_Up>().draw(2);
				    
				    Camera.main.GetComponent<CameraRotate>().enabled = true;
                }

				nNow -= 1;
				nComp = true;
			}			
			
			else if(nNow == 9) {   
                GameObject go = GameObject.Find("Page7");
                if(navi == 1) {
                    go.animation["Page7_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page7_ani_B");
				
				nNow -= 1;
				nComp = true;
			}		
			
			else if(nNow == 10) {   
			    Camera.main.animation.Play("Camera_Tilt");
			
                GameObject go = GameObject.Find("Page8");
                if(navi == 1) {
                    go.animation["Page8_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page8_ani_B");
				
				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 11) {   
			    Camera.main.animation.Play("Camera_TiltBack");
			
                GameObject go = GameObject.Find("Page9");
                if(navi == 1) {
                    go.animation["Page9_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page9_ani_B");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				     
				    GetComponent<Pop_Up>().draw(3);
				    
				    Camera.main.GetComponent<CameraRotate>().enabled = true;
                }

				nNow -= 1;
				nComp = true;
			}		
			
			else if(nNow == 12) {   
                GameObject go = GameObject.Find("Page10");
                if(navi == 1) {
                    go.animation["Page10_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page10_ani_B");
				
				nNow -= 1;
				nComp = true;
			}
			else if(nNow == 13) { 
                GameObject go = GameObject.Find("Page11");
                if(navi == 1) {
                    go.animation["Page11_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page11_ani_B");

				nNow -= 1;
				nComp = true;
			}		
			
			else if(nNow == 14) {   
			    Camera.main.animation.Play("Camera_Tilt");
			    
                GameObject go = GameObject.Find("Page12");
                if(navi == 1) {
                    go.animation["Page12_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page12_ani_B");
				
				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 15) {   
			    Camera.main.animation.Play("Camera_TiltBack");
			    
                GameObject go = GameObject.Find("Page13");
                if(navi == 1) {
                    go.animation["Page13_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page13_ani_B");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				    
				    SoundObject.GetComponent<Sound_Switch>().PlaySound(14);
				     
				    GetComponent<Pop_Up>().draw(4);
				    
				    Camera.main.GetComponent<CameraRotate>().enabled = true;
                }

				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 16) {   
                Camera.main.animation.Play("Camera_Tilt");
			
                GameObject go = GameObject.Find("Page14");
                if(navi == 1) {
                    go.animation["Page14_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page14_ani_B");
				
				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 17) {   
                Camera.main.animation.Play("Camera_TiltBack");
			
                GameObject go = GameObject.Find("Page15");
                if(navi == 1) {
                    go.animation["Page15_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page15_ani_B");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				    
				    SoundObject.GetComponent<Sound_Switch>().PlaySound(19);
				     
				    GetComponent<Pop_Up>().draw(5);

				    Camera.main.GetComponent<CameraRotate>().enabled = true;
                }
				
				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 18) {   
                GameObject go = GameObject.Find("Page16");
                if(navi == 1) {
                    go.animation["Page16_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page16_ani_B");
				
				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 19) {
			    Camera.main.animation.Play("Camera_Tilt");
			    
                GameObject go = GameObject.Find("Page17");
                if(navi == 1) {
                    go.animation["Page17_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page17_ani_B");
								
				nNow -= 1;
				nComp = true;
			}			
			else if(nNow == 20) {   
			    Camera.main.animation.Play("Camera_TiltBack");
			    
                GameObject go = GameObject.Find("Page18");
                if(navi == 1) {
                    go.animation["Page18_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page18_ani_B");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				     
				    GetComponent<Pop_Up>().draw(6);
				    
				    Camera.main.GetComponent<CameraRotate>().enabled = true;
                }

				nNow -= 1;
				nComp = true;
			}		
			else if(nNow == 21) {   
                GameObject go = GameObject.Find("Page19");
                if(navi == 1) {
                    go.animation["Page19_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page19_ani_B");
				
				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 22) {   
			    Camera.main.animation.Play("Camera_Tilt");
			
                GameObject go = GameObject.Find("Page20");
                if(navi == 1) {
                    go.animation["Page20_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page20_ani_B");
				
				nNow -= 1;
				nComp = true;
			}	
			else if(nNow == 23) 
			{   
			    // Coming back onto index 22 shows lite_info again, since it is visible from index
			    // 8 through 22.
			    lite_info.renderer.enabled = true;
			    
			    Camera.main.animation.Play("Camera_TiltBack");

                GameObject go = GameObject.Find("Page21");
                if(navi == 1) {
                    go.animation["Page21_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page21_ani_B");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				    
				    GetComponent<Pop_Up>().draw(7);

				    Camera.main.GetComponent<CameraRotate>().enabled = true;
                }

                nNow -= 1;
				nComp = true;
			}
			else if(nNow == 24) {
			    GameObject go = GameObject.Find("Page22");
			    if(navi == 1) {
                    go.animation["Page22_ani_B"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page22_ani_B");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				    
				    GetComponent<Pop_Up>().draw(8);
				
				    // Landing on index 23 fetches the dummy pointer and disc that the bing handler
				    // rotates. With navi 1 they are not fetched here.
				    dummyPointer = GameObject.Find("dummy").transform;
				    disc = GameObject.FindWithTag("bing").transform;
				}
				
				nNow -= 1;
				nComp = true;
			}
			
			else if(nNow == 25) 
			{
                // From the back cover, the reverse clip always plays its sound, with no navi
                // check.
                GameObject go = GameObject.Find("Back");
				go.GetComponent<AudioSource>().Play();
				
				go.animation.Play("Flip_Back_B");
				
				nNow -= 1;
				nComp = true;
			}	
		}
	}
	
	/// <summary>
	/// Turns forward one page, mirroring PageFlipBW: the teardown runs on every call, then one
	/// branch for the current nNow plays the forward clip of page nNow − 1 and adds one. page
	/// matters only when navi is 1, where it lets narration play on the matching page with readtome
	/// off. The calls in Update pass 0.
	/// </summary>
	IEnumerator PageFlipFW(int page) 
	{
		setOrg();
        clearFinal();
		
		SoundObject.GetComponent<Narr_Switch>().StopStory();
        GetComponent<Pop_Up>().destroy();
	    Camera.main.GetComponent<CameraRotate>().enabled = false;
        GameLogic_S01_stain.destroy();
        GameLogic_S02.destroy();
        GameLogic_S02_Fire.destroy();
        GameLogic_S02_Rest.destroy();
        GameLogic_S03_wagon.destroy();
        GameLogic_S04.destroy();
        GameLogic_S05.destroy();
        GameLogic_S06.destroy();
        GameLogic_S06_Fairy.destroy();
        GameLogic_S07.destroy();
		
		if(nComp)
		{
			nComp = false;
			// Opening the cover hides the title, read buttons and full-version object and disables
			// their colliders, so they cannot be hit while the book is open.
			if(nNow == 0) 
			{                      
                Title.renderer.enabled = false;

                ReadToMe.renderer.enabled = false;
                ReadItMyself.renderer.enabled = false;

                FullVersion.renderer.enabled = false;
                FullVersion.collider.enabled = false;

                ReadToMe.collider.enabled = false;
                ReadItMyself.collider.enabled = false;
                if(navi == 1) {
                    BookCover.animation["Flip_Front_F"].time = 1.0f;
                }
                else {
				    BookCover.GetComponent<AudioSource>().Play();
				}
				BookCover.animation.Play("Flip_Front_F");
				
				nNow += 1;
				nComp = true;
			}
			else if(nNow == 1) {
                GameObject go = GameObject.Find("Page0");
                if(navi == 1) {
                    go.animation["Page0_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page0_ani_F");
                
                // Pop-up 9 is drawn at once on reaching index 2, without the wait used before the
                // later pop-ups.
                GetComponent<Pop_Up>().draw(9);

				nNow += 1;
				nComp = true;
			}   
			else if(nNow == 2) {             
				GameObject go = GameObject.Find("Page1");
                if(navi == 1) {
                    go.animation["Page1_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page1_ani_F");
				
				// Narration 1 plays when reading aloud, or with navi 1 when page is 2.
				if(readtome || (navi == 1 && page == 2)) {
				    SoundObject.GetComponent<Narr_Switch>().PlayStory(1);
				}

				nNow += 1;
				nComp = true;
			}		
			else if(nNow == 3) {   
			    Camera.main.animation.Play("Camera_TiltBack");
			    
                GameObject go = GameObject.Find("Page2");
                if(navi == 1) {
                    go.animation["Page2_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page2_ani_F");
				
				// Arriving at index 4 waits one second for the page clip, then draws pop-up 1 with
				// its sound. Camera rotation is enabled whatever navi is.
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);

				    GetComponent<Pop_Up>().draw(1);
				    SoundObject.GetComponent<Sound_Switch>().PlaySound(1);
                }
				
				Camera.main.GetComponent<CameraRotate>().enabled = true;

				nNow += 1;
				nComp = true;
			}	
			else if(nNow == 4) {   
			    Camera.main.animation.Play("Camera_Tilt");
			
                GameObject go = GameObject.Find("Page3");
                if(navi == 1) {
                    go.animation["Page3_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page3_ani_F");

				// Narration 2 belongs to index 5 and narration 3 to index 6; the back turns onto
				// those indices replay the same lines.
				if(readtome || (navi == 1 && page == 4)) {
				    SoundObject.GetComponent<Narr_Switch>().PlayStory(2);
				}

				nNow += 1;
				nComp = true;
			}	
			else if(nNow == 5) {
                GameObject go = GameObject.Find("Page4");
                if(navi == 1) {
                    go.animation["Page4_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page4_ani_F");
				
				if(readtome || (navi == 1 && page == 5)) {
				    SoundObject.GetComponent<Narr_Switch>().PlayStory(3);
				}
				
				nNow += 1;
				nComp = true;
			}		
			else if(nNow == 6) {   
			    Camera.main.animation.Play("Camera_TiltBack");

                GameObject go = GameObject.Find("Page5");
                if(navi == 1) {
                    go.animation["Page5_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page5_ani_F");

				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				
				    GetComponent<Pop_Up>().draw(2);
                }
				
				Camera.main.GetComponent<CameraRotate>().enabled = true;

				nNow += 1;
				nComp = true;
			}	
			else if(nNow == 7) {   
			    Camera.main.animation.Play("Camera_Tilt");
			    
                GameObject go = GameObject.Find("Page6");
                if(navi == 1) {
                    go.animation["Page6_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page6_ani_F");
				
				// Arriving at index 8 shows lite_info, and the forward turn from 22 hides it
				// again.
				lite_info.renderer.enabled = true;

				nNow += 1;
				nComp = true;
			}		
		
			else if(nNow == 8) {   
			    GameObject go = GameObject.Find("Page7");
                if(navi == 1) {
                    go.animation["Page7_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page7_ani_F");
				nNow += 1;
				nComp = true;
			}	
			else if(nNow == 9) {   
			    Camera.main.animation.Play("Camera_TiltBack");

                GameObject go = GameObject.Find("Page8");
                if(navi == 1) {
                    go.animation["Page8_ani_F"].time = 1.0f;
                } 
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page8_ani_F");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);

				    GetComponent<Pop_Up>().draw(3);
                }
				
				Camera.main.GetComponent<CameraRotate>().enabled = true;
                
				nNow += 1;
				nComp = true;
			}		
			else if(nNow == 10) {   
			    Camera.main.animation.Play("Camera_Tilt");
			
                GameObject go = GameObject.Find("Page9");
                if(navi == 1) {
                    go.animation["Page9_ani_F"].time = 1.0f;
                } 
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page9_ani_F");
				
				nNow += 1;
				nComp = true;
			}			
			else if(nNow == 11) {   
			    GameObject go = GameObject.Find("Page10");
                if(navi == 1) {
                    go.animation["Page10_ani_F"].time = 1.0f;
                } 
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page10_ani_F");
				
				nNow += 1;
				nComp = true;
			}		
			else if(nNow == 12) {   
			    GameObject go = GameObject.Find("Page11");
                if(navi == 1) {
                    go.animation["Page11_ani_F"].time = 1.0f;
                } 
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page11_ani_F");
				
				nNow += 1;
				nComp = true;
			}		
			else if(nNow == 13) {   
			    Camera.main.animation.Play("Camera_TiltBack");
			
                GameObject go = GameObject.Find("Page12");
                if(navi == 1) {
                    go.animation["Page12_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page12_ani_F");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				    
				    // Arriving at index 14 plays a sound and draws pop-up 4 after the wait; camera
				    // rotation is enabled either way.
				    SoundObject.GetComponent<Sound_Switch>().PlaySound(14);
				     
				    GetComponent<Pop_Up>().draw(4);
                }

				Camera.main.GetComponent<CameraRotate>().enabled = true;
				
				nNow += 1;
				nComp = true;
			}
			else if(nNow == 14) {   
                Camera.main.animation.Play("Camera_Tilt");
                
                GameObject go = GameObject.Find("Page13");
                if(navi == 1) {
                    go.animation["Page13_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page13_ani_F");
				
				nNow += 1;
				nComp = true;
			}	
			else if(nNow == 15) {   
                Camera.main.animation.Play("Camera_TiltBack");
			
                GameObject go = GameObject.Find("Page14");
                if(navi == 1) {
                    go.animation["Page14_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page14_ani_F");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				    
				    // Arriving at index 16, where the obstacle game runs, plays its sound and
				    // draws pop-up 5 after the wait.
				    SoundObject.GetComponent<Sound_Switch>().PlaySound(19);
				     
				    GetComponent<Pop_Up>().draw(5);
                }

				Camera.main.GetComponent<CameraRotate>().enabled = true;
				
				nNow += 1;
				nComp = true;
			}	
			else if(nNow == 16) {   
			    Camera.main.animation.Play("Camera_Tilt");
			
                GameObject go = GameObject.Find("Page15");
                if(navi == 1) {
                    go.animation["Page15_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page15_ani_F");
				
				nNow += 1;
				nComp = true;
			}		
			else if(nNow == 17) {   
			    GameObject go = GameObject.Find("Page16");
                if(navi == 1) {
                    go.animation["Page16_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page16_ani_F");
				
				nNow += 1;
				nComp = true;
			}			
			else if(nNow == 18) {   
			    Camera.main.animation.Play("Camera_TiltBack");
			    
                GameObject go = GameObject.Find("Page17");
                if(navi == 1) {
                    go.animation["Page17_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page17_ani_F");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				    
				    GetComponent<Pop_Up>().draw(6);
                }
				
				Camera.main.GetComponent<CameraRotate>().enabled = true;

				nNow += 1;
				nComp = true;
			}		
			else if(nNow == 19) {   
			    Camera.main.animation.Play("Camera_Tilt");
			    
                GameObject go = GameObject.Find("Page18");
                if(navi == 1) {
                    go.animation["Page18_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page18_ani_F");

				nNow += 1;
				nComp = true;
			}	
			else if(nNow == 20) {   
			    GameObject go = GameObject.Find("Page19");
                if(navi == 1) {
                    go.animation["Page19_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page19_ani_F");
				
				nNow += 1;
				nComp = true;
			}			
			else if(nNow == 21) {   
			    Camera.main.animation.Play("Camera_TiltBack");
			    
                GameObject go = GameObject.Find("Page20");
                if(navi == 1) {
                    go.animation["Page20_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page20_ani_F");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				    
				    GetComponent<Pop_Up>().draw(7);
                }

				Camera.main.GetComponent<CameraRotate>().enabled = true;

				nNow += 1;
				nComp = true;
			}		
			else if(nNow == 22) {   
			    // Leaving index 22 forward hides lite_info, ending its visible range.
			    lite_info.renderer.enabled = false;
			    Camera.main.animation.Play("Camera_Tilt");
			
                GameObject go = GameObject.Find("Page21");
                if(navi == 1) {
                    go.animation["Page21_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page21_ani_F");
				
				if(navi != 1) {
				    yield return new WaitForSeconds(1.0f);
				    
				    GetComponent<Pop_Up>().draw(8);

				    // Arriving at index 23 fetches the pointer and disc for the bing rotation,
				    // only when navi is not 1.
				    dummyPointer = GameObject.Find("dummy").transform;
				    disc = GameObject.FindWithTag("bing").transform;
				}
				
				nNow += 1;
				nComp = true;
			}
			else if(nNow == 23) {  
			    Camera.main.animation.Play("Camera_Tilt");
			
			    GameObject go = GameObject.Find("Page22");
			    if(navi == 1) {
                    go.animation["Page22_ani_F"].time = 1.0f;
                }
                else {
    				go.GetComponent<AudioSource>().Play();
                }
				go.animation.Play("Page22_ani_F");

                nNow += 1;
				nComp = true;
			}
			else if(nNow == 24) {
			    GameObject go = GameObject.Find("Back");
			    go.GetComponent<AudioSource>().Play();
			    // The back cover plays its sound even with navi 1, unlike the page branches; only
			    // the clip time follows navi.
			    if(navi == 1) {
                    go.animation["Flip_Back_F"].time = 1.0f;
                }
				go.animation.Play("Flip_Back_F");
				
				nNow += 1;
				nComp = true;
			}		
			// final
			else if(nNow == 25) {
			    // Index 25 is the last position: a forward turn only releases nComp and leaves
			    // nNow at 25.
			    nComp = true;
			}
		}
	}
}
