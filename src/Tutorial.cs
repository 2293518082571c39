using UnityEngine;
using Opsive.ThirdPersonController.Input;
/// <summary>
/// A one-time trigger that shows a tutorial UI when the player enters it.
/// </summary>
public class Tutorial : MonoBehaviour 
{
	public GameObject UITarget ; 
	public GameObject buttonTarget ; 

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		// The tag must match "Player" exactly; other colliders do nothing.
		if (other.gameObject.tag == "Player")
		{
			UITarget.SetActive(true) ; 
			buttonTarget.GetComponent<UnityVirtualButton>().test1 = true ; 
			// Destroying the trigger makes it fire only once, even if the player comes back
			// through this area.
			Destroy (gameObject) ; 
		}
	}

}
