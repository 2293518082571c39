using UnityEngine;




public class Store : MonoBehaviour {







	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	/// <summary>
	/// Reward for a watched video: it closes the continue popup, gives back the controls and adds
	/// 30 seconds to the timer. GameLogic and MainGameUIManager must be on this same object.
	/// </summary>
	public void userCompletedChartboostVideo()
	{
		// This clears the shown flag before the popup is hidden, so later checks do not see it as
		// still open.
		GetComponent<GameLogic>().popUpShown = false ; 
		GetComponent<MainGameUIManager>().EnableControls() ; 

		GetComponent<GameLogic>().continueGamePopUp.gameObject.SetActive(false);

		GetComponent<GameLogic>().timer = GetComponent<GameLogic>().timer + 30 ;  
	}
}
