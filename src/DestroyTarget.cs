using UnityEngine;

/// <summary>
/// A target that bursts apart: its rigid pieces are thrown out from its centre.
/// </summary>
public class DestroyTarget : MonoBehaviour
{
    public void Explode(int force)
    {
        foreach (Rigidbody piece in GetComponentsInChildren<Rigidbody>())
        {
            piece.isKinematic = false;
            piece.AddForce((piece.transform.position - transform.position).normalized * force, ForceMode.Impulse);
        }
    }
}
