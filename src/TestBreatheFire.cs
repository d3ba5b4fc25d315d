using UnityEngine;

/// <summary>
/// An enemy the thrown tools damage.
/// </summary>
public class TestBreatheFire : MonoBehaviour
{
    public EnemyData enemyData;
}
