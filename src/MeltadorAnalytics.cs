/*
 * Keeps one scene-wide instance reachable through a static property, and logs when the base class
 * reports game start and game over.
 */
using UnityEngine;

public class MeltadorAnalytics : TorsaraBehaviour
{
    private static MeltadorAnalytics instance;

    public static MeltadorAnalytics Instance
    {
        get { return instance; }
        private set { instance = value; }
    }

    public override void Awake()
    {
        base.Awake();

        // base.Awake has already run on a duplicate before this check. The first instance to wake
        // stays registered, and any later one removes its whole GameObject.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }

    /// <summary>
    /// Replaces the base Start without calling it.
    /// </summary>
    public override void Start()
    {
        
    }

    private void Update()
    {
        
    }


    public override void OnGameStart()
    {
        base.OnGameStart();
        Debug.Log("OnGameStart");
      
    }
    public override void OnGameOver()
    {
        base.OnGameOver();
        Debug.Log("OnGameOver");
        
    }
 
}
