using System;
using UnityEngine;
using Random=UnityEngine.Random;


/// <summary>
/// Fait tourner le bouclier de la mothership sur lui-même.
/// </summary>
[Serializable]
public class BouclierRotation : MonoBehaviour
{
    public int SpeedRotation; // La vitesse t le sens de rotation de la bouclier
	
    private Transform myTransform;

    /// <summary>
    /// Initialise la position du bouclier.
    /// </summary>
    public void Start()
    {
        myTransform = this.gameObject.transform; // Transform du bouclier
    }

    /// <summary>
    /// Est appelée chaque frame.
    /// Fait tourner le bouclier sur lui-même.
    /// </summary>
    public void Update()
    {
        // Degrees per second about the local Y axis. The sign of SpeedRotation sets the direction,
        // so 90 gives a quarter turn each second.
        myTransform.Rotate(Vector3.up * SpeedRotation * Time.deltaTime);
    }
}
