using UnityEngine;

/// <summary>
/// Copies the target's world position every frame, so this object follows fixedTo without being
/// parented to it.
/// </summary>
public class FixedTo : MonoBehaviour {

	// Use this for initialization
	public GameObject fixedTo;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	  transform.position = fixedTo.transform.position;
	}
}
