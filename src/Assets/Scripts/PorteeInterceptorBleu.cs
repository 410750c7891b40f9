/*
 * Same range trigger as the blue unit's, but it draws shots from the blue interceptor pool; an
 * enemy-tagged collider entering starts a burst of nombreDeTir shots if none is running.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class PorteeInterceptorBleu : MonoBehaviour
{
	public int nombreDeTir;
	
	[HideInInspector]
	public bool fire;
	[HideInInspector]
	public GameObject GamePool;
	
	private Transform myTransform;
	
	public void Awake()
	{
		GamePool = GameObject.Find("Game Pool");
		myTransform = this.gameObject.transform;
		fire = false;
	}

	/// <summary>
	/// fire stays true through the burst, blocking new bursts. Shots after the first wait 0.5
	/// seconds each, and a shot is dropped when no pooled object is inactive.
	/// </summary>
	public IEnumerator Attaquer(int nombre)
	{
		for (int i = 0; i < nombre; i++)
		{
			if (fire == true)
			{
				yield return new WaitForSeconds(0.5f);
			}
			fire = true;
			GameObject[] pool = GamePool.GetComponent<GamePoolScript>().pool_shoot_interceptor_bleu;
			for (int k = 0; k < pool.Length; k++)
			{
				if (!pool[k].activeSelf)
				{
					pool[k].transform.position = myTransform.position;
					pool[k].transform.rotation = myTransform.rotation;
					pool[k].SetActive(true);
					break;
				}
			}
		}
		fire = false;
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if (!fire && (other.tag.StartsWith("Fighter") || other.tag.StartsWith("Interceptor") || other.tag.StartsWith("Bomber") || other.tag.StartsWith("Mothership")) && !other.tag.EndsWith("Bleu"))
		{
			StartCoroutine(Attaquer(nombreDeTir));
		}
	}
	
	public void Main()
	{
	}
}
