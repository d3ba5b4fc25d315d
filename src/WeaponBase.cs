using UnityEngine;

/// <summary>
/// An enemy weapon the execution sword can strike: its sword units carry the meshes and stats.
/// </summary>
public class WeaponBase : MonoBehaviour
{
    public SwordMeshUnitsAlignAndManage swordMeshUnitsAlignAndManage;
    public System.Action<SwordMeshUnitsAlignAndManage> actionOnHitWeapon;

    public void OnHitWeapon(SwordMeshUnitsAlignAndManage hittingSword)
    {
        actionOnHitWeapon?.Invoke(hittingSword);
    }
}
