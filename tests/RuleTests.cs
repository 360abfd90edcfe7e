/*
 * Checks the rules beneath the reader tests by setting Cam_Tilt state directly, calling members
 * through reflection or SendMessage, and reading Engine.log. Flags and counters are first set to
 * known values so a test can tell which of them a step resets or leaves alone.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the reader tests rest on: the flips, the games' order and the switches' numbers.
/// </summary>
public class RuleTests
{
	[Fact]
	public void TapDuringAFlipsWaitIsIgnored()
	{
		Cam_Tilt cam = Book.Open();
		cam.nNow = 3;
		// The second tap lands during the first flip's wait; if it counted, nNow would pass 4 and
		// the scene pop-up would spawn twice.
		Book.Run("tap Forward_ui", "tap Forward_ui", "wait 2");
		Assert.Equal(4, cam.nNow);
		Assert.Equal(1, Book.Count("spawn Popup_Scene_01(Clone)"));
	}

	[Fact]
	public void NothingTurnsPastTheBackCover()
	{
		Cam_Tilt cam = Book.Open();
		cam.nNow = 24;
		Book.Run("tap Forward_ui");
		// From 24 one tap reaches 25 and closes the back cover; after that, taps with or without a
		// wait neither move nNow nor start any animation.
		Assert.Equal(25, cam.nNow);
		Assert.True(Book.Logged("animation Flip_Back_F"));
		Engine.log.Clear();
		Book.Run("tap Forward_ui", "wait 1", "tap Forward_ui");
		Assert.Equal(25, cam.nNow);
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("animation"));
	}

	[Fact]
	public void PaidNoticeShowsOnPagesEightToTwentyTwoBothWays()
	{
		Cam_Tilt cam = Book.Open();
		// With navi at 1, forward taps need no wait, so the loop steps from 1 to 25 one tap at a
		// time.
		cam.navi = 1;
		Renderer notice = GameObject.Find("Paid_Apps_ui").renderer;
		for(int page = 1; page <= 25; page++)
		{
			Book.Run("tap Forward_ui");
			Assert.Equal(page, cam.nNow);
			// The notice is drawn on pages 8 to 22 inclusive and hidden on the rest.
			Assert.Equal(page >= 8 && page <= 22, notice.enabled);
		}
		// The walk back starts at 24 since the last forward tap left nNow at 25; each backward tap
		// gets its wait.
		for(int page = 24; page >= 1; page--)
		{
			Book.Run("tap Backward_ui", "wait 1");
			Assert.Equal(page, cam.nNow);
			Assert.Equal(page >= 8 && page <= 22, notice.enabled);
		}
	}

	[Fact]
	public void QuickFlipNarratesOnlyWhenThePageArgumentMatches()
	{
		Cam_Tilt cam = Book.Open();
		cam.navi = 1;
		cam.readtome = false;
		cam.nNow = 2;
		// A tapped quick flip from 2 with readtome off plays no narration.
		Book.Run("tap Forward_ui");
		Assert.Equal(3, cam.nNow);
		Assert.False(Book.Logged("sound story_01"));
		cam.nNow = 2;
		// PageFlipFW is private, so reflection fetches it and the coroutine is started with 2,
		// matching nNow; the assertion follows at once, with no wait run.
		MethodInfo flip = typeof(Cam_Tilt).GetMethod("PageFlipFW", BindingFlags.NonPublic | BindingFlags.Instance);
		cam.StartCoroutine((IEnumerator)flip.Invoke(cam, new object[] { 2 }));
		Assert.True(Book.Logged("sound story_01"));
	}

	[Fact]
	public void LeavingAPagePutsEveryGameFlagBack()
	{
		Cam_Tilt cam = Book.Open();
		// Each public static field whose name starts with move_ or back_ is collected, its start
		// value kept and then inverted, so every one must be put back for the final check to pass.
		FieldInfo[] flags = typeof(Cam_Tilt).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Where(f => f.Name.StartsWith("move_") || f.Name.StartsWith("back_")).ToArray();
		object[] start = flags.Select(f => f.GetValue(null)).ToArray();
		foreach(FieldInfo f in flags)
		{
			f.SetValue(null, !(bool)f.GetValue(null));
		}
		// The two counters are set non-zero for the same reason.
		cam.s02_dirt_count = 3;
		cam.s05_count = 6;
		// One forward tap, leaving the cover, must restore every flag and zero both counters.
		Book.Run("tap Forward_ui");
		Assert.Equal(start, flags.Select(f => f.GetValue(null)).ToArray());
		Assert.Equal(0, cam.s02_dirt_count + cam.s05_count);
	}

	[Fact]
	public void ShakeCompleteClearsOnlyItsOwnDishFlag()
	{
		Book.Open();
		Cam_Tilt.back_s01_dish_00 = Cam_Tilt.back_s01_dish_01 = Cam_Tilt.back_s01_dish_02 = true;
		Cam_Tilt.back_s01_dish_03 = Cam_Tilt.back_s01_dish_04 = true;
		// Message 5 matches none of the five dish flags, so only message 2 clears one:
		// back_s01_dish_02.
		Camera.main.gameObject.SendMessage("ShakeComplete", 5);
		Camera.main.gameObject.SendMessage("ShakeComplete", 2);
		Assert.False(Cam_Tilt.back_s01_dish_02);
		Assert.True(Cam_Tilt.back_s01_dish_00 && Cam_Tilt.back_s01_dish_01 && Cam_Tilt.back_s01_dish_03 && Cam_Tilt.back_s01_dish_04);
	}

	[Fact]
	public void SceneFiveThornsWaitForTheThreeBars()
	{
		Cam_Tilt cam = Book.Behind(16);
		// With one bar left, the thorn tap is ignored: the thorn stays and s05_count stays 2.
		Book.Run("tap s05_bar_01", "tap s05_bar_02", "tap s05_thorn_01");
		Assert.NotNull(GameObject.FindWithTag("s05_thorn_01"));
		Assert.Equal(2, cam.s05_count);
		// After the third bar the thorn tap counts, removing the thorn and raising the count to 4.
		Book.Run("tap s05_bar_03", "tap s05_thorn_01");
		Assert.Null(GameObject.FindWithTag("s05_thorn_01"));
		Assert.Equal(4, cam.s05_count);
	}

	[Fact]
	public void SceneSixSecondFootWaitsForTheFirstStep()
	{
		Book.Behind(19);
		// Dragging the slipper to the second spot before the first step plays no s6_1, keeps the
		// second face hidden and s06_foot_02's collider on, and leaves the slipper at a fixed
		// spot.
		Book.Run("drag s06_slipper 0 3.5 3.1", "wait 2");
		Assert.False(Book.Logged("sound s6_1"));
		Assert.False(GameLogic_S06.sister_face_02.renderer.enabled);
		Assert.True(GameObject.FindWithTag("s06_foot_02").collider.enabled);
		Assert.Equal(new Vector3(3.49f, 1.82f, 3.1f), Book.Pos("s06_slipper"));
	}

	[Fact]
	public void DiscShowsTheDressedFigureOncePerVisit()
	{
		Cam_Tilt cam = Book.At(23);
		// Three drags back and forth spawn the figure only once.
		Book.Run("drag bing -0.0175 2 0", "drag bing 0.0175 2 0", "drag bing -0.0175 2 0");
		Assert.Equal(1, Book.Count("spawn Scene_03_Cinderella_after(Clone)"));
		// Leaving and coming back to page 23 lets the next drag spawn it a second time.
		Book.Run("tap Backward_ui", "wait 1", "tap Forward_ui", "wait 1", "drag bing -0.0175 2 0");
		Assert.Equal(23, cam.nNow);
		Assert.Equal(2, Book.Count("spawn Scene_03_Cinderella_after(Clone)"));
	}

	[Fact]
	public void SwitchesPlayOnlyTheirOwnNumbers()
	{
		Book.Open();
		GameObject book = GameObject.Find("Book");
		Pop_Up pop = Camera.main.GetComponent<Pop_Up>();
		// These numbers must log nothing: 0 and 30 for sounds, 0 and 14 for stories, 0 and 10 for
		// pop-ups.
		book.GetComponent<Sound_Switch>().PlaySound(0);
		book.GetComponent<Sound_Switch>().PlaySound(30);
		book.GetComponent<Narr_Switch>().PlayStory(0);
		book.GetComponent<Narr_Switch>().PlayStory(14);
		pop.draw(0);
		pop.draw(10);
		Assert.Empty(Engine.log);
		book.GetComponent<Sound_Switch>().PlaySound(29);
		book.GetComponent<Narr_Switch>().PlayStory(13);
		// The log must hold exactly these two lines, in call order.
		Assert.Equal(new[] { "sound s7_2", "sound story_13" }, Engine.log);
	}

	[Fact]
	public void PopUpDestroyRemovesOnePopUp()
	{
		Book.Open();
		Pop_Up pop = Camera.main.GetComponent<Pop_Up>();
		// Two pop-ups are drawn, and one destroy must leave a single object tagged Player.
		pop.draw(9);
		pop.draw(1);
		pop.destroy();
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
	}
}
