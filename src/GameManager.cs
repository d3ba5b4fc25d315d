/*
 * Relays ramp start, ramp end and income events twice: first to static Action subscribers, then
 * through the inherited Broadcast as a callback calling the matching behaviour method. StartRamp
 * also records the active ramp.
 */
using System;
using UnityEngine;

public class GameManager : TorsaraManager
{
	public UpgradeManager upgradeManager;
	public CurrencySystem currencySystem;
	public CameraController cameraController;
	public EnemyData enemyData;

	/// <summary>
	/// Set in Awake; reads before that Awake see null, and if several GameManagers awaken the last
	/// one wins.
	/// </summary>
	public static GameManager Ins;

	public static Action<Ramp> OnRampStart;
    public static Action<Ramp> OnRampEnd;
    public static Action<Vector3, float> OnIncomeUpdate;

    [HideInInspector]
    public Ramp currentActiveRamp;

    /// <summary>
    /// True only while the inherited currentGameState equals GameState.GameRunning.
    /// </summary>
    public bool isGameOn => currentGameState == GameState.GameRunning;

    public void IncomeUpdate(Vector3 pos, float incomeAmmount)
    {
        // With no subscribers the static delegate is null and the null-conditional call skips it.
        OnIncomeUpdate?.Invoke(pos, incomeAmmount);
        Broadcast(behaviour => behaviour.OnIncomeUpdate(pos, incomeAmmount));
    }

    public void StartRamp(Ramp ramp)
    {
        // Set before notifying, so handlers reading currentActiveRamp see the new ramp; EndRamp
        // never clears it.
        currentActiveRamp = ramp;
        OnRampStart?.Invoke(ramp);
        Broadcast(behaviour => behaviour.OnRampStart(ramp));
    }

    public void EndRamp(Ramp ramp)
    {
        OnRampEnd?.Invoke(ramp);
        Broadcast(behaviour => behaviour.OnRampEnd(ramp));
    }

    /// <summary>
    /// A hit on a treasure box bursts that many pieces from it.
    /// </summary>
    public void TriggerActionOnHitObject(int pieces, TreasureBoxObj treasureBox)
    {
        // A null treasureBox throws here before anything is emitted.
        treasureBox.ChrstBreakParticle.Emit(pieces);
    }

    public override void Awake()
    {
        Ins = this;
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

    public override void ReloadLevel()
    {
        
    }
}
