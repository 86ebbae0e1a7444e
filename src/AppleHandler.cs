using UnityEngine;

public class AppleHandler : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Matches on the exact object name, so a renamed or cloned arrow (such as "Arrow(Clone)") is
    /// not counted.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "Arrow")
        {
            Debug.Log("Its Hits");
        }
    }
}
