/*
 * Spins the object about its local up axis at half a degree per second.
 */
using System;
using UnityEngine;

[Serializable]
public class PlanetRotation : MonoBehaviour
{
	public PlanetRotation()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(Vector3.up * -0.5f * Time.deltaTime);
	}
}
