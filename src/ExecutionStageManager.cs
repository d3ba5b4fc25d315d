public static class ExecutionStageManager
{
    /// <summary>
    /// Ends the execution stage, which completes the level.
    /// </summary>
    public static void EndExecutionLevelAndProceed()
    {
        GameManager.Ins.LevelCompleted();
    }
}
