// Stand-in for the A* Pathfinding Project (Seeker, AstarPath): written from the game's calls; not Aron Granberg's code.
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

/// Asks for paths. There is no navigation graph here, so every path is the straight line
/// [start, end] with no error. The answer comes at the end of the frame the request was made in
/// (after LateUpdate), as a search finishing later would; a request made while answers are given
/// waits for the next frame. A new request replaces the seeker's unanswered one, and a seeker
/// destroyed before its answer gets none.
public class Seeker : MonoBehaviour
{
	static readonly List<Seeker> waiting = new List<Seeker>();
	ABPath pendingPath;
	OnPathDelegate pendingCallback;

	static Seeker()
	{
		Engine.FrameEnd += AnswerAll;
		Engine.Resetting += () => waiting.Clear();
	}

	public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
	{
		ABPath p = new ABPath();
		p.startPoint = start;
		p.endPoint = end;
		if (pendingPath != null)
		{
			pendingPath.error = true;
		}
		pendingPath = p;
		pendingCallback = callback;
		if (!waiting.Contains(this))
		{
			waiting.Add(this);
		}
		return p;
	}

	static void AnswerAll()
	{
		Seeker[] now = waiting.ToArray();
		waiting.Clear();
		foreach (Seeker s in now)
		{
			ABPath p = s.pendingPath;
			OnPathDelegate callback = s.pendingCallback;
			s.pendingPath = null;
			s.pendingCallback = null;
			if (s == null || p == null)
			{
				continue;
			}
			p.vectorPath.Add(p.startPoint);
			p.vectorPath.Add(p.endPoint);
			if (callback != null)
			{
				callback(p);
			}
		}
	}
}

/// The pathfinding system's scene object. With no graph here, UpdateGraphs has nothing to
/// rebuild and does nothing. active is the AstarPath that last woke in the scene, or, when the
/// scene has none, a scene-less one so that the graph calls still have a receiver.
public class AstarPath : MonoBehaviour
{
	static AstarPath current;
	static AstarPath sceneless;

	static AstarPath()
	{
		Engine.Resetting += () => current = null;
	}

	public static AstarPath active
	{
		get
		{
			if (current != null)
			{
				return current;
			}
			if (sceneless == null)
			{
				sceneless = new AstarPath();
			}
			return sceneless;
		}
	}

	void Awake()
	{
		current = this;
	}

	void OnDestroy()
	{
		if (ReferenceEquals(current, this))
		{
			current = null;
		}
	}

	public void UpdateGraphs(Bounds bounds)
	{
	}

	public void UpdateGraphs(Bounds bounds, float delay)
	{
	}
}
