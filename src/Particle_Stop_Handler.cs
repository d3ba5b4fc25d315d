/*
 * Declares a component with an OnParticleSystemStopped message handler plus Awake, Start and
 * Update, all with empty bodies.
 */
using UnityEngine;

public class Particle_Stop_Handler : TorsaraBehaviour
{
    public override void Awake()
    {

    }

    public override void Start()
    {
        
    }

    private void Update()
    {
       
    }

    private void OnParticleSystemStopped()
    {
      
    }
}
