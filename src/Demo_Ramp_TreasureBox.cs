/*
 * Links a RampObject to a TextMeshProUGUI label, a fill Image and a shield Renderer, Texture and
 * private Material; its enable, disable, lifecycle and hit hooks all have empty bodies.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Demo_Ramp_TreasureBox : TorsaraBehaviour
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
    /// The rampObject parameter hides the field of the same name here, so the field must be reached
    /// as this.rampObject.
    /// </summary>
    public override void OnHitRampObject(RampObject rampObject)
    {
       
    }
}
