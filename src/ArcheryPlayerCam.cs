using UnityEngine;

public class ArcheryPlayerCam : MonoBehaviour
{
	
	//to trace target
	
	public static float distance = 0.5f;

	public static float height;

	public static int farStyleNo; 

	public Transform target;
	
	public GameObject target1;
	
	public float heightDamping = 2.0f;

	public float rotationDamping = 3.0f;

	private	bool	noAccess;

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		
		// Does nothing unless noAccess is true.
		if(!noAccess){
			return;
		}
		if(Time.timeScale<1){
			
			// The time scale creeps back toward 1 by 0.001 per frame, so going from 0.3 to 1 takes
			// 700 frames.
			Time.timeScale+=0.001f; 
		}
				
			transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime*1.2f);
			
			float wantedRotationAngle = target.eulerAngles.y;

			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;

			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

			// Damp the height
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
			
			// Always look at the target's parent
			transform.LookAt(target.parent.gameObject.transform);
		
	}
	
	private void 	ResetTime(){
	}
	
	private void LoadMenu(){
		
		target=target1.transform;
		
	}
	
	
}
