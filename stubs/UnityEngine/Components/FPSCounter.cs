// Stand-in for the Standard Assets FPSCounter script: does nothing (no on-screen counter).
namespace UnityStandardAssets.Utility
{
    public class FPSCounter : UnityEngine.MonoBehaviour { }
}
