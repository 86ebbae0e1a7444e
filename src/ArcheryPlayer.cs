/*
 * Each frame, unless the game is paused, reads the mouse axes into an aim direction, runs the bow
 * draw-and-release logic, then turns the spine. Pressing the left button shows the arrow held in
 * the hand and sets the Animator "Index" to 1. Releasing it while layer 0 is in "BowInstant"
 * spawns an "Arrow" prefab at arrowInstPoint and sets Index 2; any other release cancels back to
 * 0. HandleBody adds mouse input and optional noise to yaw and pitch targets, eases the shown
 * angles toward them, clamps them, and applies them on top of the spine's starting pose. The
 * static outOfCam flag blocks only the firing logic; aiming still runs.
 */
using UnityEngine;

public class ArcheryPlayer : MonoBehaviour {
	
	
	
	
	private Animator currentAnim;

	public GameObject[] camParent;
	public GameObject[] cams;
	public AnimatorStateInfo stateInfo;
	/// <summary>
	/// True from a press that started a draw until that button is released, whether the release
	/// fires or cancels.
	/// </summary>
	private bool ispress;
	public GameObject arrowInstPoint;
	private int pressSecond;

	public GameObject arrowDummyinHand;
	
	
	
	private	GameObject	loadBow;
	private	GameObject	releaseArrow;
	
	public static bool outOfCam;
	
	public GameObject aimingObj;
	private	Vector3 startpos;
	private	Vector3 currentpos;
	
	
	[HideInInspector]
	public	Vector3	direction;
	[HideInInspector]
	public	float	sensitivityXMult = 1;
	[HideInInspector]
	public	float	sensitivityYMult = 1;
	
	/// <summary>
	/// Change in the spine's world Euler angles since the previous HandleBody, written once per
	/// frame; it can jump by about 360 when an angle wraps.
	/// </summary>
	[HideInInspector]
	public	Vector3	rotationDif;
	/// <summary>
	/// Change in the spine's local position since the previous HandleBody.
	/// </summary>
	[HideInInspector]
	public	Vector3	positionDif;
	
	// CAMERA STARTS HERE
	
	public GameObject spineObj;
	
	
	/// <summary>
	/// Spine local rotation captured in Start; yaw and pitch are multiplied onto it, so zero angles
	/// leave the spine in its authored pose.
	/// </summary>
	private Quaternion originalRotation;
	private Quaternion localCameraRotationTemp;
	private Vector3 localCameraRotationOffset;
	
	private Vector3 localCameraPositionTemp;
	
	
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	/// <summary>
	/// Smoothing divisor: each frame the shown angle closes 1/delayMouse of the gap to its target,
	/// so 3 closes a third.
	/// </summary>
	public float delayMouse = 3.0f;
	
	
	
	
	private Vector3 lastRotation;
	private Vector3 lastPosition;
	
	
	public  bool Noise = false;
	public	float	noiseX=0.1f;
	public	float	noiseY=0.1f;
	private	Vector2	mouseDirection;
	private	float	noisedeltaX;
	private	float	noisedeltaY;
	
	
	/// <summary>
	/// Extra pitch added in HandleBody that decays toward 0.
	/// </summary>
	private	float	stunY;
	
	
	/// <summary>
	/// breathHolderVal eases toward this by 1/100 per frame and scales the noise added to aim.
	/// </summary>
	private	float	breathHolderValtarget;
	private	float	breathHolderVal;
	
	
	
	private float rotationX = 0F;
	private float rotationY = 0F;
	/// <summary>
	/// Targets that build up from input; rotationX and rotationY chase them.
	/// </summary>
	private	float	rotationXtemp = 0F;
	private	float	rotationYtemp = 0F;
	
	
	
