using UnityEngine;

/// <summary>
/// The 2x2 cake obstacle. IsCakeAbility is on while a cake's rings burst.
/// </summary>
public class CakePanel : MonoBehaviour
{
    public static bool IsCakeAbility;
}
