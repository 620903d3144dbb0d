/*
 * Wraps Sound2D behind string keys so callers never hold numeric effect ids. A delegate assigned
 * by the caller turns each key into a resource name and playback settings. The dictionary
 * remembers the id of the latest play for each key, so stop, query and timing calls can find that
 * play again. Mute flags pass straight through to Sound2D.
 */
using UnityEngine;
using System.Collections.Generic;

public class SampleSound2D
{
    /// <summary>
    /// Must be assigned before PlayBackground or the one-argument PlayEffect; otherwise they only
    /// log an error.
    /// </summary>
    public delegate void EventKey2AudioInfo(string key, out string clipResName, out bool isLoop, out float delay, out float volume);
    /// <summary>
    /// Used only by the PlayEffect overload whose caller supplies loop, delay and volume itself; it
    /// only maps the key to a resource name.
    /// </summary>
    public delegate void EventKey2AudioInfoNoParam(string key, out string clipResName);

    public static bool IsSoundEffectMute
    {
        get { return Sound2D.IsSoundEffectMute; }
        set { Sound2D.IsSoundEffectMute = value; }
    }
    public static bool IsBackgroundMute
    {
        get { return Sound2D.IsBackgroundMute; }
        set { Sound2D.IsBackgroundMute = value; }
    }

    public static EventKey2AudioInfo OnKey2Audio = null;
    public static EventKey2AudioInfoNoParam OnKey2AudioNoParam = null;

    /// <summary>
    /// Maps each key to the id Sound2D returned for its most recent play; 0 is never issued by
    /// Sound2D, so it acts as "no live effect".
    /// </summary>
    private static Dictionary<string, int> sSoundKeys = new Dictionary<string, int>();


    public static void PlayBackground(string key, float fadeInDuration = 1.0f, float lastFadeoutDuration = 1.0f)
    {
        if (OnKey2Audio != null)
        {
            string clipResName;
            float delay;
            bool isLoop;
            float volume;
            OnKey2Audio(key, out clipResName, out isLoop, out delay, out volume);
            // Only the resource name and volume are used here; the loop and delay outputs are
            // ignored because Sound2D always loops background music.
            Sound2D.PlayBackground(clipResName, volume, fadeInDuration, lastFadeoutDuration);
        }
        else
        {
            Debug.LogError("必须做一个Key转audio信息的代理！");
        }

    }
    public static void StopBackground()
    {
        Sound2D.StopBackground();
    }
    public static void PlayEffect(string key)
    {
        // The key is registered with 0 before the delegate check, so it exists even when no
        // delegate is set; lookups for it then return null, false or 0.
        if (!sSoundKeys.ContainsKey(key)) sSoundKeys.Add(key, 0);

        if (OnKey2Audio != null)
        {
            string clipResName;
            float delay;
            bool isLoop;
            float volume;
            OnKey2Audio(key, out clipResName, out isLoop, out delay, out volume);
            // Replaying a key overwrites its stored id, so StopEffect and the queries reach only
            // the newest play of that key.
            sSoundKeys[key] = Sound2D.PlayEffect(clipResName, isLoop, delay, volume);
        }
        else
        {
            Debug.LogError("必须做一个Key转audio信息的代理！");
        }
    }
    public static void PlayEffect(string key, bool isLoop, float delay, float volume)
    {
        if (!sSoundKeys.ContainsKey(key)) sSoundKeys.Add(key, 0);

        if (OnKey2AudioNoParam != null)
        {
            string clipResName;
            OnKey2AudioNoParam(key, out clipResName);
            sSoundKeys[key] = Sound2D.PlayEffect(clipResName, isLoop, delay, volume);
        }
        else
        {
            Debug.LogError("必须做一个Key转audio信息的代理！");
        }
    }
    public static void StopEffect(string key)
    {
        if (sSoundKeys.ContainsKey(key))
        {
            Sound2D.StopEffect(sSoundKeys[key]);
            // The key is removed, so later queries for it return false, 0 or null until it is
            // played again.
            sSoundKeys.Remove(key);
        }
    }
    public static void StopAllEffect()
    {
        Sound2D.StopAllEffect();
        // Clears every key mapping along with the effects.
        sSoundKeys.Clear();
    }

    public static bool IsEffectPlaying(string key)
    {
        if (!sSoundKeys.ContainsKey(key)) return false;

        return Sound2D.IsEffectPlaying(sSoundKeys[key]);
    }

    public static float GetEffectTime(string key)
    {
        if (!sSoundKeys.ContainsKey(key)) return 0;

        return Sound2D.GetEffectTime(sSoundKeys[key]);
    }

    public static AudioSource QueryEffect(string key)
    {
        if (!sSoundKeys.ContainsKey(key)) return null;

        return Sound2D.QueryEffect(sSoundKeys[key]);
    }
}
