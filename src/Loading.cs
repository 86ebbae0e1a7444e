/*
 * Sizes the loading texture to the screen, then loads the InGame scene five seconds after Start.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	public GUITexture loadingTexture;

	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;


	// Use this for initialization
	void Start()
	{
		GuiTextureSizer(loadingTexture, 553, 99);
		Invoke("LoadInGame", 5);
	}

	void LoadInGame()
	{
		Application.LoadLevel("InGame");
	}

	// Update is called once per frame
	void Update()
	{

	}

	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Sizes are given for a 1280×800 layout, so on a 1920×1080 screen the 553×99 texture
		// becomes about 829.5×133.65 pixels.
		guitextureName.pixelInset = new Rect(
			0,
			0,
			(Screen.width) * (textureWidth / buildTexPageWidth),
			(Screen.height) * (textureHeight / buildTexPageHeight));

	}
}
