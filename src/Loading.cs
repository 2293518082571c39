using UnityEngine;

public class Loading : MonoBehaviour {
    // Use this for initialization
    void Start () {
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();
    }
	
	// Update is called once per frame
	void Update () {
        // Waits until scene 3 is fully streamed (progress 1) before loading it; the time scale is
        // reset first in case a pause left it at 0.
        if (Application.GetStreamProgressForLevel(3) == 1) // Returns the downloaded progress of a level (A value between 0 and 1)
        {
            Time.timeScale = 1f;
            Application.LoadLevel(3);
        }

    }
}
