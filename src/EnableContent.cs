using UnityEngine;

public class EnableContent : MonoBehaviour
{
	
	public	GameObject	objToActive;
	// Use this for initialization
	void Awake ()
	{
		objToActive.SetActive(true);
	}
}
