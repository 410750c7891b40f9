/*
 * Once level 3 is fully streamed (progress 1), waits two seconds and loads it. launched is set at
 * coroutine start, so this happens only once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingScreenScript : MonoBehaviour
{
	private bool	launched;
	
	public virtual void Start()
	{	
		launched = false;
	}
	
	public virtual void Update()
	{
		if (!launched && Application.GetStreamProgressForLevel(3) == 1)
			StartCoroutine(launch ());
	}
	
    public virtual System.Collections.IEnumerator launch()
    {
        launched = true;
		
		yield return new WaitForSeconds (2);
		
		Application.LoadLevel (3);
    }
}
