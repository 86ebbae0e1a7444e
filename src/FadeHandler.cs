using UnityEngine;
using System.Collections;

public class FadeHandler : MonoBehaviour
{
	
	
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(FadeIt());
	
	}
	
	IEnumerator FadeIt(){
		// Fades to half alpha from 0.1 s to 0.75 s. The second fade's 0.1 s delay makes it begin
		// just as the first ends.
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0.5,"time",0.65f,"delay",0.1f,"easetype", iTween.EaseType.easeOutQuint));
		
		yield return new WaitForSeconds(0.65f);
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0,"time",0.5,"delay",0.1,"easetype", iTween.EaseType.easeOutQuint));
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
