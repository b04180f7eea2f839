/*
 * Fills the life and stamina bars from static values that other scripts can change. While power is
 * at or below zero, it reports a loss through the canvas every frame, not once.
 */
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;
public class StatusBar : MonoBehaviour
{
    public Image Life;
    public Image Stamina;
	public static float PlayerStamina;
	public static float PlayerPower;
    // Use this for initialization
	void Start()
	{
		Life.fillAmount=Stamina.fillAmount = 1;
		PlayerStamina=PlayerPower=1;
	}

    // Update is called once per frame
    void Update()
    {
		if(PlayerPower<=0)
		{
			CanvasManagment.MyCanvas.GamePlay_YouLoss(0);
		}
		float x=CrossPlatformInputManager.GetAxis("Horizontal");
		float y=CrossPlatformInputManager.GetAxis("Vertical");
		// Laser or flash drains 0.005 per frame, emptying full stamina in 200 frames.
		if(PlayerController.MyPlayer.Laser)
		{
			PlayerStamina-=0.005f;
		}
		else if(PlayerController.Flash)
		{
			PlayerStamina-=0.005f;
		}
		else if(y==0 && x ==0 && PlayerStamina<1)
		{
			// Recovery needs both axes at zero and refills from empty in 10000 frames.
			PlayerStamina+=0.0001f;
		}
		Stamina.fillAmount=PlayerStamina;
		Life.fillAmount=PlayerPower;
    }
}
