/*
 * Toggles a game-wide pause when a click's ray hits a collider tagged "Pause". It shares the state
 * through the static flag and Time.timeScale.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseScript : MonoBehaviour
{
	[NonSerialized]
	public static bool pause;

	public PauseScript()
	{
	}

	public virtual void Start()
	{
		// Resets to running on scene start, so a scene loaded while paused does not stay frozen.
		Time.timeScale = 1f;
		pause = false;
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit) && hit.collider.tag == "Pause")
			{
				if (Time.timeScale != 0f)
				{
					Time.timeScale = 0f;
					pause = true;
				}
				else
				{
					Time.timeScale = 1f;
					pause = false;
				}
			}
		}
	}
}
