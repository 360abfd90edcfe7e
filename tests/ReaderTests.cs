/*
 * Each test opens the book through Program.Open or a Book helper, drives it with the text commands
 * of Book.Run (tap, drag, wait, key) and checks the engine's log, positions, renderers and the
 * static fields of Cam_Tilt. Book.At(page) leaves nNow at the page number, while Book.Behind(page)
 * sets it to 4 after the flip, so a test picks the helper by whether the page's game must run.
 * Tests share static state such as Engine.log and the Cam_Tilt flags, which is why the assembly's
 * CollectionBehavior attribute turns off parallel test runs.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing a reader can do with the book, in the order a reader meets them.
/// </summary>
public class ReaderTests
{
	[Fact]
	public void OpenPlaysTheMusicAndTiltsTheCamera()
	{
		// Calls Program.Open rather than Book.Open, because Book.Open clears the log and the
		// opening's own entries are what this test checks.
		Program.Open();
		Assert.True(Book.Logged("sound bgm") && Book.Logged("animation Camera_Tilt"));
		// The music must loop and play at volume 0.6; MusicPausesAndPlaysAgain expects the same
		// 0.6 after a resume.
		Assert.True(Cam_Tilt.audioBgmSrc.loop && Cam_Tilt.audioBgmSrc.isPlaying);
		Assert.Equal(0.6f, Cam_Tilt.audioBgmSrc.volume);
		Assert.False(GameObject.Find("Paid_Apps_ui").renderer.enabled);
		// Camera turning stays off on the cover; ForwardTurnsToTheFirstPopUpPage checks that it is
		// on once page 4 is reached.
		Assert.False(Camera.main.GetComponent<CameraRotate>().enabled);
	}

	[Fact]
	public void ReadToMeOpensTheCoverAndNarrates()
	{
		Cam_Tilt cam = Book.Open();
		Book.Run("tap Read_A");
		// Read_A turns the cover at once: nNow goes from 0 to 1 with no wait.
		Assert.Equal(1, cam.nNow);
		Assert.True(Book.Logged("animation Flip_Front_F"));
		foreach(string name in Book.Cover)
		{
			Assert.False(GameObject.Find(name).renderer.enabled);
		}
		// Full_Version is both hidden and made untappable, checked through its collider.
		Assert.False(GameObject.Find("Full_Version").collider.enabled);
		// Two more forward taps reach page 3, where the Read_A mode narrates story_01.
		Book.Run("tap Forward_ui", "tap Forward_ui");
		Assert.Equal(3, cam.nNow);
		Assert.True(Book.Logged("sound story_01"));
	}

	[Fact]
	public void ReadItMyselfOpensTheCoverWithoutNarration()
	{
		Cam_Tilt cam = Book.Open();
		// Read_B takes the same path to page 3 as Read_A, but no log line may begin with "sound
		// story_".
		Book.Run("tap Read_B", "tap Forward_ui", "tap Forward_ui");
		Assert.Equal(3, cam.nNow);
		Assert.True(Book.Logged("animation Flip_Front_F"));
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("sound story_"));
	}

	[Fact]
	public void ForwardTurnsToTheFirstPopUpPage()
	{
		Cam_Tilt cam = Book.Open();
		Book.Run("tap Read_A", "tap Forward_ui");
		// Page 1 plays its sound and spawns the list pop-up on the first forward tap.
		Assert.True(Book.Logged("sound Page0") && Book.Logged("spawn Popup_List(Clone)"));
		Book.Run("tap Forward_ui", "tap Forward_ui");
		Assert.Equal(3, cam.nNow);
		// From page 1, two taps reach 3; the flip into page 3 tilts the camera back and plays
		// Page2_ani_F.
		Assert.True(Book.Logged("animation Camera_TiltBack") && Book.Logged("animation Page2_ani_F"));
		// nNow only becomes 4 after the flip's wait, which is why Book.At ends with "wait 1".
		Book.Run("wait 1");
		Assert.Equal(4, cam.nNow);
		Assert.True(Book.Logged("spawn Popup_Scene_01(Clone)") && Book.Logged("sound s1_1"));
		// On page 4 the scene's pop-up and first sound appear and CameraRotate is enabled.
		Assert.True(Camera.main.GetComponent<CameraRotate>().enabled);
	}

	[Fact]
	public void BackwardClosesTheCoverAndShowsTheButtons()
	{
		Cam_Tilt cam = Book.Open();
		// Forward from 1 to 2 and back lands on 1 again, playing Page0_ani_B.
		Book.Run("tap Read_A", "tap Forward_ui", "tap Backward_ui");
		Assert.Equal(1, cam.nNow);
		Assert.True(Book.Logged("animation Page0_ani_B"));
		Book.Run("tap Backward_ui");
		// The second backward tap starts closing the cover; Read_A stays hidden until the 0.5 s
		// wait has run and nNow reaches 0.
		Assert.True(Book.Logged("animation Flip_Front_B"));
		Assert.False(GameObject.Find("Read_A").renderer.enabled);
		Book.Run("wait 0.5");
		Assert.Equal(0, cam.nNow);
		foreach(string name in Book.Cover)
		{
			Assert.True(GameObject.Find(name).renderer.enabled);
		}
		// After closing, each cover item is drawn again and Read_B takes taps.
		Assert.True(GameObject.Find("Read_B").collider.enabled);
	}

	[Fact]
	public void QuickFlipJumpsToTheEndWithoutSoundOrPopUp()
	{
		Cam_Tilt cam = Book.Open();
		// Starting at 3 with navi set to 1, the forward tap moves nNow to 4 at once instead of
		// after the wait.
		cam.nNow = 3;
		cam.navi = 1;
		Book.Run("tap Forward_ui");
		Assert.Equal(4, cam.nNow);
		// The flip's clip is put at time 1.0, its end, rather than played from the start.
		Assert.Equal(1.0f, GameObject.Find("Page2").animation["Page2_ani_F"].time);
		Assert.True(Book.Logged("animation Page2_ani_F"));
		Book.Run("wait 1");
		// Even after the wait, the quick flip plays no Page2 sound and spawns nothing.
		Assert.False(Book.Logged("sound Page2"));
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("spawn"));
	}

	[Fact]
	public void HomeReloadsTheBookAndPutsTheFlagsBack()
	{
		// At(7) is the scene-two page, where tapping all four dirt spots and waiting 2 s sets
		// move_s02_firewood_01.
		Cam_Tilt cam = Book.At(7);
		Book.Run("tap s02_dirt_01", "tap s02_dirt_02", "tap s02_dirt_03", "tap s02_dirt_04", "wait 2");
		Assert.True(Cam_Tilt.move_s02_firewood_01);
		Book.Run("tap Home_ui");
		// Home stops the music and reloads level 0.
		Assert.True(Book.Logged("stop bgm") && Book.Logged("load level 0"));
		// Both flags must read false after the reload.
		Assert.False(Cam_Tilt.move_s02_firewood_01 || Cam_Tilt.move_s02_cocoa);
		// Book.Cam looks the camera up again on each read, so a different instance shows the scene
		// was built anew, starting at nNow 0 with Read_A visible.
		Assert.NotSame(cam, Book.Cam);
		Assert.Equal(0, Book.Cam.nNow);
		Assert.True(GameObject.Find("Read_A").renderer.enabled);
	}

	[Fact]
	public void MusicPausesAndPlaysAgain()
	{
		Book.Open();
		// The first tap pauses the music and drops its volume to 0; the second resumes it at 0.6.
		Book.Run("tap Music_ui");
		Assert.True(Book.Logged("pause bgm"));
		Assert.False(Cam_Tilt.audioBgmSrc.isPlaying);
		Assert.Equal(0.0f, Cam_Tilt.audioBgmSrc.volume);
		Book.Run("tap Music_ui");
		Assert.True(Cam_Tilt.audioBgmSrc.isPlaying);
		Assert.Equal(0.6f, Cam_Tilt.audioBgmSrc.volume);
	}

	[Fact]
	public void FullVersionOpensTheStore()
	{
		Cam_Tilt cam = Book.Open();
		Book.Run("tap Full_Version");
		// Only the start of the store address is checked, and the page does not change.
		Assert.Contains(Engine.log, l => l.StartsWith("open https://play.google.com/store/apps/details?id="));
		Assert.Equal(0, cam.nNow);
	}

	[Fact]
	public void DraggingEmptySpaceTurnsTheCameraAndDraggingAnObjectDoesNot()
	{
		// At(4) puts the book on scene one, where camera turning is enabled.
		Book.At(4);
		Transform cam = Camera.main.transform;
		Vector3 start = cam.position;
		Book.Run("drag s01_dish_00 -3 -3 0");
		// A drag that starts on an object leaves the camera exactly where it was.
		Assert.Equal(start, cam.position);
		Book.Run("drag Book 5 -6.5 0");
		// A drag on Book moves the camera by at least 0.01, the tolerance of Book.Near, yet leaves
		// it 10 units from the world origin to three decimals.
		Assert.False(Book.Near(start, cam.position));
		Assert.Equal(10.0f, cam.position.magnitude, 3);
	}

	[Fact]
	public void SceneOneDishAndMopFollowThePointerAndGoToTheirPlaces()
	{
		Book.At(4);
		// Reaching page 4 spawns the stain pop-up.
		Assert.True(Book.Logged("spawn Scene_01_stain(Clone)"));
		Vector3 home = Book.Pos("s01_dish_00");
		Book.Run("drag s01_dish_00 -3 -3 0");
		Assert.True(Book.Logged("sound s1_2"));
		// While dragged, the dish follows the pointer's x and y but keeps its own z; Book.Near
		// allows 0.01 of error.
		Assert.True(Book.Near(new Vector3(-3, -3, home.z), Book.Pos("s01_dish_00")));
		// back_s01_dish_00 stays set while the dish is away from home.
		Assert.True(Cam_Tilt.back_s01_dish_00);
		// Wiping with the mop and waiting 3.5 s returns the dish exactly home and clears the flag;
		// the mop ends at a fixed spot.
		Book.Run("drag s01_mob 0 -3 0", "wait 3.5");
		Assert.Equal(home, Book.Pos("s01_dish_00"));
		Assert.False(Cam_Tilt.back_s01_dish_00);
		Assert.Equal(new Vector3(3.84f, 1.32f, 2.54f), Book.Pos("s01_mob"));
		Book.Run("tap Backward_ui");
		// Leaving the page destroys the stain pop-up.
		Assert.True(Book.Logged("destroy Scene_01_stain(Clone)"));
	}

	[Fact]
	public void SceneTwoCleaningUnlocksTheFirewood()
	{
		Book.At(7);
		Vector3 home = Book.Pos("s02_firewood_01");
		Book.Run("drag s02_firewood_01 3 3 0");
		// Before the dirt is cleaned the firewood does not move when dragged.
		Assert.Equal(home, Book.Pos("s02_firewood_01"));
		Book.Run("tap s02_dirt_01", "tap s02_dirt_02", "tap s02_dirt_03", "tap s02_dirt_04");
		// Each of the four dirt taps plays s2_1, so the sound is counted rather than only found.
		Assert.Equal(4, Book.Count("sound s2_1"));
		Book.Run("wait 1.5");
		// After 1.5 s Cinderella is at a fixed spot, the completion info is shown and the blanket
		// and cocoa flags are set.
		Assert.Equal(new Vector3(-1.86f, 2.17f, -0.32f), Book.Pos("Cinderella"));
		Assert.True(GameLogic_S02.complete_info.renderer.enabled && Book.Logged("sound Scene_02_info_02"));
		Assert.True(Cam_Tilt.move_s02_blanket && Cam_Tilt.move_s02_cocoa);
		// The same drag that was refused before now moves the firewood and plays s2_3; two seconds
		// later it is home again.
		Book.Run("drag s02_firewood_01 3 3 0");
		Assert.True(Book.Logged("sound s2_3"));
		Assert.True(Book.Near(new Vector3(3, 3, home.z), Book.Pos("s02_firewood_01")));
		Book.Run("wait 2");
		Assert.Equal(home, Book.Pos("s02_firewood_01"));
		Book.Run("tap Backward_ui");
		// Leaving destroys both of scene two's pop-ups.
		Assert.True(Book.Logged("destroy Scene_02_Fire(Clone)") && Book.Logged("destroy Scene_02_Rest(Clone)"));
	}

	[Fact]
	public void ScenesThreeAndFourRunOnlyBehindTheGate()
	{
		// At(10) leaves nNow at 10, so the pumpkin drag plays no s3_1; putting nNow at 4 lets the
		// same drag run.
		Cam_Tilt cam = Book.At(10);
		Book.Run("drag s03_pumpkin 0 -3 0");
		Assert.False(Book.Logged("sound s3_1"));
		cam.nNow = 4;
		Book.Run("drag s03_pumpkin 0 -3 0");
		Assert.True(Book.Logged("sound s3_1"));
		Book.Run("wait 2.5");
		// The iTween stub writes this line only when a move reaches its last point, so it shows
		// the pumpkin's move ended within 2.5 s.
		Assert.True(Book.Logged("moved s03_pumpkin to (4.94, 0.91, 2.19)"));
		Book.Run("tap Backward_ui");
		Assert.True(Book.Logged("destroy Scene_03_wagon(Clone)"));
		// Behind(14) draws the scene-four page and then sets nNow to 4, like the manual step
		// above.
		Book.Behind(14);
		Book.Run("drag s04_heart 3 -3 0");
		Assert.True(Book.Logged("sound s4_2") && Book.Logged("animation s04_heart"));
		Book.Run("tap Backward_ui");
		Assert.True(Book.Logged("destroy Scene_04_Heart_Wing(Clone)"));
	}

	[Fact]
	public void SceneFiveObstaclesFreeCinderellaAndTheWagonDrivesOff()
	{
		Cam_Tilt cam = Book.Behind(16);
		// Each bar tap plays s5_2 once; after 2 s the figure tagged s05_cind is at a fixed spot,
		// and the thorns move it on again.
		Book.Run("tap s05_bar_01", "tap s05_bar_02", "tap s05_bar_03", "wait 2");
		Assert.Equal(3, Book.Count("sound s5_2"));
		Assert.Equal(new Vector3(-0.69f, 2.14f, -1.04f), Book.Pos("s05_cind"));
		Book.Run("tap s05_thorn_01", "tap s05_thorn_02", "wait 2");
		Assert.Equal(new Vector3(1.0f, 1.3f, -1.19f), Book.Pos("s05_cind"));
		Book.Run("tap s05_chain_01", "tap s05_chain_02", "wait 1");
		// After the chains, the tagged figure is gone and cind_inside is shown instead.
		Assert.Null(GameObject.FindWithTag("s05_cind"));
		Assert.True(GameLogic_S05.cind_inside.renderer.enabled && Book.Logged("sound s5_3"));
		Book.Run("tap s05_rock_01", "tap s05_rock_02", "tap s05_rock_03");
		// Three bars, two thorns, two chains and three rocks make 10 taps, and s05_count must
		// equal that total.
		Assert.Equal(10, cam.s05_count);
		// Behind had set nNow to 4; it is put back to 16 before the 1.2 s wait in which the
		// finale's two sounds and completion info are checked.
		cam.nNow = 16;
		Book.Run("wait 1.2");
		Assert.True(Book.Logged("sound s5_4") && Book.Logged("sound s5_5"));
		Assert.True(GameLogic_S05.complete_info.renderer.enabled);
		Book.Run("wait 14");
		// After 14 s more, the wagon and cind_inside both end at x = -12 exactly.
		Assert.Equal(-12.0f, Book.Pos("s05_wagon").x);
		Assert.Equal(-12.0f, GameLogic_S05.cind_inside.transform.position.x);
	}

	[Fact]
	public void SceneSixSlipperFitsCinderellaAndTheFairyDressesHer()
	{
		Book.Behind(19);
		// The first slipper drag plays s6_1 and shows the first sister face; the second plays s6_2
		// and moves Cinderella to a fixed spot.
		Book.Run("drag s06_slipper -2 1 3.1", "wait 2");
		Assert.True(Book.Logged("sound s6_1") && Book.Logged("show Scene_06_Sister_face_01(Clone)"));
		Book.Run("drag s06_slipper 0 3.5 3.1", "wait 3");
		Assert.True(Book.Logged("sound s6_2"));
		Assert.Equal(new Vector3(1.49f, 2.0f, 2.1f), Book.Pos("Cinderella"));
		// Dragging the slipper to Cinderella's new position, then waiting 11 s, hides her and
		// shows cind_after.
		Book.Run("drag s06_slipper 1.49 2 2.1", "wait 11");
		Assert.True(Book.Logged("sound s6_4") && Book.Logged("sound Scene_06_info_02"));
		Assert.False(GameObject.Find("Cinderella").renderer.enabled);
		Assert.True(GameLogic_S06_Fairy.cind_after.renderer.enabled);
	}

	[Fact]
	public void SceneSevenGiftsWiggleUntilDeliveredAndTheFifthPlaysTheFinale()
	{
		Book.Behind(22);
		Book.Run("drag s07_ring 3 -2 0", "wait 3");
		// A delivered gift's renderer is turned off.
		Assert.False(GameObject.Find("Ring").renderer.enabled);
		// The log is cleared so only animations begun in the next 2 s are seen: undelivered gifts
		// still animate, the delivered ring does not.
		Engine.log.Clear();
		Book.Run("wait 2");
		Assert.True(Book.Logged("animation Item_5") && Book.Logged("animation Necklace"));
		Assert.False(Book.Logged("animation Ring"));
		foreach(string gift in new[] { "s07_bouquet", "s07_crown", "s07_item5" })
		{
			Book.Run("drag " + gift + " 3 -2 0", "wait 3");
		}
		// Four delivered gifts are not enough for the finale.
		Assert.False(Book.Logged("sound s7_2") || GameLogic_S07.wing.renderer.enabled);
		Book.Run("drag s07_necklace 3 -2 0", "wait 5");
		// The necklace, the fifth, plays s7_2, shows the wing, mutes the music and leaves Prince
		// at a fixed spot.
		Assert.True(Book.Logged("sound s7_2") && GameLogic_S07.wing.renderer.enabled);
		Assert.Equal(0.0f, Cam_Tilt.audioBgmSrc.volume);
		Assert.Equal(new Vector3(1.0f, 1.79f, 3.11f), Book.Pos("Prince"));
	}

	[Fact]
	public void SceneEightDiscShowsTheDressedFigureUntilThePageIsLeft()
	{
		Book.At(23);
		// Turning the disc spawns the dressed figure and plays bing; its y rotation is compared to
		// one decimal place.
		Book.Run("drag bing -0.0175 2 0");
		Assert.True(Book.Logged("spawn Scene_03_Cinderella_after(Clone)") && Book.Logged("sound bing"));
		Assert.Equal(1.0f, GameObject.FindWithTag("bing").transform.eulerAngles.y, 1);
		Book.Run("tap Backward_ui");
		// Leaving the page destroys the spawned figure.
		Assert.True(Book.Logged("destroy Scene_03_Cinderella_after(Clone)"));
	}

	[Fact]
	public void EscapeQuitsOnAndroid()
	{
		Book.Open();
		Book.Run("key Escape");
		// The Escape key sets Engine.quit and logs "quit".
		Assert.True(Engine.quit && Book.Logged("quit"));
	}

	[Fact]
	public void TitleFacesTheCameraAsItTurns()
	{
		Book.At(4);
		// After the camera turns, the title's forward axis must match the unit vector toward the
		// camera within 0.01.
		Book.Run("drag Book 8 -6.5 0");
		Transform title = GameObject.Find("A_G_Title").transform;
		Vector3 to = Camera.main.transform.position - title.position;
		Assert.True(Book.Near(to * (1.0f / to.magnitude), title.forward));
	}
}
