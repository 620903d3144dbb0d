// Stand-in for Unity's Animator: parameters, triggers and layer weights are stored, no animation is played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private Dictionary<string, object> mParams = new Dictionary<string, object>();
        private Dictionary<string, int> mLayers = new Dictionary<string, int> { { "Base Layer", 0 } };
        private Dictionary<int, float> mWeights = new Dictionary<int, float>();

        // No controller to read layers from: each new name gets the next index.
        public int GetLayerIndex(string layerName)
        {
            if (!mLayers.TryGetValue(layerName, out int index)) mLayers[layerName] = index = mLayers.Count;
            return index;
        }

        public void SetLayerWeight(int layerIndex, float weight) { mWeights[layerIndex] = weight; }

        public void SetInteger(string name, int value) { mParams[name] = value; }
        public void SetTrigger(string name) { mParams[name] = true; }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Animator)base.CloneFor(owner);
            copy.mParams = new Dictionary<string, object>(mParams);
            copy.mLayers = new Dictionary<string, int>(mLayers);
            copy.mWeights = new Dictionary<int, float>(mWeights);
            return copy;
        }
    }
}
