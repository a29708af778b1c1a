/*
 * Camera image effect that runs each rendered frame through the inherited material, with the ramp
 * texture bound for the color remap.
 */
using UnityEngine;


[AddComponentMenu("Image Effects/Color Correction (Ramp)")]
[ExecuteInEditMode]
public class ColorCorrectionEffect : ImageEffectBase
{

	public Texture  textureRamp;

    void OnRenderImage (RenderTexture source, RenderTexture destination){
        material.SetTexture ("_RampTex", textureRamp);
        Graphics.Blit (source, destination, material);
    }
}
