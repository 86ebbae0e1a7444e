/*
 * When the stored "Level" preference is 1, shows three help panels in turn, six seconds each, then
 * destroys its own GameObject about 18 seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HelpManager : MonoBehaviour
{
	public GameObject first;
	public GameObject second;
	public GameObject third;


	// Use this for initialization
	void Start()
	{
		// Any other value, including 0 for a missing key, leaves every panel as it is.
		if (PlayerPrefs.GetInt("Level") == 1)
			StartCoroutine(ShowHelp());
	}

	private IEnumerator ShowHelp()
	{
		first.gameObject.SetActive(true);
		yield return new WaitForSeconds(6);
		first.gameObject.SetActive(false);
		second.gameObject.SetActive(true);
		yield return new WaitForSeconds(6);
		second.gameObject.SetActive(false);
		third.gameObject.SetActive(true);
		yield return new WaitForSeconds(6);
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update()
	{

	}


}
