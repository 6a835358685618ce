using UnityEngine;

/// <summary>
/// The player's damage component on the "Player" object. GameController looks it up; nothing
/// calls a member of it.
/// </summary>
public class DamageManager : MonoBehaviour
{
}
