using UnityEngine;

/// <summary>
/// The image and the texture point of the next image stroke.
/// </summary>
public static class ImageMask
{
    public static Texture2D Mask;
    public static Vector2 PixelUV;

    public static void MaskImageToTexture(Texture2D pattern, Vector2 uv)
    {
        Mask = pattern;
        PixelUV = uv;
    }
}
