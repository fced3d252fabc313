using UnityEngine;

/// <summary>
/// The player car's extra effects; NosStat is true while the nitro button is held.
/// </summary>
public class PlayerCarExtraEffects : MonoBehaviour
{
    public static bool NosStat;
}
