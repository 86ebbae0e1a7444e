using UnityEngine;

/// <summary>
/// Only holds a reference to the archery object. It has no behaviour of its own.
/// </summary>
public class CamHandler : MonoBehaviour
{
	
	public	GameObject	archeryObj;	
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
