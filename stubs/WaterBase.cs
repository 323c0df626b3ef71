// Stand-in for the water asset's WaterBase, which no registry serves: it renders nothing, and keeps its
// material and the tile and camera that it was last told of.
using UnityEngine;

public class WaterBase : MonoBehaviour {
	public Material sharedMaterial;
	public Transform lastTile;
	public Camera lastCamera;

	public void WaterTileBeingRendered(Transform tr, Camera currentCam) {
		lastTile = tr;
		lastCamera = currentCam;
	}
}