	void Start () {
		// These values replace whatever sensitivities the inspector holds.
		sensitivityX=0.8f;
		sensitivityY=0.8f;
		loadBow=GameObject.Find("LoadBow");
		releaseArrow=GameObject.Find("ReleaseBow");
		EnableBow();
		arrowDummyinHand=Instantiate(Resources.Load("arrowDummyinHand"))as GameObject;
		// The held arrow hangs off the grandparent of arrowInstPoint but takes its position and
		// local rotation from arrowInstPoint's parent.
		arrowDummyinHand.transform.parent=arrowInstPoint.transform.parent.transform.parent;
		
		arrowDummyinHand.transform.position=arrowInstPoint.transform.parent.transform.position;
		arrowDummyinHand.transform.localRotation=arrowInstPoint.transform.parent.transform.localRotation;
		currentAnim = GetComponent<Animator>();
		ispress=false;
		
		
		// CAMERA STARTS HERE
		originalRotation = spineObj.transform.localRotation;
		localCameraRotationTemp=spineObj.transform.localRotation;
		
		
		
		
	}
	
	void EnableBow(){
		// The bow object is looked up by "bow" plus the saved bow number; if none exists, nothing
		// is shown.
		if(GameObject.Find("bow"+GameData.GetPlayerBow())){
			GameObject.Find("bow"+GameData.GetPlayerBow()).GetComponent<MeshRenderer>().enabled=true;
		}
	}
	
	
	void HandleArcheryMachine ()
	{
		
		if(outOfCam)
			return;
		
		stateInfo=currentAnim.GetCurrentAnimatorStateInfo(0);
		
		// A time scale below 0.1 blocks new draws.
		if(Input.GetMouseButtonDown(0) && (!ispress) && Time.timeScale>=0.1f)
		{
			arrowDummyinHand.SetActive(true);
			AudioSource.PlayClipAtPoint(Resources.Load("BowReady")as AudioClip, GameObject.FindWithTag("Cam1").transform.position);
			currentAnim.SetInteger("Index",1);
			ispress=true;
		}
		// Firing needs layer 0 to be in the "BowInstant" state and Index not already 2; an earlier
		// release falls through to the cancel branch below.
		if(Input.GetMouseButtonUp(0)&& ispress && (currentAnim.GetInteger("Index")!=2) && Time.timeScale>=0.1f &&  (stateInfo.IsName("BowInstant")))
			
		{
			arrowDummyinHand.SetActive(false);
			
			currentAnim.SetInteger("Index",2);
			AudioSource.PlayClipAtPoint(Resources.Load("ArcherySpawn")as AudioClip, GameObject.FindWithTag("Cam1").transform.position);
			GameObject _arrow=Instantiate(Resources.Load("Arrow"))as GameObject;
			_arrow.name="Arrow";
			_arrow.transform.parent=arrowInstPoint.transform.parent.transform;
			_arrow.transform.rotation=arrowInstPoint.transform.rotation;
			_arrow.transform.position=arrowInstPoint.transform.position;
			pressSecond=0;
			ispress=false;
			
			// The held arrow reappears 1.2 s after a shot.
			Invoke("EnableDummyArrowAgain",1.2f);
		}
		else if(Input.GetMouseButtonUp(0) && ispress)
		{
			
			
			
			currentAnim.SetInteger("Index",0);
			arrowDummyinHand.SetActive(false);
			ispress=false;
			
		}
		
		
		
	}
	
	
	void EnableDummyArrowAgain(){
		arrowDummyinHand.SetActive(true);
	}
	
	void HandleAiming ()
	{
		if(Input.GetMouseButton(0) && ispress)
		{	
		}
	}
	
	void CheckLeft(){
		// Nudges aimingObj by 0.001 world units per call while the pointer is more than 50 px left
		// of startpos.
		if(Input.mousePosition.x<startpos.x - 50){
			aimingObj.transform.position=new Vector3(aimingObj.transform.position.x -0.001f,aimingObj.transform.position.y,aimingObj.transform.position.z);
			
		}
	}
	void CheckRight(){
		if(Input.mousePosition.x > startpos.x + 50){
			aimingObj.transform.position=new Vector3(aimingObj.transform.position.x +0.001f,aimingObj.transform.position.y,aimingObj.transform.position.z);
			
		}
	}
	
