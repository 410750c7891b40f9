using UnityEngine;
using System.Collections;
using System;
using Boo.Lang.Runtime;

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

	public IEnumerator Attaquer(int nombre)
	{
		for (int i = 0; i < nombre; i++)
		{
			if (fire == true)
			{
				yield return new WaitForSeconds(0.5f);
			}
			fire = true;
		}
	}
	
	public void Main()
	{
	}
}
