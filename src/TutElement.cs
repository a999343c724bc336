/*
 * A tutorial step: Activate shows the optional linked object, waits timeToNext seconds in a
 * coroutine, then asks FirstTut.instance to advance to the next step.
 */
using UnityEngine;
using System.Collections;

public class TutElement : MonoBehaviour
{

	public int index ;
	public GameObject activateObject;
	public float timeToNext = 4f;
	public void ActivateObject(){
        if(activateObject)
        {
            activateObject.SetActive(true);
        }
	}

	public IEnumerator NextElement(){
		yield return new WaitForSeconds(timeToNext);
		Next();
	}
	public virtual void Next(){
		FirstTut.instance.Next();
	}

	public virtual void Disable(){
		gameObject.SetActive(false);
	}
		
	public virtual void Activate(){
		ActivateObject();
		// Starting the coroutine by its name string lets it be stopped by that same name.
		StartCoroutine("NextElement");
	}

}
