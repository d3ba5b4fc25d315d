/*
 * Gives each test a fresh scene and an emptied log of every message Unity reports. Tests call New,
 * build objects with Make and Add, then call Load to run frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: a new scene, objects made in code, the log kept.
/// </summary>
static class Scene
{
    public static readonly List<string> Log = new List<string>();

    static Scene()
    {
        Application.logMessageReceived += (message, stack, type) => Log.Add(message);
    }

    public static void New()
    {
        Engine.NewScene();
        Log.Clear();
    }

    public static T Make<T>(string name = null, Transform parent = null) where T : Component
    {
        var go = new GameObject(name ?? typeof(T).Name);
        if (parent != null) go.transform.SetParent(parent, false);
        // Reusing a component the object already has lets Make<Transform> return the built-in
        // Transform instead of trying to add a second one.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    public static T Add<T>(this Component c) where T : Component => c.gameObject.AddComponent<T>();

    public static void Load(int frames = 1)
    {
        Engine.LoadScene();
        for (int i = 0; i < frames; i++) Engine.Frame();
    }
}
