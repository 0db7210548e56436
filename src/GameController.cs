using UnityEngine;

/// <summary>
/// Level data of the gameplay scene, with the fuel and coins of the current run.
/// </summary>
public class GameController : MonoBehaviour
{
    public Location[] locations;
    public float fuel;
    public int coinsEarned;

    void Awake()
    {
        GameManager.CONTROLLER = this;
    }
}

[System.Serializable]
public class Location
{
    public Level[] levels;
}

[System.Serializable]
public class Level
{
    public float LevelTime;
    /// <summary>Its children hold the level's Destination in order.</summary>
    public Transform Destinations;
}
