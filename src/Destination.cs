/*
 * A stop of a level, carrying only the text shown for it.
 */
using UnityEngine;

public class Destination : MonoBehaviour
{
    public string destinationText;
}
