using UnityEngine;

/// <summary>
/// The painted skin of a mesh: the texture of its second material.
/// </summary>
[RequireComponent(typeof(MeshRenderer))]
public class Pressure_MeshSkinPaint : MonoBehaviour
{
    private bool texturesPrepared;

    private Material SkinMaterial => GetComponent<MeshRenderer>().materials[1];

    /// <summary>
    /// Gives the skin its own copy of the texture once, so the shared texture is never painted.
    /// </summary>
    public void PrepareTextures()
    {
        if (texturesPrepared)
            return;

        texturesPrepared = true;
        Material skinMaterial = SkinMaterial;
        if (skinMaterial.mainTexture != null)
            skinMaterial.mainTexture = Instantiate(skinMaterial.mainTexture);
    }

    /// <summary>
    /// Applies the painted pixels.
    /// </summary>
    public void EditTextures()
    {
        ((Texture2D)SkinMaterial.mainTexture).Apply();
    }
}
