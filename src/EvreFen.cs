/*
 * Static entry points for reporting named custom events and level start, fail or complete events
 * with a level index.
 */
using System;
using UnityEngine;

public static class EvreFen
{
    public const string Version = "1.0.0";

    public static void TrackCustomEvent(string eventName)
    {
    }

    public static void TrackLevelEvents(LevelEvents eventType, int levelIndex)
    {
    }

    public enum LevelEvents
    {
        Start,
        Fail,
        Complete
    }
}
