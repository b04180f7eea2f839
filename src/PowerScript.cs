using UnityEngine;
using UnityEngine.UI;

public class PowerScript : MonoBehaviour
{
    public EnmyAI power;
    Image img;
    // Use this for initialization
    void Start()
    {
        img = transform.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // fillAmount is clamped to 0..1, so Power acts as a fraction.
        img.fillAmount = power.Power;
    }
}
