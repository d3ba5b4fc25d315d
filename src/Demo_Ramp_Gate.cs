/*
 * Links a RampObject to a TextMeshProUGUI label, a fill Image and a shield Renderer, Texture and
 * private Material; every hook, including enable, disable, hit and collect, has an empty body.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Demo_Ramp_Gate : TorsaraBehaviour
{
    public RampObject rampObject;
    public TextMeshProUGUI textMesh;
    public Image fillImage;
    public Renderer shieldRenderer;
    public Texture shieldTexture;
    private Material shieldMaterial;

    public override void OnEnable()
    {
        
    }

    public override void OnDisable()
    {
        
    }

    public override void Awake()
    {
        
    }

    public override void Start()
    {
       
    }

    private void Update()
    {
       
    }

    /// <summary>
    /// In OnHitRampObject and OnCollectRampObject the rampObject parameter hides the field of the
    /// same name, so the field must be reached as this.rampObject.
    /// </summary>
    public override void OnHitRampObject(RampObject rampObject)
    {
        
    }

    public override void OnCollectRampObject(RampObject rampObject)
    {
        
    }
}
