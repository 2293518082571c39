/*
 * Scales this object once at start: x keeps scaleOnRatio1.x, while y is scaleOnRatio1.y multiplied
 * by screen width over height.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {
 
	private Transform myTrans;
	public Vector2 scaleOnRatio1 = new Vector2(.1f, .1f);
	private float widthHeightRatio;
 
	void Start () {
		myTrans = transform;
		SetScale();
	}
 
	void SetScale()
	{
		widthHeightRatio = (float)Screen.width / Screen.height;
   		myTrans.localScale = new Vector3(scaleOnRatio1.x, widthHeightRatio * scaleOnRatio1.y, 1);
	}
 
}
