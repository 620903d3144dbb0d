/*
 * Base component whose Awake and OnDestroy are empty hooks for subclasses to override.
 */
using UnityEngine;

public class SceneBase : MonoBehaviour
{
    protected virtual void Awake()
    {
    }

    protected virtual void OnDestroy()
    {
    }
}
