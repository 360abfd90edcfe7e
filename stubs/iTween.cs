// A small replacement for the iTween library, with the three calls that the book's scripts make.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A move in progress, kept as a component on the moved object, so destroying the object ends
/// it. Keys are matched without regard to case.
/// </summary>
public class iTween : MonoBehaviour
{
	Vector3[] points;
	int next;
	float speed;
	Hashtable args;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	/// <summary>
	/// Moves to "position", or along the points of "path", in "time" seconds, or at "speed" units
	/// a second, else in one second; then sends "oncomplete" with "oncompleteparams" to
	/// "oncompletetarget", or to the moved object. A new move replaces the object's last one; the
	/// arrival goes to the engine's log.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		iTween old = target.GetComponent<iTween>();
		if(old != null)
		{
			Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.points = args.ContainsKey("path") ? (Vector3[])args["path"] : new Vector3[] { (Vector3)args["position"] };
		float length = 0;
		Vector3 from = target.transform.position;
		foreach(Vector3 p in tween.points)
		{
			length += (p - from).magnitude;
			from = p;
		}
		if(args.ContainsKey("time"))
		{
			tween.speed = length / Convert.ToSingle(args["time"]);
		}
		else if(args.ContainsKey("speed"))
		{
			tween.speed = Convert.ToSingle(args["speed"]);
		}
		else
		{
			tween.speed = length;
		}
	}

	void Update()
	{
		float step = speed * Time.deltaTime;
		while(next < points.Length)
		{
			Vector3 d = points[next] - transform.position;
			float m = d.magnitude;
			if(m > step)
			{
				transform.position = transform.position + d * (step / m);
				return;
			}
			transform.position = points[next++];
			step -= m;
		}
		Destroy(this);
		Engine.Write("moved " + name + " to " + transform.position);
		if(args.ContainsKey("oncomplete"))
		{
			GameObject to = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			to.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		}
	}
}
