/*
 * Holds a ForceSpeed, 1 unless set, as a component on an object.
 */
using UnityEngine;

[System.Serializable]
public class DirectionalForce : MonoBehaviour
{
	public float ForceSpeed=1;
}
