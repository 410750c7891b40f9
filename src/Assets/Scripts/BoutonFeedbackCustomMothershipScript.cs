/*
 * Gives a clickable object press feedback: its material turns black on mouse down and returns to
 * the colour it had at Start on release or when the pointer leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class BoutonFeedbackCustomMothershipScript : MonoBehaviour
{
	private Color colorStart;

	public BoutonFeedbackCustomMothershipScript()
	{
	}

	public virtual void Start()
	{
		// OnMouseExit and OnMouseUp restore this stored colour, so it must be read before any
		// click changes the material.
		colorStart = renderer.material.color;
	}

	public virtual void OnMouseEnter()
	{
	}

	public virtual void OnMouseExit()
	{
		renderer.material.color = colorStart;
	}

	public virtual void OnMouseOver()
	{
	}

	public virtual void OnMouseUp()
	{
		renderer.material.color = colorStart;
	}

	public virtual void OnMouseDown()
	{
		renderer.material.color = Color.black;
	}

	public virtual void OnMouseDrag()
	{
	}

	public virtual void OnMouseUpAsButton()
	{
	}
}
