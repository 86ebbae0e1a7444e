/*
 * Follows target from behind: each frame it eases its yaw and height toward the target's, places
 * itself distance units back along that yaw, and looks at the target. distance and height are
 * static, so every MenuCam shares them. LoadGunSelection and LoadMenu switch target to target2 or
 * target1.
 */
using UnityEngine;

public class MenuCam : MonoBehaviour
{
	public Transform target;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public static float distance = 2f;
	public static float height = 0f;
	public static int farStyleNo;
	public GameObject target1;
	public GameObject target2;
	public GameObject target3;

	// Use this for initialization
	void Start()
	{
	}

	void Update()
	{
		if (!target)
			return;

		float wantedRotationAngle = target.eulerAngles.y;

		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;

		float currentHeight = transform.position.y;

		// The lerp factor is damping times frame time; at 60 fps a rotationDamping of 3 closes
		// about 5% of the remaining angle each frame.
		currentRotationAngle =
			Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		Vector3 vec = transform.position;

		vec.y = currentHeight;

		transform.position = vec;

		transform.LookAt(target);
	}

	void LoadGunSelection()
	{
		target = target2.transform;
	}

	void LoadMenu()
	{
		target = target1.transform;
	}
}
