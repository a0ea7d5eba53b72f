/*
 * Serializable record describing one particle effect: its prefab, display text and spawn pose.
 */
using UnityEngine;

[System.Serializable]
public class ParticleExamples
{
    public string title;
    [TextArea]
    public string description;

    public bool isWeaponEffect;

    public GameObject particleSystemGO;
    public Vector3 particlePosition;
    public Vector3 particleRotation;
}
