/*
 * Picks one of three child skinned meshes at random, shows only that one, and records a matching
 * ragdoll name.
 */
using UnityEngine;

public class FatyGuyStaticHolder : MonoBehaviour {
	
	public	bool	isDie;
	
	/// <summary>
	/// Fixed at three to match the three Find calls below.
	/// </summary>
	GameObject[]	meshObj=new GameObject[3];

	[SerializeField]
	public string  ragdollname= string.Empty;

	// Use this for initialization
	void Start () {
		
		meshObj[0]=transform.Find("fatyGuy").gameObject;
		meshObj[1]=transform.Find("fatyGuy 1").gameObject;
		meshObj[2]=transform.Find("fatyGuy 2").gameObject;
		
		for(int i=0;i<meshObj.Length;i++){
			meshObj[i].GetComponent<SkinnedMeshRenderer>().enabled=false;
			}
		int currentrag=Random.Range(0,meshObj.Length);
		meshObj[currentrag].GetComponent<SkinnedMeshRenderer>().enabled=true;
		print("Its Change");

		SetCurrentRagdollName(currentrag);
	}

	void SetCurrentRagdollName (int val)
	{
		// For example, mesh index 2 gives "FatyGuyRadDoll2".
		ragdollname="FatyGuyRadDoll"+val;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
