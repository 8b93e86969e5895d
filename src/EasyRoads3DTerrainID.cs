/*
 * Holds a single terrain identifier string on a GameObject.
 */
using UnityEngine;

public class EasyRoads3DTerrainID : MonoBehaviour {
	public string terrainid;
}
