/*
 * Each frame, checks the tags on the base layer's animator state: BTN resets the fight inputs and
 * turns root motion back on, and Ground drives the PlayerController's Grounded flag.
 */
using UnityEngine;

public class AnimatorReseter : MonoBehaviour {

    private Animator anim;
    private PlayerController ap;

    // Use this for initialization
    void Start () {
        ap = transform.GetComponent<PlayerController>();
        anim = transform.GetComponent<Animator>();
    }
    
    // Update is called once per frame
    void Update () {
        if(anim.GetCurrentAnimatorStateInfo(0).IsTag("BTN"))
        {
            anim.SetInteger("FightCode", 0);
            anim.SetBool("Fire", false);
            anim.applyRootMotion = true;
        }

        // This is assigned every frame, so Grounded turns false in any state not tagged Ground.
        ap.Grounded = anim.GetCurrentAnimatorStateInfo(0).IsTag("Ground");

    }
}
