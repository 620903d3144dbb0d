using UnityEngine;

// Turns a sound key into its SoundTemplate row for SampleSound2D.
public static class Sound2DKey2AudioProxy
{
    public static void OnKey2Audio(string key, out string clipResName, out bool isLoop, out float delay, out float volume)
    {
        SoundTemplate t = Template(key);
        clipResName = t != null ? t.ClipPath : key;
        isLoop = t != null && t.IsLoop;
        delay = t != null ? t.Delay : 0f;
        volume = t != null ? t.volume : 1f;
    }

    public static void OnKey2AudioNoParam(string key, out string clipResName)
    {
        SoundTemplate t = Template(key);
        clipResName = t != null ? t.ClipPath : key;
    }

    // An unknown key plays the clip of that name, once, at full volume.
    private static SoundTemplate Template(string key)
    {
        SoundTemplate t = SoundTemplate.Tem(key);
        if (t == null) Debug.LogWarning("SoundTemplate has no key " + key);
        return t;
    }
}
