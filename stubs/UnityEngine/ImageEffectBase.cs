// Stand-in for ImageEffectBase, the engine's standard-assets base of the image effects: a
// MonoBehaviour holding the material the effect blits with.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    private Material effectMaterial;

    protected Material material
    {
        get
        {
            if(effectMaterial == null)
            {
                effectMaterial = new Material { name = GetType().Name };
            }
            return effectMaterial;
        }
    }
}
