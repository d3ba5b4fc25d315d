/// <summary>
/// The player's time boost.
/// </summary>
[System.Serializable]
public class MovebleInventory
{
    public bool IsBoostActiveded;

    public void TimeBoost()
    {
        IsBoostActiveded = true;
    }

    public void EndBoost()
    {
        IsBoostActiveded = false;
    }
}
