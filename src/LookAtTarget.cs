using UnityEngine;

/// <summary>
/// Turns this object, over time, to face its parent's position.
/// </summary>
public class LookAtTarget : MonoBehaviour 
{
	private GameObject target ;
	private int speed = 5 ; 
	// Use this for initialization
	void Start () 
	{
		// This needs a parent when Start runs; a root object throws here. Later parent changes are
		// not followed.
		target = transform.parent.gameObject ;
	}
	
	// Update is called once per frame
	void Update () 
	{
		var rotation = Quaternion.LookRotation(target.transform.position - transform.position);
		// The blend factor is 5 times deltaTime, so the turn takes a fixed fraction of the
		// remaining angle each frame and eases in. At frame times above 0.2 s, Slerp clamps the
		// factor and snaps straight to the target.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, speed * Time.deltaTime);
	}
}
