using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu background kept across scene loads and removed only once the InGame scene opens.
/// </summary>
public class MenuClipBg : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnLevelWasLoaded(int level)
	{
		if (SceneManager.GetActiveScene().name == "InGame")
		{
			Destroy(gameObject);
		}
	}
}
