/*
 * Pulses this object's light without end: a coroutine raises its range by 1 every temps seconds
 * until it reaches 15, then lowers it to 1. Update starts a new pulse whenever animRunning is
 * false.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LightMainTitleScript : MonoBehaviour
{
	public	float	temps;
	
	private bool	animRunning;
	
	public virtual void Start()
	{	
		animRunning = false;
	}
	
	public virtual void Update()
	{
		if (!animRunning)
			StartCoroutine(UpLight(temps));
		return;
    }
	
	
    public virtual System.Collections.IEnumerator UpLight(float tps)
    {
        animRunning = true;
		
		while (gameObject.light.range < 15)
		{
			yield return new WaitForSeconds(tps);
			gameObject.light.range = gameObject.light.range + 1;
		}
		while (gameObject.light.range > 1)
		{
			yield return new WaitForSeconds(tps);
			gameObject.light.range = gameObject.light.range - 1;
		}
		
        animRunning = false;
    }
}
