/*
 * After 2 s, places the object under pos's "mixamorig:Hips" child horizontally, at pos's own
 * height; from 2.5 s it scales to 240 over 2 s.
 */
using UnityEngine;

public class BlootSplatHandler : MonoBehaviour
{
	
	public	GameObject	pos;
	
	// Use this for initialization
	void Start ()
	{
		Invoke("SetPosition",2);
		
		iTween.ScaleTo(gameObject,iTween.Hash("x",240,"y",240,"z",240,"time",2,"delay",2.5f,"easetype", iTween.EaseType.easeOutQuint));
		
		
		
		
		
	}
	
	void  SetPosition(){
		
		Vector3 dummyPos=new Vector3(pos.transform.Find("mixamorig:Hips").transform.position.x,pos.transform.position.y,pos.transform.Find("mixamorig:Hips").transform.position.z);
		gameObject.transform.position=dummyPos;	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
