/// <summary>
/// The enemy's stats: the tools thrown at it take its health.
/// </summary>
[System.Serializable]
public class EnemyData
{
    public float health;
}
