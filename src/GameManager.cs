using System;
using UnityEngine;

public class GameManager : TorsaraManager
{
	public UpgradeManager upgradeManager;
	public CurrencySystem currencySystem;

	/// <summary>
	/// These static events outlive any single manager and stay null until something subscribes, so
	/// invoke them with "?.".
	/// </summary>
	public static Action<Ramp> OnRampStart;
    public static Action<Ramp> OnRampEnd;
    public static Action<Vector3, float> OnIncomeUpdate;

    /// <summary>
    /// Public so code can set it, but hidden so it is never edited in the Inspector.
    /// </summary>
    [HideInInspector]
    public Ramp currentActiveRamp;

    /// <summary>
    /// The parameter is named "incomeAmmount" as it stands.
    /// </summary>
    public void IncomeUpdate(Vector3 pos, float incomeAmmount)
    {
        
    }

    public void StartRamp(Ramp ramp)
    {
        
    }

    public void EndRamp(Ramp ramp)
    {
        
    }

    public override void Awake()
    {
       
    }

    public override void None()
    {
        
    }

    public override void GameDataLoad()
    {
       
    }

    public override void GameStart()
    {
       
    }

    public override void GameOver()
    {
       
    }

    /// <summary>
    /// The static events are not cleared on reload, so stale subscribers can remain.
    /// </summary>
    public override void ReloadLevel()
    {
        
    }
}
