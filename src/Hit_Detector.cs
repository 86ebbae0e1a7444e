/*
 * Copies position, rotation and Rigidbody velocity from one transform hierarchy onto a second one
 * whose children share its names. Along the way it gives the node named deadbodyRootName an
 * impulse of velositydamage, and moves arrowDummy and bloodDamagePng under the copy of this
 * object's own node.
 */
using UnityEngine;

public class Hit_Detector : MonoBehaviour
{

	private GameObject GameM;
	public GameObject arrowDummy;
	public string deadbodyRootName = "Root"; //root or something
	public GameObject parentObj;
	public GameObject bloodDamagePng;
	private Vector3 bloodPos;


	int count;
	public Vector3 velositydamage;

	// Use this for initialization
	void Start()
	{
		GameM = GameObject.Find("GameManager");
	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "Arrow")
		{


		}
	}

	public void CopyTransformsRecurse(Transform src, GameObject dst)
	{


		dst.transform.position = src.position;
		dst.transform.rotation = src.rotation;
		if (dst.GetComponent<Rigidbody>() && src.GetComponent<Rigidbody>())
			dst.GetComponent<Rigidbody>().velocity = src.GetComponent<Rigidbody>().velocity;







		// The impulse is added only when the root node has a Rigidbody, after its velocity has
		// been copied.
		if (dst.name == deadbodyRootName)
			if (dst.GetComponent<Rigidbody>())
				dst.GetComponent<Rigidbody>().AddForce (velositydamage, ForceMode.Impulse);

		foreach (Transform child in dst.transform)
		{
			// Transform.Find with a plain name searches only src's direct children, so the two
			// hierarchies must mirror each other level by level; children without a match keep
			// their pose.
			Transform curSrc = src.Find(child.name);
			if (curSrc)
			{
				CopyTransformsRecurse(curSrc, child.gameObject);

				if (child.name == transform.name)
				{
					arrowDummy.transform.parent = child;
					bloodDamagePng.transform.parent = child;
				}



			}


		}
	}
}
