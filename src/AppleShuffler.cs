/*
 * Moves each object tagged Apple vertically to the height of the next placement point with iTween,
 * counts the points used in placeone, and resets that count two seconds later.
 */
using UnityEngine;

public class AppleShuffler : MonoBehaviour {

    public GameObject[] appletoDrop;
    public GameObject[] pointtoPlace;
    int placeone = 0;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void SuffleApple()
    {
        if(appletoDrop[0] && appletoDrop[0].tag != "Apple")
        {
            for(int i = 0; i < appletoDrop.Length; i++)
            {
                // Both arrays must be the same length, and placeone caps the moves at one per
                // point. With three points, at most three apples move per call.
                if (appletoDrop[i] && appletoDrop[i].tag == "Apple" && pointtoPlace.Length == appletoDrop.Length && placeone < pointtoPlace.Length)
                {
                    Debug.Log(appletoDrop[i].name);
                    iTween.MoveTo(appletoDrop[i].gameObject, iTween.Hash("y", pointtoPlace[placeone].transform.position.y, "time", 0.8, "delay", 0.2, "easetype", "spring"));
                    placeone += 1;
                    Debug.Log("Its To Place " + placeone);
                }
            }
        }

        // Invoke finds the method by its name, so renaming ResetPlaceoneToZero would silently stop
        // the reset.
        Invoke("ResetPlaceoneToZero", 2f);
    }

    void ResetPlaceoneToZero()
    {
        placeone = 0;
    }

}
