// Stand-in for the cross-promotion component of an ad service, not the service: it only hides its icon.
using UnityEngine;

public class CrossPromotion : MonoBehaviour
{
    public bool iconShown = true;

    public void hideCPIcon()
    {
        iconShown = false;
        System.Console.WriteLine("cross-promotion icon hidden");
    }
}
