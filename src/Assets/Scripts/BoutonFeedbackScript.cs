/*
 * Gives a clickable object press feedback: black on mouse down, white on release or exit.
 */
using System;
using UnityEngine;

[Serializable]
public class BoutonFeedbackScript : MonoBehaviour
{
	public BoutonFeedbackScript()
	{
	}

	public virtual void OnMouseEnter()
	{
	}

	public virtual void OnMouseExit()
	{
		// Resets to white whatever the material's colour was before the press.
		renderer.material.color = Color.white;
	}

	public virtual void OnMouseOver()
	{
	}

	public virtual void OnMouseUp()
	{
		renderer.material.color = Color.white;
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