	// CAMERA STARTS HERE
	void HandleBody(){
		// Eases stunY toward 0 by 1/20 per frame, for example 10, then 9.5, then 9.025.
		stunY+= (0-stunY)/20;
		if(Noise){
			// Random.Range with ints excludes the max, so the factor runs from -2 to 1.8 in steps
			// of 0.2; the result is eased in at 1/100 per frame.
			noisedeltaX+= ( (Mathf.Cos(Time.time) * Random.Range(-10,10)/5f * noiseX)-noisedeltaX)/100;
			noisedeltaY+= ( (Mathf.Sin(Time.time) * Random.Range(-10,10)/5f * noiseY)-noisedeltaY)/100;
			
		}
		else
		{
			noisedeltaX=0;
			noisedeltaY=0;
			
		}
		
		rotationXtemp += mouseDirection.x * sensitivityX * sensitivityXMult + noisedeltaX*(breathHolderVal);
		rotationYtemp += mouseDirection.y * sensitivityY * sensitivityYMult  + noisedeltaY*(breathHolderVal);
		// Example: target 9, shown 0, delayMouse 3 gives 3 this frame.
		rotationX+=(rotationXtemp - rotationX)/delayMouse;
		rotationY+=(rotationYtemp - rotationY)/delayMouse;
		
		
		// Crossing ±360 resets both the shown yaw and its target to 0.
		if(rotationX>=360){
			rotationX=0;
			rotationXtemp=0;
		}
		if(rotationX<=-360){
			
			rotationX=0;
			rotationXtemp=0;
		}
		
		
		rotationX = ClampAngle (rotationX, minimumX, maximumX);
		rotationY = ClampAngle (rotationY, minimumY, maximumY);
		// The pitch target is clamped too, so input cannot push it past the limits while the shown
		// value lags.
		rotationYtemp = ClampAngle (rotationYtemp, minimumY, maximumY);
		
		
		
		Quaternion yQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
		Quaternion xQuaternion = Quaternion.AngleAxis (rotationY + stunY, Vector3.left);
		
		spineObj.transform.localRotation= originalRotation * yQuaternion * xQuaternion;
		
		
		breathHolderVal += (breathHolderValtarget - breathHolderVal)/100;
		
		
		// Targets are reset to the shown angles, so each frame's input moves aim by only
		// 1/delayMouse of itself: input 3 with delay 3 turns 1 degree, and the rest is dropped.
		rotationXtemp = rotationX;
		rotationYtemp = rotationY;
		
		
		
		rotationDif = spineObj.transform.rotation.eulerAngles - lastRotation;
		positionDif = spineObj.transform.localPosition - lastPosition;
		lastRotation = spineObj.transform.rotation.eulerAngles;
		lastPosition = spineObj.transform.localPosition;
		
		
		
		
		
		
	}
	
	
	
	/// <summary>
	/// Wraps once by 360, then clamps; for example 370 with limits ±360 becomes 10.
	/// </summary>
	private static float ClampAngle (float angle, float min, float max) {
		if (angle < -360f)
			angle += 360f;
		if (angle > 360f)
			angle -= 360f;
		return Mathf.Clamp (angle, min, max);
	}
	
	
	/// <summary>
	/// Stores the direction that the next HandleBody uses.
	/// </summary>
	public	void	Aim(Vector2 direction)
	{
		mouseDirection=direction;
	}
	
	// Update is called once per frame
	void Update () {
		
		// While paused, no input is read and the spine is not moved.
		if (GameManager.instance.pauseGame == true) {
			return;
		}
		
		
		
		// Mouse Y is negated before it becomes pitch input.
		Aim (new Vector2 (CrossPlatformInput.GetAxis ("Mouse X"), (-1f * CrossPlatformInput.GetAxis ("Mouse Y"))));
		HandleArcheryMachine ();
		HandleAiming ();
		HandleBody();
	}
	
	void FixedUpdate () {
		
	}
	
}
