// Stand-in for the Unity engine's textures, materials and blits. There is no renderer here: a blit
// is logged with the material's values.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class RenderTexture : Texture
    {
    }

    public class Material : Object
    {
        private readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public void SetTexture(string propertyName, Texture texture)
        {
            values[propertyName] = texture;
        }

        public void SetFloat(string propertyName, float value)
        {
            values[propertyName] = value;
        }

        /// <summary>
        /// Unlike Unity, which gives the name and type, this stub lists each set property in name
        /// order, with textures shown by name.
        /// </summary>
        public override string ToString()
        {
            return name + " {" + string.Join(", ", values.Select(each =>
                each.Key + "=" + (each.Value is Texture ? ((Texture)each.Value).name : each.Value))) + "}";
        }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            Debug.Log(string.Format("Graphics.Blit {0} -> {1} with {2}", source.name, dest.name, mat));
        }
    }
}
