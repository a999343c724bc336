/*
 * Empty component; its Start and Update do nothing.
 */
using UnityEngine;

public class Maps : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
