/*
 * Holds the player's flags and, once started, publishes itself as MyPlayer.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController MyPlayer;
    public static bool Flash;
    public bool Grounded;
    public bool Laser;

    void Start()
    {
        MyPlayer = this;
    }
}
