/*
 * Camera image effect that runs each frame through the inherited edge-detection material with a
 * user-set threshold.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Edge Detection (Color)")]
[ExecuteInEditMode]
public class EdgeDetectEffect : ImageEffectBase
{
	public float  threshold = 0.2f;	
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination){

		// The threshold is squared before upload, so 0.2 becomes 0.04.
		material.SetFloat("_Treshold", threshold * threshold);
        Graphics.Blit (source, destination, material);
	}
}
