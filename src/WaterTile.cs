/*
 * Forwards each camera's render of this tile to the PlanarReflection and WaterBase found on the
 * tile's parent, or on the tile itself when it has no parent, so one shared setup can serve many
 * tiles.
 */
using UnityEngine;

// This script is attached to each water tile prefab. It will forward the
// necessary rendering events
[ExecuteInEditMode]
public class WaterTile : MonoBehaviour {
  public PlanarReflection reflection;
  public WaterBase waterBase;
  public void Start() {
    AcquireComponents();
  }
  /// <summary>
  /// Only empty fields are filled, so references assigned in the inspector are kept.
  /// </summary>
  void AcquireComponents() {
    if (!reflection) {
      if (transform.parent) {
        reflection = transform.parent.GetComponent<PlanarReflection>();
      } else {
        reflection = transform.GetComponent<PlanarReflection>();
      }
    }
    if (!waterBase) {
      if (transform.parent) {
        waterBase = transform.parent.GetComponent<WaterBase>();
      } else {
        waterBase = transform.GetComponent<WaterBase>();
      }
    }
  }
  /// <summary>
  /// Called once per camera that will render this tile, passing Camera.current so each camera gets
  /// its own reflection and water update.
  /// </summary>
  public void OnWillRenderObject() {
    if (reflection) {
      reflection.WaterTileBeingRendered(transform, Camera.current);
    }
    if (waterBase) {
      waterBase.WaterTileBeingRendered(transform, Camera.current);
    }
  }
}
