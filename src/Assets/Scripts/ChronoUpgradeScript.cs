using System;
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ChronoUpgradeScript : MonoBehaviour
{
	//
	// Script qui permet d'augmenter les degats du nuke a partir de l'upgrade s'il est installe bien sur
	//
	[System.NonSerialized]
	public static int tempsUpgrade;
	private bool augmentation;
	// Use this for initialization
	public virtual void  Start()
	{
		tempsUpgrade = 30;
		augmentation = true;
	}

	// Update is called once per frame
	public virtual void  Update()
	{
		if (augmentation == true)
		{
			augmentation = false;
			StartCoroutine_Auto(Production());
		}
	}

	/// <summary>
	/// Shared static countdown: 30, 29, ... 1, then back to 30, one step per second, so a cycle
	/// lasts 30 seconds. Every running instance ticks the same counter.
	/// </summary>
	public virtual IEnumerator  Production()
	{
		//
		// Nuke ameliore apres 30 secondes
		//
		yield return new WaitForSeconds(1);
		if (tempsUpgrade == 1)
		{
			tempsUpgrade = 30;
		}
		else
		{
			tempsUpgrade--;
		}
		augmentation = true;
	}
}
