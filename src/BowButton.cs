/*
 * Shows one bow's shop tile: if saved data counts bow bowNo as unlocked, the select button shows
 * and the buy button and price hide; otherwise it is the reverse.
 */
using UnityEngine;

public class BowButton : MonoBehaviour {

   public GameObject select_Btn;
   public GameObject buy_Btn;
   public int bowNo;
   public GameObject priceObj;
	// Use this for initialization
	
	void Start () {

         CheckLock();
	}
	
   public void CheckLock(){
   	   if(GameData.IsBowUnLock(bowNo)==true)
   	   {
   	   	   select_Btn.SetActive(true);
   	   	   buy_Btn.SetActive(false);
   	   	   priceObj.SetActive(false);
   	   }
   	   else
   	   {
   	   	   select_Btn.SetActive(false);
   	   	   buy_Btn.SetActive(true);
   	   	   priceObj.SetActive(true);
   	   }
   }
	// Update is called once per frame

	void Update () {
   
	}
}
