using UnityEngine;

/// <summary>
/// Takes a character's collisions in play. The dressing room removes it from the copies it
/// shows, so they react to nothing.
/// </summary>
public class CollisionHandler : MonoBehaviour
{
}
