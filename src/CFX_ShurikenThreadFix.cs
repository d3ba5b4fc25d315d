/*
 * At the end of the frame after being enabled, sets this transform as the custom simulation space
 * of every particle system on this object or its children that uses one.
 */
using System.Collections;
using UnityEngine;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;

    private void OnEnable ()
	{
		StartCoroutine("WaitFrame");
	}

    private IEnumerator WaitFrame()
	{
        yield return new WaitForEndOfFrame();
        this.systems = this.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem system in this.systems) {
			if (system.main.simulationSpace == ParticleSystemSimulationSpace.Custom)
            {
                // MainModule is a struct returned by a property, so it must be copied to a local
                // before it can be assigned through.
                ParticleSystem.MainModule main = system.main;
                main.customSimulationSpace = transform;
			}
		}
	}
}
