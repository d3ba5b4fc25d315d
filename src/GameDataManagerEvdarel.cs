/*
 * Holds gameplay data; the latest instance to wake is reachable through Ins.
 */
using UnityEngine;

public class GameDataManagerEvdarel : MonoBehaviour
{
    public static GameDataManagerEvdarel Ins;

    public GameplayData gameData;

    private void Awake()
    {
        Ins = this;
    }
}
