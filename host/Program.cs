using UnityEngine;

// Does Unity's part and no more: the boot object holding GameApplication, then frames.
public static class Program
{
    public static int Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0]) : 5f;
        const float step = 1f / 60f;
        new GameObject("GameApplication").AddComponent<GameApplication>();
        for (float t = 0; t < seconds; t += step)
        {
            EngineLoop.Frame(step);
        }
        return 0;
    }
}
