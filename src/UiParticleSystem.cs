/*
 * Emits count particles at once from the ParticleSystem that RequireComponent keeps on this
 * object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class UiParticleSystem : MonoBehaviour
{
    public void Emit(int count)
    {
        GetComponent<ParticleSystem>().Emit(count);
    }
}
