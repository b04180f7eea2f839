using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public class updatecash : MonoBehaviour
{
    Text mycash;
    // Use this for initialization
    void Start()
    {
        // Needs a Text on this same object, else Update throws.
        mycash = transform.GetComponent<Text>();

    }

    // Update is called once per frame
    void Update()
    {

        // Rebuilt every frame, so cash changes show immediately.
        mycash.text = "$ " + CanvasManagment.CurrentCash.ToString();
    }
}
