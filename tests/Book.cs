using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the book through the example's own scene and commands, and reads back what came of it.
/// </summary>
static class Book
{
	public static Cam_Tilt Cam { get { return Camera.main.GetComponent<Cam_Tilt>(); } }

	/// <summary>
	/// What the cover shows while the book is closed.
	/// </summary>
	public static readonly string[] Cover = { "A_G_Title", "Read_A", "Read_B", "Full_Version" };

	/// <summary>
	/// Opens the book, with the log of the opening cleared.
	/// </summary>
	public static Cam_Tilt Open()
	{
		Program.Open();
		Engine.log.Clear();
		return Cam;
	}

	public static void Run(params string[] lines)
	{
		foreach(string line in lines)
		{
			Program.Run(line);
		}
	}

	/// <summary>
	/// Opens the book with Read_A, then turns forward from the page before to this one, waiting
	/// out the flip.
	/// </summary>
	public static Cam_Tilt At(int page)
	{
		Cam_Tilt cam = Open();
		Run("tap Read_A");
		cam.nNow = page - 1;
		Run("tap Forward_ui", "wait 1");
		return cam;
	}

	/// <summary>
	/// A page of the paid edition, started behind the free edition's check: its pop-up is drawn and
	/// nNow is set to page 4, where the games run.
	/// </summary>
	public static Cam_Tilt Behind(int page)
	{
		Cam_Tilt cam = At(page);
		cam.nNow = 4;
		return cam;
	}

	public static bool Logged(string line)
	{
		return Engine.log.Contains(line);
	}

	public static int Count(string line)
	{
		return Engine.log.Count(l => l == line);
	}

	public static Vector3 Pos(string name)
	{
		return (GameObject.Find(name) ?? GameObject.FindWithTag(name)).transform.position;
	}

	public static bool Near(Vector3 a, Vector3 b)
	{
		return (a - b).magnitude < 0.01f;
	}
}
