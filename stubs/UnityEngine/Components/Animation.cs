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
        public float GetLayerWeight(int layerIndex) => mWeights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1f : 0f;

        public void SetInteger(string name, int value) { mParams[name] = value; }
        public int GetInteger(string name) => mParams.TryGetValue(name, out object v) && v is int i ? i : 0;
        public void SetFloat(string name, float value) { mParams[name] = value; }
        public float GetFloat(string name) => mParams.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public void SetBool(string name, bool value) { mParams[name] = value; }
        public bool GetBool(string name) => mParams.TryGetValue(name, out object v) && v is bool b && b;
        public void SetTrigger(string name) { mParams[name] = true; }
        public void ResetTrigger(string name) { mParams[name] = false; }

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
