/*
 * Holds a single public terrain id string on a scene object.
 */
using UnityEngine;

public class EasyRoads3DTerrainID : MonoBehaviour {
public string terrainid;
}
