using UnityEngine;

/// <summary>
/// The damage component of a character. TimeScript only creates one; nothing is called on it.
/// </summary>
public class CharacterDamage : MonoBehaviour
{
}
