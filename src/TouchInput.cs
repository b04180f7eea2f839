/*
 * Tracks one finger whose touch begins between x 350 and 850 pixels, and publishes its per-frame
 * movement in static xValue and yValue, which read zero when no finger is tracked.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour {

	public static float xValue; 
	public static float yValue;
	private int MyTouch;
	private int MyFinger;
	void Start () {
		MyTouch=-1;
	}
	void Update () {
		if(Input.touchCount>0 && MyTouch==-1)
		{
			// If several qualifying touches begin in the same frame, the last one in the array is
			// kept.
			for (int i = 0; i < Input.touches.Length; i++) {
				if(Input.GetTouch(i).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(i).position.x > 350) {
						if(Input.GetTouch(i).position.x <850)
						{
							MyTouch=i;
							MyFinger=Input.GetTouch(i).fingerId;
						}
					}
				}
			}
		}
		if(MyTouch!=-1)
		{
			// Indices shift when a lower touch lifts, so the tracked finger is found again by its id.
			MyTouch=System.Array.FindIndex(Input.touches, t => t.fingerId==MyFinger);
			if(MyTouch==-1 || Input.GetTouch(MyTouch).phase==TouchPhase.Ended || Input.GetTouch(MyTouch).phase==TouchPhase.Canceled)
			{
				MyTouch=-1;
			}
		}
		if(MyTouch!=-1)
		{
			xValue=Input.GetTouch(MyTouch).deltaPosition.x;
			yValue=Input.GetTouch(MyTouch).deltaPosition.y;
		}
		else
		{
			xValue=0;
			yValue=0;
		}
	}
}
