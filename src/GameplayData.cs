/// <summary>
/// The player's saved progress.
/// </summary>
[System.Serializable]
public class GameplayData
{
    public int playerDamageLvl;
}
