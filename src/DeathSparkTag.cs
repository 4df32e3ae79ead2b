/*
 * Empty component with no members; it serves only as a marker by type.
 */
using System;
using UnityEngine;


[System.Serializable]
public class DeathSparkTag:MonoBehaviour
{
}
