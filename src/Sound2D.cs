/*
 * Plays 2D audio through AudioSource components added to the one GameObject whose Awake registers
 * it. Background music uses a single looping source that is faded out and replaced whenever the
 * clip changes. Sound effects reuse idle sources from a growing buffer, and each play gets a new
 * integer id that maps to its source. Update drops ids whose sources have stopped. Mute flags are
 * read lazily from PlayerPrefs and written back on every change.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public sealed class Sound2D : MonoBehaviour {
    //---------------------------------------
    private static Sound2D _instance = null;
    //-----------音效
    private static bool sFirstReadSoundEffectMute = true; // 仅仅标示，是否第一次读数据
    private static bool sIsSoundEffectMute = false;       // 是否静音
    //-----------背景音乐
    private static bool sFirstReadBackgroundMute = true; // 仅仅标示，是否第一次读数据
    private static bool sIsBackgroundMute = false;	  // 是否静音
    //----------------------------------------
    private static AudioSource sAudioBackgroundSource = null;

    /// <summary>
    /// Stores the resource name of the clip currently assigned to the background source, so a
    /// repeated request for the same clip does not restart it.
    /// </summary>
    private static string sLastClipResName = "";


    /// <summary>
    /// Maps live effect ids to their sources; each source has at most one id at a time.
    /// </summary>
    private static Dictionary<int, AudioSource> sAudioEffectSources = new Dictionary<int, AudioSource>();
    /// <summary>
    /// Holds every effect source ever created; the shown code never removes from it, so it only
    /// grows.
    /// </summary>
    private static List<AudioSource> sAudioEffectSourceBuffer = new List<AudioSource>();
    /// <summary>
    /// Reused each frame to collect finished ids, because removing from the dictionary while
    /// enumerating it would throw.
    /// </summary>
    private List<int> mWaitRemoveList = new List<int>();
    private static int sAutomaticId = 0;


    void Awake() {
        // All static play methods add components through this reference, so this Awake must run
        // before any of them is called.
        _instance = this;

        gameObject.AddComponent<AudioListener>();
    }

    public static bool IsSoundEffectMute
    {
        get
        {
            if (sFirstReadSoundEffectMute)
            {
                sIsSoundEffectMute = PlayerPrefs.GetInt("IsSoundEffectMute", 0) == 1;
                sFirstReadSoundEffectMute = false;
            }

            return sIsSoundEffectMute;
        }
        set
        {
            PlayerPrefs.SetInt("IsSoundEffectMute", value ? 1 : 0);
            sIsSoundEffectMute = value;

            // Applies to every buffered source, idle ones too; PlayEffect also sets mute again on
            // each play.
            foreach (AudioSource source in sAudioEffectSourceBuffer) source.mute = value;
        }
    }
    public static bool IsBackgroundMute
    {
        get
        {
            if (sFirstReadBackgroundMute)
            {
                sIsBackgroundMute = PlayerPrefs.GetInt("IsBackgroundMute", 0) == 1;
                sFirstReadBackgroundMute = false;
            }

            return sIsBackgroundMute;
        }
        set
        {
            PlayerPrefs.SetInt("IsBackgroundMute", value ? 1 : 0);
            sIsBackgroundMute = value;

            if (sAudioBackgroundSource != null) sAudioBackgroundSource.mute = value;
        }
    }

    public static void PlayBackground(string clipResName, float volume, float fadeInDuration, float lastFadeoutDuration)
    {
        // Creates a source only if none exists; on that first call the new source is not playing,
        // so the block below replaces it at once.
        if (sAudioBackgroundSource == null) sAudioBackgroundSource = _instance.gameObject.AddComponent<AudioSource>();

        if (!sAudioBackgroundSource.isPlaying || sLastClipResName != clipResName)
        {
            DOTween.Kill(sAudioBackgroundSource);
            // SetUpdate(true) makes the fade ignore Time.timeScale, so it still runs while the
            // game is paused.
            sAudioBackgroundSource.DOFade(0, lastFadeoutDuration).SetUpdate(true);

            // The old source is destroyed when its fade-out ends; with a 1 second fade, it plays
            // out quietly for 1 second and then disappears.
            Object.Destroy(sAudioBackgroundSource, lastFadeoutDuration);

            sLastClipResName = clipResName;
            sAudioBackgroundSource = _instance.gameObject.AddComponent<AudioSource>();
            sAudioBackgroundSource.clip = Resources.Load<AudioClip>(sLastClipResName);
            sAudioBackgroundSource.loop = true;
            sAudioBackgroundSource.mute = IsBackgroundMute;
            sAudioBackgroundSource.volume = 0.0f;

            // Kills any tween already attached to the new source before the fade from 0 up to the
            // target volume begins.
            DOTween.Kill(sAudioBackgroundSource);
            sAudioBackgroundSource.DOFade(volume, fadeInDuration).SetUpdate(true);
            sAudioBackgroundSource.Play();
        }
    }

    public static void StopBackground()
    {
        if (sAudioBackgroundSource != null && sAudioBackgroundSource.isPlaying)
        {
            sAudioBackgroundSource.Stop();
            // Clears the name so the next PlayBackground call rebuilds the source even for the
            // same clip.
            sLastClipResName = "";
        }

    }
    void Update()
    {
        if (sAudioEffectSources.Count > 0)
        {
            foreach (KeyValuePair<int, AudioSource> kv in sAudioEffectSources)
            {
                // Finished ids are collected first and removed after the loop, because a
                // Dictionary cannot change while it is being enumerated.
                if (!kv.Value.isPlaying) mWaitRemoveList.Add(kv.Key);
            }

            for (int i = 0; i < mWaitRemoveList.Count; ++i)
            {
                sAudioEffectSources.Remove(mWaitRemoveList[i]);
            }

            mWaitRemoveList.Clear();
        }
    }
    public static int PlayEffect(string clipResName)
    {
        return PlayEffect(clipResName, false, 0.0f, 1.0f);
    }
    public static int PlayEffect(string clipResName, float delay)
    {
        return PlayEffect(clipResName, false, delay, 1.0f);
    }
    public static int PlayEffect(string clipResName, bool isLoop, float delay, float volume)
    {
        // Pre-increments, so the first id is 1 and ids keep rising, e.g. 1, 2, 3, even when
        // sources are reused.
        int id = ++sAutomaticId;
        AudioSource source = null;

        // Takes the first idle buffered source; a new one is added only when every buffered source
        // is busy.
        foreach (AudioSource audioSource in sAudioEffectSourceBuffer)
        {
            if (!audioSource.isPlaying)
            {
                source = audioSource;
                break;
            }
        }

        if (source == null)
        {
            source = _instance.gameObject.AddComponent<AudioSource>();
            sAudioEffectSourceBuffer.Add(source);
        }

        // A reused source may still be mapped to an old id that Update has not removed yet; that
        // entry is dropped so the old id returns null, and the break stops enumeration before the
        // changed dictionary is enumerated again.
        foreach (KeyValuePair<int, AudioSource> kv in sAudioEffectSources)
        {
            if (kv.Value == source)
            {
                sAudioEffectSources.Remove(kv.Key);
                break;
            }
        }
        sAudioEffectSources.Add(id, source);

        source.clip = Resources.Load<AudioClip>(clipResName);
        source.loop = isLoop;
        source.mute = Sound2D.IsSoundEffectMute;
        source.volume = volume;
        source.playOnAwake = false;


        // A positive delay schedules playback; zero or a negative value starts it at once.
        if (delay > 0.0f) source.PlayDelayed(delay);
        else source.Play();

        return id;
    }

    public static float GetEffectTime(int id)
    {
        // Unknown or finished ids give null here, which becomes 0 seconds below.
        var source = QueryEffect(id);

        if (source != null) return source.time;

        return 0;
    }

    public static bool IsEffectPlaying(int id)
    {
        var source = QueryEffect(id);

        if (source != null) return source.isPlaying;

        return false;
    }

    public static void StopEffect(int id)
    {
        // Ids that are unknown, already stopped or already removed by Update are ignored.
        if (sAudioEffectSources.ContainsKey(id))
        {
            sAudioEffectSources[id].Stop();
            sAudioEffectSources.Remove(id);
        }
    }
    public static void StopAllEffect()
    {
        // Stops only the sources that have ids; idle buffered sources are left untouched.
        foreach (KeyValuePair<int, AudioSource> kv in sAudioEffectSources)
            kv.Value.Stop();

        sAudioEffectSources.Clear();
    }

    public static AudioSource QueryEffect(int id)
    {
        // Returns null for ids that Update has removed or that were reassigned to a reused source.
        if (!sAudioEffectSources.ContainsKey(id)) return null;

        return sAudioEffectSources[id];
    }
}
