/*
 * Holds a spawn position field and has no behaviour of its own.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour {
	
	internal Vector3 mobjSpawnPos;
	
	void OnEnable () 
	{
	}

}
