using UnityEngine;
using System.Collections;

public class EnableRigidbody : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		
	
		StartCoroutine(EnableGravity());
	}
	
	IEnumerator EnableGravity(){
	
	// Gravity turns on 2 s after start. A Rigidbody must be on this same object.
	yield return new WaitForSeconds(2);
		GetComponent<Rigidbody>().useGravity=true;
		
	}
	
	
	// Update is called once per frame
	void Update ()
	{
	
		
	}
	
	void OnCollisionEnter(Collision col)
	{
	}
}
