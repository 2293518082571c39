/*
 * Sets up a one-time intro popup for the selected level. Start reads the level number from
 * PlayerPrefs, makes every Image or Text in UI fully transparent, and picks the Typewriter text
 * for hintText. Update waits for the first touch on this object's GUITexture. That touch makes the
 * UI elements opaque again and hides the hint. It then tells the "Game" object's MainGameUIManager
 * and GameLogic to fade the action button and start the timer, and deactivates this object so no
 * more touches are handled.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisablePopup : MonoBehaviour 
{
	/// <summary>
	/// Set to true at the end of Start, and Update only tests for touches while it is true. Nothing
	/// in this class sets it back to false; dismissal deactivates the whole object instead, so
	/// Update stops being called.
	/// </summary>
	[HideInInspector]
	public bool waitingForTouch ; 
	/// <summary>
	/// Must carry a Typewriter component, whose initialText SetText fills. It is deactivated when
	/// the popup is dismissed.
	/// </summary>
	public GameObject hintText ;

	/// <summary>
	/// Read once in Start from the "levelSelected" key. A missing key reads as 0, which matches no
	/// branch in SetText.
	/// </summary>
	int level ;
	 

	/// <summary>
	/// Each entry is checked for an Image first and only then for a Text, so an object with both
	/// has only its Image changed. Entries with neither are skipped. Every slot must be assigned,
	/// or GetComponent on the empty slot throws and stops Start.
	/// </summary>
	public GameObject[] UI ;

	// Use this for initialization
	void Start () 
	{
		// PlayerPrefs.GetInt returns 0 when the key was never saved, leaving the hint text as it
		// was set in the scene.
		level = PlayerPrefs.GetInt ("levelSelected"); 


		// Only alpha is zeroed, keeping the RGB values, so Update can reveal the element by
		// setting alpha back. For example, a colour of (1, 0.5, 0, 1) becomes (1, 0.5, 0, 0) here
		// and (1, 0.5, 0, 1) after the touch.
		for (int i = 0; i < UI.Length; i++)
		{
			if (UI[i].GetComponent<Image>())
			{
				// Color is a struct, so the edited copy has to be assigned back to the component;
				// changing col.a alone would leave the element unchanged.
				Color col = UI[i].GetComponent<Image>().color ; 
				col.a = 0 ; 
				UI[i].GetComponent<Image>().color = col ; 
			}

			else if (UI[i].GetComponent<Text>())
			{
				Color col = UI[i].GetComponent<Text>().color ; 
				col.a = 0 ; 
				UI[i].GetComponent<Text>().color = col ; 
			}

		}

		// The text is chosen here, once, from the level read above. waitingForTouch is raised only
		// after the UI has been hidden and the text set.
		SetText () ; 
		waitingForTouch = true ;
	}


	// Update is called once per frame
	void Update () 
	{
		if (waitingForTouch)
		{
			// Only the first touch is tested, and only against this object's GUITexture. The
			// object must have one, or GetComponent yields null and the HitTest call throws. The
			// check runs every frame a finger is down, so the first frame with a touch inside the
			// texture dismisses the popup.
			if (Input.touchCount > 0 && gameObject.GetComponent<GUITexture>().HitTest (Input.GetTouch(0).position)) // Hide the popup the first time the player lays a finger on
			{
				hintText.gameObject.SetActive(false) ; 

				// Alpha is set to exactly 1 rather than restored to its earlier value, so an
				// element authored semi-transparent ends up fully opaque.
				for (int i = 0; i < UI.Length; i++)
				{

					if (UI[i].GetComponent<Image>())
					{
						Color col = UI[i].GetComponent<Image>().color ; 
						col.a = 1 ; 
						UI[i].GetComponent<Image>().color = col ; 
					}

					else if (UI[i].GetComponent<Text>())
					{
						Color col = UI[i].GetComponent<Text>().color ; 
						col.a = 1 ; 
						UI[i].GetComponent<Text>().color = col ; 
					}
				}

				// GameObject.Find looks the object up by name on each call. A scene object named
				// "Game" must exist and carry both MainGameUIManager and GameLogic. Setting
				// timerStarted is what hands control to the game timer once the popup is gone.
				GameObject.Find ("Game").GetComponent<MainGameUIManager>().FadeOutActionButton(); 
				GameObject.Find ("Game").GetComponent<GameLogic>().timerStarted = true ; 
				// Deactivating the object stops Update, so the dismissal steps run once.
				// waitingForTouch is still true, so reactivating the object would make it listen
				// for a touch again.
				gameObject.SetActive (false) ;

			}
		}
	}

	/// <summary>
	/// Maps levels 1 to 40 onto a fixed greeting; any other value, including the default 0, leaves
	/// initialText unchanged. The strings differ only in the day phrase. Levels 38, 39 and 40 use a
	/// countdown wording instead of an ordinal, for example level 40 gives the "LAST DAY" text.
	/// </summary>
	void SetText()
	{
		// The branches are tested in order from 1 upward, so a level of 12 passes through eleven
		// failed comparisons before its assignment runs.
		if (level == 1)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR FIRST DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 2)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR SECOND DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 3)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRD DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 4)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR FOURTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 5)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR FIFTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 6)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR SIXTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 7)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR SEVENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 8)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR SECOND WEEK OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 9)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR NINTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 10)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 11)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR ELEVENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 12)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWELFTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 13)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRTEENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 14)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR FOURTEENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 15)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR FIFTEENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 16)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR SIXTEENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 17)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR SEVENTEENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 18)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR EIGHTEENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 19)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR NINETEENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 20)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWENTIETH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 21)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWENTY FIRST DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 22)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWENTY SECOND DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 23)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWENTY THIRD DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 24)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWENTY FOURTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 25)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWENTY FIFTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 26)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWENTY SIXTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 27)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWENTY SEVENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 28)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWENTY EIGHTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 29)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR TWENTY NINTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 30)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRTIETH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 31)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRTY FIRST DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 32)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRTY SECOND DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 33)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRTY THIRD DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 34)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRTY FOURTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 35)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRTY FIFTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 36)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRTY SIXTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}

		else if (level == 37)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRTY SEVENTH DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}
		
		else if (level == 38)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR THIRD LAST DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}
		
		else if (level == 39)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR SECOND LAST DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}
		
		else if (level == 40)
		{
			hintText.GetComponent<Typewriter>().initialText = "GOOD MORNING PRIVATE! WELCOME TO YOUR LAST DAY OF TRAINING. CLEAR THE OBSTACLE COURSE BY COLLECTING ALL COINS AND REACHING THE FLAG. GOOD LUCK!!" ; 
		}
	}
}
