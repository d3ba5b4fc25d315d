/*
 * Runs the game's state machine. Each ChangeGameState records the state, calls the manager's
 * virtual hook for it, then reaches the behaviours through Broadcast. Start passes through
 * initializing, data load and running in a single call, so behaviours get those hooks back to back
 * in one frame. Game over comes only from LevelCompleted.
 */
using System;
using UnityEngine;

/// <summary>
/// Starts the game: once the scene has started it runs the states initializing, data load and
/// running, and game over when the level is completed. Each state calls its virtual hook and reaches
/// every enabled TorsaraBehaviour in the scene.
/// </summary>
public class TorsaraManager : MonoBehaviour
{
    public GameState currentGameState;

    public virtual void Awake()
    {
    }

    private void Start()
    {
        // The order is fixed: initializing hooks come before data load, and data load comes before
        // OnGameStart.
        ChangeGameState(GameState.GameInitializing);
        ChangeGameState(GameState.GameDataLoad);
        ChangeGameState(GameState.GameRunning);
    }

    public virtual void None()
    {
    }

    public virtual void GameDataLoad()
    {
    }

    public virtual void GameStart()
    {
    }

    public virtual void GameOver()
    {
    }

    public virtual void ReloadLevel()
    {
    }

    public void LevelCompleted()
    {
        ChangeGameState(GameState.GameOver);
    }

    public void DataChange()
    {
        Broadcast(behaviour => behaviour.OnDataChange());
    }

    public void ChangeGameState(GameState gameState)
    {
        // Stored first, so any hook that reads currentGameState already sees the new state.
        currentGameState = gameState;
        switch (gameState)
        {
            case GameState.None:
                None();
                Broadcast(behaviour => behaviour.OnNone());
                break;
            // Initializing has no manager hook of its own. Each behaviour first receives this
            // manager and then OnGameInitializing, one behaviour at a time.
            case GameState.GameInitializing:
                Broadcast(behaviour =>
                {
                    behaviour.OnSelfDistributionAction(this);
                    behaviour.OnGameInitializing();
                });
                break;
            case GameState.GameDataLoad:
                GameDataLoad();
                Broadcast(behaviour => behaviour.OnGameDataLoad());
                break;
            case GameState.GameRunning:
                GameStart();
                Broadcast(behaviour =>
                {
                    behaviour.OnGameStart();
                    // Only the running state calls OnChangeGameState.
                    behaviour.OnChangeGameState(gameState);
                });
                break;
            case GameState.GameOver:
                GameOver();
                Broadcast(behaviour => behaviour.OnGameOver());
                break;
        }
    }

    protected void Broadcast(Action<TorsaraBehaviour> hook)
    {
        // The scene is searched again on every broadcast, so behaviours created after Start hear
        // later states. Unity does not guarantee the order in which they are found.
        foreach (TorsaraBehaviour behaviour in FindObjectsOfType<TorsaraBehaviour>())
        {
            if (behaviour.isActiveAndEnabled)
                hook(behaviour);
        }
    }
}
