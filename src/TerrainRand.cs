/*
 * Holds settings that also run in edit mode: a prefab, random rotation per axis, and a count.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TerrainRand : MonoBehaviour 
{

	public GameObject prefab;

	public float randomRotationX;
	public float randomRotationY;
	public float randomRotationZ;
	public int count = 1000;

}
