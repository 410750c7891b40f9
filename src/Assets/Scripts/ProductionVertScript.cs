/*
 * Spawns a fixed wave of units from this object's position as a coroutine. All fighters come
 * first, then bombers, interceptors and cruisers, each group with its own delay between units.
 * Each unit keeps its prefab's rotation and appears below the spawner. Because WaitForSeconds runs
 * on scaled time, setting Time.timeScale to 0 holds the spawning until time resumes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ProductionVertScript : MonoBehaviour
{
	public GameObject fighter;

	public GameObject bomber;

	public GameObject interceptor;

	public GameObject cruiser;

	public int nbfighter;

	public int nbbomber;

	public int nbinterceptor;

	public int nbcruiser;

	private float sens1;

	private float sens2;

	[NonSerialized]
	public static object namePath;

	public ProductionVertScript()
	{
	}

	public virtual IEnumerator Start()
	{
		int i = 0;
		float rand;
		float rand2;
		while (i < nbfighter)
		{
			// The wait comes before each spawn, so the first fighter appears after 0.5 s. With
			// nbfighter = 2 and nbbomber = 1, fighters appear at 0.5 s and 1.0 s and the bomber at
			// 5.0 s.
			yield return new WaitForSeconds(0.5f);
			rand = UnityEngine.Random.value;
			// A draw of at most 0.5 sets sens1 to 1, otherwise to -1. sens2 follows the same rule
			// from a second draw.
			if (!(rand <= 0.5f))
			{
				sens1 = -1;
			}
			else
			{
				sens1 = 1;
			}
			rand2 = UnityEngine.Random.value;
			if (!(rand2 <= 0.5f))
			{
				sens2 = -1;
			}
			else
			{
				sens2 = 1;
			}
			UnityEngine.Object.Instantiate(fighter, new Vector3(transform.position.x, transform.position.y - 5f, transform.position.z), fighter.transform.rotation);
			i++;
		}
		int j = 0;
		// A count of zero or less skips the group, so the next group starts right away.
		while (j < nbbomber)
		{
			yield return new WaitForSeconds(4f);
			rand = UnityEngine.Random.value;
			if (!(rand <= 0.5f))
			{
				sens1 = -1;
			}
			else
			{
				sens1 = 1;
			}
			rand2 = UnityEngine.Random.value;
			if (!(rand2 <= 0.5f))
			{
				sens2 = -1;
			}
			else
			{
				sens2 = 1;
			}
			UnityEngine.Object.Instantiate(bomber, new Vector3(transform.position.x, transform.position.y - 5f, transform.position.z), bomber.transform.rotation);
			j++;
		}
		int k = 0;
		while (k < nbinterceptor)
		{
			yield return new WaitForSeconds(3f);
			rand = UnityEngine.Random.value;
			if (!(rand <= 0.5f))
			{
				sens1 = -1;
			}
			else
			{
				sens1 = 1;
			}
			rand2 = UnityEngine.Random.value;
			if (!(rand2 <= 0.5f))
			{
				sens2 = -1;
			}
			else
			{
				sens2 = 1;
			}
			UnityEngine.Object.Instantiate(interceptor, new Vector3(transform.position.x, transform.position.y - 5f, transform.position.z), interceptor.transform.rotation);
			k++;
		}
		int l = 0;
		while (l < nbcruiser)
		{
			yield return new WaitForSeconds(8f);
			rand = UnityEngine.Random.value;
			if (!(rand <= 0.5f))
			{
				sens1 = -1;
			}
			else
			{
				sens1 = 1;
			}
			rand2 = UnityEngine.Random.value;
			if (!(rand2 <= 0.5f))
			{
				sens2 = -1;
			}
			else
			{
				sens2 = 1;
			}
			// Cruisers appear 1.5 units below the spawner instead of 5.
			UnityEngine.Object.Instantiate(cruiser, new Vector3(transform.position.x, transform.position.y - 1.5f, transform.position.z), cruiser.transform.rotation);
			l++;
		}
	}
}
