/// <summary>
/// States that TorsaraManager moves through. None is 0, the default of currentGameState before
/// Start.
/// </summary>
public enum GameState
{
    None,
    GameInitializing,
    GameDataLoad,
    GameRunning,
    GameOver
}
