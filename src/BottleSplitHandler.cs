/*
 * Breaks a bottle once, either when an arrow calls SplitTheBottle or when something tagged "Stone"
 * collides with it or enters its trigger. It detaches and hides the bottle, gives physics to the
 * pieces and scores. It also counts the target, asks GameManager to check for level completion,
 * and spawns a hit effect and a sound.
 */
using UnityEngine;
using System.Collections;

public class BottleSplitHandler : MonoBehaviour {

	/// <summary>
	/// Guard so repeated hits do not score or count twice.
	/// </summary>
	private	bool	isSplit;

	public	GameObject	hitEffect;


	// Use this for initialization
	void Start () {
	
	}
	
	public	void	SplitTheBottle(){
	if(isSplit==false)
			{
			transform.parent=null;
			GetComponent<MeshRenderer>().enabled=false;
			isSplit=true;
			// Checks children named Split1 through Split59 and skips missing names.
			for(int i=1;i<60;i++)
			{
				if(transform.Find("Split"+i))
					{
						GameObject splitObj=transform.Find("Split"+i).gameObject;
						splitObj.AddComponent<Rigidbody>();
						splitObj.GetComponent<Rigidbody>().mass=0.1f;
						// Integer ranges: x from -5 to 4, y from 0 to 29.
						splitObj.GetComponent<Rigidbody>().AddForce(Random.Range(-5,5),Random.Range(0,30),0);
						Destroy(splitObj,2);
					}
			}
			

			GameManager.instance.GiveScore("First");
			
			
			
			
			StartCoroutine(LoadEffectAndDestroyObj(gameObject));
				GameManager.instance.noOfTargetDestroyed++;
				GameManager.instance.CheckForLevelComplete(null);
				// Pieces are still children, so they go with the bottle at 1.5 s, before their own
				// 2 s timers.
				Destroy(gameObject,1.5f);
				
		}
	}
	
	IEnumerator LoadEffectAndDestroyObj(GameObject col){
		// A zero-second wait puts the effect off to the next frame.
		yield return new WaitForSeconds(0.0f);
		
				GameObject _hitEffect=Instantiate(hitEffect);
						
				_hitEffect.transform.position=col.transform.position;
						
				Destroy(_hitEffect,2);
				
		// A missing "Sound" key returns an empty string, so the sound plays unless it is set to
		// "Off".
		if(PlayerPrefs.GetString("Sound") != "Off"){
			
				GameObject breakSound=Instantiate(Resources.Load("BottleBreakClip"))as GameObject;
				breakSound.transform.position=col.transform.position;
				
		}
							
	}


	void OnCollisionEnter(Collision col)
	{
		if(col.transform.tag == "Stone"){
		SplitTheBottle();
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.tag == "Stone"){
			SplitTheBottle();
		}
	}

	
	// Update is called once per frame
	void Update () {
		
	}
}
