using UnityEngine;

public class TouchInput : MonoBehaviour {

	public static float xValue; 
	public static float yValue;
	private int MyTouch;
	void Start () {
		MyTouch=-1;
	}
	void Update () {
		// Tracks one finger; the last touch beginning between x 350 and 850 pixels is chosen.
		if(Input.touchCount>0 && MyTouch==-1)
		{
			for (int i = 0; i < Input.touches.Length; i++) {
				if(Input.GetTouch(i).phase == TouchPhase.Began)
				{
					if (Input.GetTouch(i).position.x > 350) {
						if(Input.GetTouch(i).position.x <850)
						{
							MyTouch=i;
						}
					}
				}
			}
		}
		if(MyTouch!=-1)
		{
			if(Input.GetTouch(MyTouch).phase==TouchPhase.Ended)
			{
				MyTouch=-1;
			}
		}
		if(MyTouch!=-1)
		{
			// Per-frame pixel movement, not position.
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
