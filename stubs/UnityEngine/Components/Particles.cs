// Stand-in for Unity's particle system: state only (playing flag, particles set by the caller), no emission or simulation.
namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local, World }

    public sealed class ParticleSystem : Component
    {
        private bool mPlaying;
        private Particle[] mParticles = new Particle[0];
        private ParticleSystemSimulationSpace mSimulationSpace;

        public MainModule main => new MainModule(this);
        public int particleCount => mParticles.Length;

        /// <summary>
        /// Particles never age here, so after Stop this stays true until SetParticles sets size 0,
        /// whereas Unity's particles die at the end of their lifetime.
        /// </summary>
        public bool IsAlive() => mPlaying || mParticles.Length > 0;
        public void Play() { mPlaying = true; }
        public void Stop() { mPlaying = false; }

        public int GetParticles(Particle[] particles)
        {
            int n = System.Math.Min(particles.Length, mParticles.Length);
            System.Array.Copy(mParticles, particles, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            mParticles = new Particle[size];
            System.Array.Copy(particles, mParticles, size);
        }

        public struct MainModule
        {
            private readonly ParticleSystem mSystem;
            internal MainModule(ParticleSystem system) { mSystem = system; }
            public ParticleSystemSimulationSpace simulationSpace
            {
                get => mSystem.mSimulationSpace;
                set => mSystem.mSimulationSpace = value;
            }
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
        }
    }

    public class ParticleSystemRenderer : Renderer { }
}
