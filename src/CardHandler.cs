/*
 * Sets the Animator integer "Index" to -1 or 1: on this object's own Animator to start reverse or
 * forward, and on every animator in tires to move them.
 */
using UnityEngine;

public class CardHandler : MonoBehaviour {

	// Use this for initialization
	public Animator[] tires;
	void Start () {
	
	}
	
	public void StartReverse(){
		GetComponent<Animator>().SetInteger("Index",-1);
	}

	public void StartForward(){
    	 GetComponent<Animator>().SetInteger("Index",1);
	}

	public void MoveForward(){
	for(int i=0;i<tires.Length;i++)
		{
    	 tires[i].SetInteger("Index",1);
		}
	}

    public void MoveBackWard(){
    	for(int i=0;i<tires.Length;i++)
    	{
    		tires[i].SetInteger("Index",-1);
    	}
    }
	// Update is called once per frame
	void Update () {
	
	}
}
