/*
 * On-screen hold button. It sizes its GUITexture against a 1280x800 layout. Each frame, while a
 * touch inside it is held, leftButtonVal rises by 0.01; once released, it falls by 0.05, and Lerp
 * keeps it within 0 to 1.
 */
using UnityEngine;

public class ButtonMe : MonoBehaviour
{
	
	public	Vector2	size;

	public  float 	leftButtonVal;
	
    private int 	currentClick;
    private bool 	isPress;

	private Color 	defaultColor=new Color (0.5f,0.5f,0.5f,0.5f);
	private Color 	clickColor=new Color (0.15f,0.15f,0.15f,0.5f);

	private	float	buildTexPageWidth = 1280;
	private	float	buildTexPageHeight = 800;
	
	
	// Use this for initialization
	void Start ()
	{
		
		GuiTextureSizer(transform.GetComponent<GUITexture>(), size.x, size.y);


	}

	// Update is called once per frame
	void Update ()
	{
		CheckPress();
	}

	void CheckPress(){
		for (int i =0; i < Input.touchCount; ++i)
		
        {
            // The touch index is also used as the mouse button index.
            if (transform.GetComponent<GUITexture>().GetScreenRect().Contains(Input.GetTouch(i).position) && Input.GetMouseButton(i))
            {
				
                // Lerp clamps its t, so 0.995 + 0.01 gives 1.
                leftButtonVal = Mathf.Lerp(0, 1, leftButtonVal + 0.01f);
                currentClick = i;
                isPress = true;
				transform.GetComponent<GUITexture>().color=clickColor;
            } else if (currentClick == i) isPress = false;
        }
        if (!isPress && leftButtonVal>0) {
			transform.GetComponent<GUITexture>().color=defaultColor;
            leftButtonVal = Mathf.Lerp(0, 1, leftButtonVal - 0.05f);
		}
		
		
	}

	void	GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
		// Example: size 128x80 on a 1920x1200 screen gives a 192x120 inset.
		guitextureName.pixelInset = new Rect(0, 0, Screen.width *  (textureWidth / buildTexPageWidth), Screen.height *  (textureHeight / buildTexPageHeight));
	}

}
