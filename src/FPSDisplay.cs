using TMPro;
using UnityEngine;

public class FPSDisplay : TorsaraBehaviour
{
    // Fields
    public float updateInterval;
    private float accum;
    private int frames;
    private float timeleft;
    private float deltaTime;
    private TextMeshProUGUI guiText;

    /// <summary>
    /// These are overrides, so TorsaraBehaviour declares Awake, Start and both hooks virtual or
    /// abstract.
    /// </summary>
    public override void Awake() { }

    public override void Start() { }

    private void Update() { }

    public override void OnGameInitializing() { }

    public override void OnSelfDistributionAction(TorsaraManager torsaraPManager) { }

    public FPSDisplay() { }
}
