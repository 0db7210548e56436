/*
 * The player's health and rigidbody, published as GameManager.player on Awake.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    /// <summary>Runs 0..10.</summary>
    public int health = 10;
    public Rigidbody ThisRigidBody;

    void Awake()
    {
        GameManager.player = this;
    }
}
