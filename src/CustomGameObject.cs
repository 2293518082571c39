/*
 * Marks a trigger object as a coin, final checkpoint or trap through inspector flags, and reacts
 * when an object tagged Player enters it by calling the SoundManager, GameLogic and
 * MainGameUIManager components found by name.
 */
using UnityEngine;

public class CustomGameObject: MonoBehaviour
{
    public bool isCoin; // set from inspector
    public bool isFinalCheckpoint; // set from inspector
    public bool isTrapGameObject; // set from inspector

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Coins spin 3 degrees about the local z axis each frame, so the spin speed follows the
        // frame rate.
        if (isCoin) {
            this.transform.Rotate(0, 0, 3);
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The flags are tested in order, so an object with several of them set acts only as
            // the first one.
            if (isCoin)
            {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().PlayCoinClip();
                GameObject.Find("Game").GetComponent<GameLogic>().AddCoinToPlayer();
                Destroy(this.gameObject);
            }  
            else if (isFinalCheckpoint)
            {
                GameObject.Find("Game").GetComponent<GameLogic>().CheckWinCriteria();
            }
            else if (isTrapGameObject)
            {                
                GameObject.Find("Game").GetComponent<MainGameUIManager>().DisableControls();
                StartCoroutine(GameObject.Find("Game").GetComponent<GameLogic>().LoseGame());
            }

        }
    }

}
