using UnityEngine;

public class GroundChecker : MonoBehaviour
{
    public static bool terrin;
    public static bool Building;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        RaycastHit hit = new RaycastHit();
        // Rays reach only 1 unit from this transform, so ground further below reads as not
        // grounded.
        if (Physics.Raycast(transform.position, Vector3.down, out hit, 1f))
        {
            terrin = true;
            transform.root.GetComponent<Animator>().SetBool("Grounded", true);
            Debug.DrawLine(transform.position, hit.point);
        }
        else
        {
            terrin = false;
            transform.root.GetComponent<Animator>().SetBool("Grounded", false);
        }
        // Vector3.forward is world-space, not the character's facing. A building ahead sets
        // Grounded; with none, Grounded keeps what the ground ray found.
        if (Physics.Raycast(transform.position, Vector3.forward, out hit, 1f))
        {
            Building = true;
            transform.root.GetComponent<Animator>().SetBool("Grounded", true);
            Debug.DrawLine(transform.position, hit.point);
        }
        else
        {
            Building = false;
            transform.root.GetComponent<Animator>().SetBool("Grounded", terrin);
        }
    }
}
