/*
 * Hides the three child skinned meshes and shows one at random; meshObj must have at least three
 * slots.
 */
using UnityEngine;

public class DressChanger : MonoBehaviour
{
	
	public	GameObject[]	meshObj;
	
	// Use this for initialization
	void Start ()
	{
		meshObj[0]=transform.Find("fatyGuy").gameObject;
		meshObj[1]=transform.Find("fatyGuy 1").gameObject;
		meshObj[2]=transform.Find("fatyGuy 2").gameObject;
		
		for(int i=0;i<meshObj.Length;i++){
			meshObj[i].GetComponent<SkinnedMeshRenderer>().enabled=false;
		}
		// Integer Random.Range excludes the max, giving 0 to Length-1.
		meshObj[Random.Range(0,meshObj.Length)].GetComponent<SkinnedMeshRenderer>().enabled=true;
		print("Its Change");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
