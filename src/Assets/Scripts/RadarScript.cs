/*
 * Starts this object moving along the iTween path named "PathRadar" when the scene begins.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class RadarScript : MonoBehaviour
{
	public RadarScript()
	{
	}

	public virtual void Start()
	{
		PathFinding();
	}

	public virtual void PathFinding()
	{
		Hash args = new Hash();
		args.Add("path", iTweenPath.GetPath("PathRadar"));
		args.Add("axis", "y");
		args.Add("movetopath", true);
		args.Add("EaseType", "linear");
		args.Add("looptype", "loop");
		// A full pass takes 4 seconds at constant speed and then restarts.
		args.Add("time", 4);
		iTween.MoveTo(gameObject, args);
	}
}
