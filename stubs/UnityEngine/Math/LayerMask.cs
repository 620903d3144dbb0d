// Stand-in for Unity's LayerMask: layer names of this game's project settings, and bit masks.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] Layers = new string[32];

        static LayerMask()
        {
            Layers[0] = "Default"; Layers[1] = "TransparentFX"; Layers[2] = "Ignore Raycast"; Layers[4] = "Water"; Layers[5] = "UI";
            Layers[8] = "JumpBoard"; Layers[9] = "WorldItem"; Layers[10] = "ActionBoard"; Layers[11] = "Balloon"; Layers[12] = "Fragment";
        }

        public static int NameToLayer(string layerName) => layerName == null ? -1 : Array.IndexOf(Layers, layerName);

        public static int GetMask(params string[] layerNames)
        {
            if (layerNames == null) throw new ArgumentNullException(nameof(layerNames));
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }
}
