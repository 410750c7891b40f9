/*
 * Moves this object back and forth along its local x axis without end. A coroutine steps x by
 * vitesse every temp seconds up to posFinish.x, then back down past posStart.x, and Update starts
 * a new round whenever animRunning is false.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LampTranslateScript : MonoBehaviour
{
	public	Vector3		posStart;
	public	Vector3		posFinish;
	public	float		vitesse;
	public	float		temp;
	
	private bool		animRunning;
	
	public virtual void Start()
	{	
		animRunning = false;
	}
	
	public virtual void Update()
	{
		if (!animRunning)
			StartCoroutine(MoveLight(temp));
		return;
    }
	
	
    public virtual System.Collections.IEnumerator MoveLight(float tps)
    {
        // Set before the first yield, so Update sees it at once and never starts a second
        // coroutine alongside this one.
        animRunning = true;
		
		while (gameObject.transform.localPosition.x < posFinish.x)
		{
			yield return new WaitForSeconds(tps);
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + vitesse, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
		}
		while (gameObject.transform.localPosition.x > posStart.x)
		{
			yield return new WaitForSeconds(tps);
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - vitesse, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
		}
		
        animRunning = false;
    }
}
