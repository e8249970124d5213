/*
 * Inspector-editable record for one particle effect example, holding its text, prefab, placement
 * and weapon flag.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleExamples
{
	public string title;
	[TextArea] public string description;
    public bool isWeaponEffect;
	public GameObject particleSystemGO;
    public Vector3 particlePosition;
    public Vector3 particleRotation;
}
