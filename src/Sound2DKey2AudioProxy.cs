// Turns a sound key into its SoundTemplate row for SampleSound2D.
public static class Sound2DKey2AudioProxy
{
    /// <summary>
    /// Copies four fields from a single SoundTemplate.Tem lookup for key into the out parameters.
    /// </summary>
    public static void OnKey2Audio(string key, out string clipResName, out bool isLoop, out float delay, out float volume)
    {
        SoundTemplate t = SoundTemplate.Tem(key);
        clipResName = t.ClipPath;
        isLoop = t.IsLoop;
        delay = t.Delay;
        volume = t.volume;
    }

    /// <summary>
    /// Gives only the clip path, for callers that need no loop, delay or volume.
    /// </summary>
    public static void OnKey2AudioNoParam(string key, out string clipResName)
    {
        clipResName = SoundTemplate.Tem(key).ClipPath;
    }
}
