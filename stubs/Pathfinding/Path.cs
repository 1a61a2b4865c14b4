// Stand-in for the A* Pathfinding Project (Path, ABPath, OnPathDelegate): written from the game's calls; not Aron Granberg's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
	public delegate void OnPathDelegate(Path p);

	/// A computed path: its corner points in world space, and whether the search failed.
	public abstract class Path
	{
		public List<Vector3> vectorPath = new List<Vector3>();
		public bool error;
		readonly List<object> claimers = new List<object>();

		/// Marks the path as in use by o; claiming twice with the same object is a mistake.
		public void Claim(object o)
		{
			if (o == null)
			{
				throw new ArgumentNullException("o");
			}
			if (claimers.Contains(o))
			{
				throw new ArgumentException("You have already claimed the path with that object (" + o + ").");
			}
			claimers.Add(o);
		}

		/// Ends o's use of the path; releasing without a claim is a mistake.
		public void Release(object o)
		{
			if (!claimers.Remove(o))
			{
				throw new ArgumentException("You are releasing a path which is not claimed by that object (" + o + ").");
			}
		}
	}

	/// A path from one point to another.
	public class ABPath : Path
	{
		public Vector3 startPoint;
		public Vector3 endPoint;
	}
}
