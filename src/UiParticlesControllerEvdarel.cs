using UnityEngine;

// this is just to spann particles

public class UiParticlesControllerEvdarel : TorsaraBehaviour
{
    /// <summary>
    /// Last instance to wake becomes the shared one.
    /// </summary>
    public static UiParticlesControllerEvdarel instance;
    
    public UiParticleSystem uiParticleSystemDollars;

    public GameObject go;
    public override void Awake()
    {
        base.Awake();
        instance = this;
    }
    
    public override void Start()
    {
        base.Start();
    }
    
    void Update()
    {
        
    }

    public void PlayDollarParticle(Vector3 worldPos)
    { // this is use for damage coin throw
         // The emitter is moved to the hit position, then 50 coins burst from there.
         uiParticleSystemDollars.transform.position = worldPos;
        
        uiParticleSystemDollars.Emit(50);
    }
}
