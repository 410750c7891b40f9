/*
 * Gives a green interceptor its firing range: when a non-green ship enters its trigger, it fires a
 * burst of nombreDeTir pooled interceptor shots, one every 0.1 seconds. Attaquer returns an
 * enumerator whose MoveNext keeps its state between shots, and the fire flag stops a second burst
 * from starting while one is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class PorteeInterceptorVert : MonoBehaviour
{
	
	public int nombreDeTir;
	
	[HideInInspector]
	public bool fire;
	
	[HideInInspector]
	public GameObject GamePool;
	
	private Transform myTransform;
	
	public virtual void Awake ()
	{
		GamePool = GameObject.Find ("Game Pool");
		myTransform = gameObject.transform;
		fire = false;
	}
	
	public virtual IEnumerator Attaquer (int nombre)
	{
		return new PorteeInterceptorVert.AttaquerGenerator (nombre, this).GetEnumerator ();
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		// Counts only tags that start with a ship type and do not end in "Vert", so "BomberRouge"
		// fires and "BomberVert" does not.
		if (!fire && (other.tag.StartsWith ("Fighter") || other.tag.StartsWith ("Interceptor") || other.tag.StartsWith ("Bomber") || other.tag.StartsWith ("Mothership")) && !other.tag.EndsWith ("Vert")) {
			StartCoroutine (Attaquer (nombreDeTir));
		}
	}
	
	public virtual void Main ()
	{
	}
	
	[Serializable]
	internal sealed class AttaquerGenerator : GenericGenerator<WaitForSeconds>
	{
		internal int nombre;

		internal PorteeInterceptorVert self;

		public AttaquerGenerator (int nombre, PorteeInterceptorVert self_)
		{
			this.nombre = nombre;
			this.self = self_;
		}
		
		public override IEnumerator<WaitForSeconds> GetEnumerator ()
		{
			return new PorteeInterceptorVert.AttaquerGenerator.AttaquerEnumerator (this.nombre, this.self);
		}
		
		[Serializable]
		internal sealed class AttaquerEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal int i;

			internal int j;

			internal int k;

			internal int nombre;

			internal PorteeInterceptorVert self;

			public AttaquerEnumerator (int nombre, PorteeInterceptorVert self_)
			{
				this.nombre = nombre;
				this.self = self_;
			}

			public override bool MoveNext ()
			{
				// State 0 is the first call, which raises fire and resets the shot count; state 1
				// resumes after a wait and counts the shot just fired; state 2 means finished.
				switch (this._state) {
				case 2:
					return false;
				case 1:
					this.i++;
					break;
				default:
					this.self.fire = true;
					this.i = 0;
					break;
				}
				if (this.i < this.nombre) {
					GameObject[] pool = this.self.GamePool.GetComponent<GamePoolScript> ().pool_shoot_interceptor;
					// Reuses the first inactive shot, placed and turned like this trigger; if all
					// shots are active, this shot is skipped but the 0.1 s wait still counts. With
					// nombre 3, shots leave at about 0, 0.1 and 0.2 s, and fire clears around 0.3
					// s.
					for (this.k = 0; this.k < pool.Length; this.k++) {
						if (!pool [this.k].activeSelf) {
							pool [this.k].transform.position = this.self.myTransform.position;
							pool [this.k].transform.rotation = this.self.myTransform.rotation;
							pool [this.k].SetActive (true);
							break;
						}
					}
					return this.Yield (1, new WaitForSeconds (0.1f));
				}
				this.self.fire = false;
				this._state = 2;
				return false;
			}
		}
	}
}
