/*
 * Holds only an enemy's Power value, which other components read.
 */
using UnityEngine;

public class EnmyAI : MonoBehaviour
{
    public float Power;
}
