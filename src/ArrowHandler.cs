/*
 * Drives one fired arrow. On Start it lowers the arrow count, adds a Rigidbody with a relative
 * acceleration whose forward part grows with the bow number, and detaches the arrow from the bow.
 * It schedules release of the follow camera after 3 s and destroys itself after 6 s. On the first
 * collision it releases camObj to trail the impact point, breaks bottles and freezes the arrow;
 * hitting something tagged "Collider" instead plays a ricochet sound and destroys the arrow.
 * OnDestroy asks GameManager to check for level failure.
 */
using UnityEngine;
using System.Collections;

public class ArrowHandler : MonoBehaviour
{
	
	private	Rigidbody	_rigidbody;
	
	private	GameObject	GameM;
	
	private	bool	isUnParent;
	
	private	Vector3	followPosition;
	private	GameObject	hitObj;
	public	GameObject	camObj;
	public	GameObject	hitEffect;
	
	private	bool	isHited;
	
	private	GameObject	dummyObj;
	// Use this for initialization
	void Start ()
	{
		GameManager.instance.noOfArrowAvailable--;
		GameManager.instance.UpageNoOfArrow();
		_rigidbody=gameObject.AddComponent<Rigidbody>();
		// Forward part is 10 + (bow - 1) * 2, for example 10 for bow 1 and 14 for bow 3.
		_rigidbody.AddRelativeForce(0, -1100, 10+((GameData.GetPlayerBow()-1)*2), ForceMode.Acceleration);
		
		
		// Detaches after the force is added, so the arrow no longer moves with the bow.
		transform.parent=null;
		
		Invoke("UnParentAndDestroy",3);
		
		Destroy(gameObject,6);
	}
	
	public 	void	UnParentAndDestroy(){
		// Runs once; a collision also sets isUnParent, so the 3 s call does nothing after a hit.
		if(isUnParent)
		{
			return;
		}
		isUnParent=true;
		
		camObj.transform.parent=null;
		Destroy(camObj,5);
		
	}
	IEnumerator ResetTime(){
		yield return new WaitForSeconds(1.2f);
		Time.timeScale=1;
	}
	// Update is called once per frame
	void Update()
	{
		
		// Once detached, the camera eases toward 2 units up and 5 back from followPosition, which
		// stays the zero vector until a collision sets it.
		if(camObj && camObj.transform.parent==null){
			camObj.transform.position=Vector3.Lerp(camObj.transform.position,followPosition + new Vector3(0,2,-5),Time.deltaTime*0.8f);
			
			if(dummyObj){
				camObj.transform.LookAt(dummyObj.transform);
			}
		}	
	}
	void OnCollisionEnter(Collision col)
	{
		// Only the first collision counts.
		if(isHited){
			return;
		}
		isHited=true;
		if(col.transform.tag == "Collider"){
			GameObject ricochetSound=Instantiate(Resources.Load("UnHit"))as GameObject;
			ricochetSound.transform.position=Camera.main.transform.position;
			Destroy(ricochetSound,2);
			// Destroy takes effect at the end of the frame, so the steps below still run.
			Destroy(gameObject);
		}	
		
		isUnParent=true;
		followPosition=transform.position;
		dummyObj=new GameObject("dummy");
		dummyObj.transform.position=transform.position;
		Destroy(dummyObj,5);
		hitObj=col.gameObject;
		camObj.transform.parent=null;
		
		Destroy(camObj,5);
		
		
		// Any tag containing "Bottle" must carry a BottleSplitHandler.
		if(col.gameObject.tag.Contains("Bottle")){
			col.gameObject.GetComponent<BottleSplitHandler>().SplitTheBottle();
		}
		
		// Kinematic with no gravity, so the arrow stays where it hit.
		_rigidbody.isKinematic=true;
		_rigidbody.useGravity=false;
	}
	void SlowDownAnimation(GameObject obj){
		if(obj.transform.parent && obj.transform.root.GetComponent<Animator>()){
			obj.transform.root.GetComponent<Animator>().speed=0.3f;
		}
	}
	IEnumerator LoadEffectAndDestroyObj(GameObject col){
		yield return new WaitForSeconds(0.58f);
		GameObject hitSound=Instantiate(Resources.Load("Hit"))as GameObject;
		hitSound.transform.position=GameObject.FindWithTag("Cam1").transform.position;
		Destroy(hitSound,2);
		print("Obj Hit");
		_rigidbody.velocity=Vector3.zero;
		_rigidbody.isKinematic=false;
		_rigidbody.useGravity=true;
		
		GameObject _hitEffect=Instantiate(hitEffect);
		
		_hitEffect.transform.position=col.transform.position;
		
		Destroy(_hitEffect,2);
		
		
		
		Destroy(col.gameObject);
		if(col.transform.parent){
			Destroy(col.transform.parent.gameObject);
		}
	}
	
	/// <summary>
	/// Runs on the 6 s timeout and after a ricochet alike.
	/// </summary>
	void OnDestroy()
	{
		
		GameManager.instance.CheckForLevelFailedByArrow();
	}
	
	
	void splitApple(GameObject apple){
		
	}
}
