// Stand-in for the water asset's PlanarReflection, which no registry serves: it renders no reflection, and
// keeps the tile and camera that it was last told of.
using UnityEngine;

public class PlanarReflection : MonoBehaviour {
	public Transform lastTile;
	public Camera lastCamera;

	public void WaterTileBeingRendered(Transform tr, Camera currentCam) {
		lastTile = tr;
		lastCamera = currentCam;
	}
}
