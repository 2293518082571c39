/*
 * Plays the coin clip once through the AudioSource on the same object.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip coinClip; // set from inspector

    public void PlayCoinClip()
    {
        GetComponent<AudioSource>().PlayOneShot(coinClip);
    }
}
