/*
 * Drives a particle emitter under a tire while the car brakes. Update turns emission on or off
 * when the static car state enters or leaves Brake. While active, LateUpdate scales the rate with
 * world speed, and every frame it pushes particles backwards at that speed. SetToTire snaps the
 * emitter to a tagged tire once.
 */
using UnityEngine;

public class BrakeLineController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so with several emitters in the scene it holds whichever one woke last.
    /// </summary>
    public static BrakeLineController instance;

    Transform myTire;

    ParticleSystem particleSys;
    ParticleSystem.EmissionModule myParticleSysEmission;
    ParticleSystem.VelocityOverLifetimeModule myParticleSysVelocity;

    /// <summary>
    /// Tracks whether emission is on, so Update only rewrites the rate when the car state changes.
    /// </summary>
    bool imActive;
    float emiRate;
    public int baseEmiRate = 8;

    public enum SideTire { Left, Right }
    public SideTire sideTire;

    private void Awake()
    {
        instance = this;

        particleSys = GetComponent<ParticleSystem>();
        myParticleSysEmission = particleSys.emission;
        myParticleSysVelocity = particleSys.velocityOverLifetime;
        // Starts silent until the car first brakes.
        myParticleSysEmission.rate = new ParticleSystem.MinMaxCurve(0);
    }

    private void Update()
    {
        if(Car_Controller.carState == CarState.Brake && !imActive)
        {
            // emiRate may still hold the value from the previous braking; LateUpdate recomputes it
            // later in the same frame.
            myParticleSysEmission.rate = new ParticleSystem.MinMaxCurve(emiRate);
            imActive = true;
        }
        else if (Car_Controller.carState != CarState.Brake && imActive)
        {
            myParticleSysEmission.rate = new ParticleSystem.MinMaxCurve(0);
            imActive = false;
        }
    }

    private void LateUpdate()
    {
        if(imActive)
        {
            // The rate grows with world speed but never drops below the base: base 8 at speed 1.3
            // gives ceil(10.4) = 11, while speed 0.5 gives 4, which the next line raises to 8.
            emiRate = Mathf.Ceil(baseEmiRate * WorldSpeed_Controller.currentWorldSpeed);
            emiRate = Mathf.Max(baseEmiRate, emiRate);
            myParticleSysEmission.rate = new ParticleSystem.MinMaxCurve(emiRate);
        }
        

        // Runs every frame, active or not, so particles already emitted keep drifting back at the
        // current world speed.
        myParticleSysVelocity.x = new ParticleSystem.MinMaxCurve(-WorldSpeed_Controller.currentWorldSpeed);
        
    }

    public void SetToTire()
    {
        if (sideTire == SideTire.Left)
        {
            myTire = GameObject.FindGameObjectWithTag("LeftTire").transform;
        }
        else if (sideTire == SideTire.Right)
        {
            myTire = GameObject.FindGameObjectWithTag("RightTire").transform;
        }

        // Moves the emitter once; it does not follow the tire afterwards.
        if (myTire != null)
        {
            transform.position = myTire.position;
        }
    }

    public void ClearParticle()
    {
        particleSys.Clear();
    }
}
