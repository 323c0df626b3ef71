/*
 * Copies a chosen light's forward direction into the water material's _WorldLightDir vector every
 * frame, in the editor as well as in play, skipping frames where the light or shared material is
 * missing.
 */
using UnityEngine;

// Per object specular lighting example
[ExecuteInEditMode]
[RequireComponent (typeof(WaterBase))]
public class SpecularLighting : MonoBehaviour {
  public Transform specularLight;
  private WaterBase waterBase;
  public void Start() {
    waterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
  }
  public void Update() {
    // Fetched again while empty, so Update still works if Start has not set the reference.
    if (!waterBase) {
      waterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
    }
    if (specularLight && waterBase.sharedMaterial) {
      waterBase.sharedMaterial.SetVector("_WorldLightDir", specularLight.transform.forward);
    }
  }
}
