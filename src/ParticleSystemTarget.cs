/*
 * Pulls each live particle of the attached system toward Target every frame: Update reads the
 * particles, gets the target point in the system's simulation space, moves each particle part way
 * there and writes them back.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleSystemTarget : MonoBehaviour {
    public Transform Target;

    public float Speed = 1f;
    public float SpeedSmoothness = 1f;

    private ParticleSystem currentParticleSystem;

    void Awake () {
        currentParticleSystem = GetComponent<ParticleSystem>();
    }

    Vector3 ConvertToTargetPosition () {
        Vector3 convertedVector = currentParticleSystem.main.simulationSpace == ParticleSystemSimulationSpace.Local 
                                  ? transform.worldToLocalMatrix.MultiplyPoint(Target.position)
                                  : Target.position;
        if (currentParticleSystem.main.simulationSpace == ParticleSystemSimulationSpace.Local)
        {
            convertedVector.x *= transform.lossyScale.x;
            convertedVector.y *= transform.lossyScale.y;
            convertedVector.z *= transform.lossyScale.z;
        }
        return convertedVector;
    }
	
	void Update () {
		// Nothing is moved while Target is unset or once the system is no longer alive.
		if (Target && currentParticleSystem.IsAlive ()) {
            ParticleSystem.Particle[] particles = new ParticleSystem.Particle[currentParticleSystem.particleCount];
            currentParticleSystem.GetParticles(particles);

            Vector3 convertedVector = ConvertToTargetPosition();

			for (int i = 0, particlesLength = particles.Length; i < particlesLength; i++) {
				// The blend factor is the particle's age raised to SpeedSmoothness, times Speed,
				// and Lerp clamps it to 1: with both at 1, a particle 0.5 s old moves halfway this
				// frame, and one 1 s or older lands on the target.
				particles[i].position = Vector3.Lerp (particles[i].position, convertedVector, Mathf.Pow (particles[i].startLifetime - particles[i].remainingLifetime, SpeedSmoothness) * Speed);
			}

			currentParticleSystem.SetParticles (particles, particles.Length);
        }
	}
}
