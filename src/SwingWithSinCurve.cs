using UnityEngine;

///Puropese: To make a certain game object swing with animation curves and sin curve at progression(from 0 to 1). 
public class SwingWithSinCurve : MonoBehaviour
{
    public AnimationCurve intensityAc;
    public AnimationCurve sinAc;

    public float sinLoops;

    float timer;
    float duration;
    bool running;
    public Vector3 swingMaxAngle;

    [SerializeField]private float progression;
    [SerializeField]private float loopProgression;

    #region TheUnityMonobehavioursStart

    // Start is called before the first frame update
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
    #endregion TheUnityMonobehavioursStart

    public void SwingStart(float dur = 2.0f)
    {
        // A start while the swing runs is ignored.
        if (running)
            return;

        // Vibrates the device once per accepted swing start.
        Handheld.Vibrate();

        duration = dur;
        timer = 0;
        running = true;

        // Progression is tweened linearly 0 to 1 over duration seconds; e.g. sinLoops 3 samples
        // sinAc over 0..3.
        LeanTween.value(gameObject, SwingRun, 0.0f, 1.0f, duration).setEaseLinear();
    }

    private void SwingRun(float progression)
    {
        running = progression < 1.0f;
        transform.eulerAngles = Vector3.Lerp(Vector3.zero, swingMaxAngle, intensityAc.Evaluate(progression) * sinAc.Evaluate(sinLoops * progression));
    }
}
