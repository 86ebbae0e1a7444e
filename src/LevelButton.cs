/*
 * Drives one level tile: it labels itself with levelNo and shows a watch count fetched from
 * Menu.instance. It toggles the lock overlay from the saved unlock flag, and a click passes
 * levelNo to Menu.instance.OnLevelClick.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelButton : MonoBehaviour {

	public Text levelTxt;
	public Text watchCountTxt;
	public GameObject lockBtn;
	public GameObject[] star;
    public int levelNo=1;
    	// Use this for initialization
	void Start () {
          levelTxt.text=""+levelNo;
          CheckLock();
          SetText();
	}
	
	public void CheckLock()
    {
    	 int levelNoTemp=levelNo;
    	 // The watch count is requested with the tile's own number, before any theme offset is
    	 // added.
    	 watchCountTxt.text=""+Menu.instance.GetWatchCountLevels(levelNoTemp);
    	 // Within a theme the lock is read for the global level, as SetStars computes it.
    	 LevelSelection levelSel=FindObjectOfType<LevelSelection>();
    	 // With no LevelSelection in the scene, the local number is checked. Otherwise tile 3 in
    	 // theme 2 checks level 23.
    	 if(levelSel)
    	 	levelNoTemp=levelNo+(levelSel.currentThemeIndex-1)*20;
    	
    	if(GameData.IsLevelUnlock(levelNoTemp)==true)
    	{
    	lockBtn.SetActive(false);
    	
    	}
    	else
    	{
    	lockBtn.SetActive(true);	
    	}
    }

    void SetText(){
    }

    public void OnClick()
    {
         Menu.instance.OnLevelClick(levelNo);     
    }

     
    void SetStars(){
    	
    	for(int i=0;i<star.Length;i++)
    	{
    		star[i].SetActive(false);
    	}

    	int levelNoTemp=levelNo+(FindObjectOfType<LevelSelection>().currentThemeIndex-1)*20; 

    	for(int i=0;i<GameData.GetCurrentLevelStar(levelNoTemp);i++)
    	{
           Debug.Log("is it "+GameData.GetCurrentLevelStar(levelNoTemp));
           star[i].SetActive(true);
    	}


    }

	void Update () {
	    
	}
}
