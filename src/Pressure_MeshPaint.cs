/// NOTE:
/// This script requires the SCM technique to be done on the model! (SetUp Texture Overlay)

using UnityEngine;

/// <summary>
/// While Fire1 is held, it casts a ray from the mouse every frame and paints a pattern into the
/// skin texture of the mesh it hits.
/// </summary>
public class Pressure_MeshPaint : MonoBehaviour
{
    public MeshRenderer mrend;
    public LayerMask rayLayerMask;
    public Pressure_TexturePaint texturePaint;

    private void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetButton("Fire1"))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // Only layers in rayLayerMask are tested, and trigger colliders are ignored.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, rayLayerMask, QueryTriggerInteraction.Ignore))
            {
                MeshRenderer mr = hit.collider.GetComponent<MeshRenderer>();

                // The hit object must also carry Pressure_MeshSkinPaint. PrepareTextures runs
                // before the texture is read, and EditTextures runs after the paint coroutine is
                // started.
                Pressure_MeshSkinPaint skinPaint = mr.GetComponent<Pressure_MeshSkinPaint>();
                skinPaint.PrepareTextures();
                // Reads the main texture of the second material slot, so the hit renderer needs at
                // least two materials.
                Texture2D skin = (Texture2D)mr.materials[1].mainTexture;   // THIS metarial Good For Skin texture/ opreation
                // Painting is placed by the second UV channel of the hit mesh.
                Vector2 pixelUV = hit.textureCoord2;

                if (skin != null)
                {
                    if (texturePaint.imagePattern.type == Image_Pattern.typeList.Image)
                    {
                        // ImageMask turns the pattern and hit UV into its own PixelUV, which is
                        // then passed to the filter coroutine.
                        ImageMask.MaskImageToTexture(texturePaint.imagePattern.pattern, pixelUV);

                        StartCoroutine(texturePaint.SlightlyImageFilter(skin, ImageMask.PixelUV));
                    }

                    else
                    {
                        StartCoroutine(texturePaint.ImageCreatePattern_routine(skin, pixelUV));
                    }

                    skinPaint.EditTextures();
                }

                else
                {
                    // With no skin texture, the MeshCollider on mrend's object is switched off.
                    mrend.gameObject.GetComponent<MeshCollider>().enabled = false ;
                }
            }
        }
    }
}
