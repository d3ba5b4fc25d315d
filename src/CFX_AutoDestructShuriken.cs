using System.Collections;
using UnityEngine;

[RequireComponent(typeof (ParticleSystem))]
//Add this script to the root of a particle system prefab to automatically detruct it after all particle systems have faded.
//This version is specific to Shuriken systems
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		// Runs on every enable, so a deactivated, reused effect starts checking again when
		// reactivated.
		StartCoroutine("CheckIfAlive");
	}

    private IEnumerator CheckIfAlive()
	{
        while (true)
		{
            yield return new WaitForSeconds(0.5f);
            // IsAlive(true) includes child systems. Polling every half second means removal can
            // lag up to 0.5s.
            if (!GetComponent<ParticleSystem>().IsAlive(true))
            {
                if (this.OnlyDeactivate)
                {
                    this.gameObject.SetActive(false);
                }
                else
                {
                    GameObject.Destroy(this.gameObject);
                }
                break;
            }
        }
	}
}
