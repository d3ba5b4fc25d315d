using System.Collections;
using UnityEngine;

/// <summary>
/// Paints strokes into a texture around a UV point, blended by the pressure.
/// </summary>
public class Pressure_TexturePaint : MonoBehaviour
{
    public Image_Pattern imagePattern;
    public Color paintColor = Color.red;
    public int brushRadius = 4;
    [Range(0f, 1f)]
    public float pressure = 0.5f;

    /// <summary>
    /// Blends the masked image into the texture, centred on the UV point.
    /// </summary>
    public IEnumerator SlightlyImageFilter(Texture2D texture, Vector2 uv)
    {
        Texture2D mask = ImageMask.Mask;
        int left = (int)(uv.x * texture.width) - mask.width / 2;
        int bottom = (int)(uv.y * texture.height) - mask.height / 2;
        for (int y = 0; y < mask.height; y++)
        {
            for (int x = 0; x < mask.width; x++)
            {
                Color maskColor = mask.GetPixel(x, y);
                Color current = texture.GetPixel(left + x, bottom + y);
                texture.SetPixel(left + x, bottom + y, Color.Lerp(current, maskColor, maskColor.a * pressure));
            }
        }
        yield break;
    }

    /// <summary>
    /// Blends a round brush of the paint colour into the texture at the UV point.
    /// </summary>
    public IEnumerator ImageCreatePattern_routine(Texture2D texture, Vector2 uv)
    {
        int centreX = (int)(uv.x * texture.width), centreY = (int)(uv.y * texture.height);
        for (int y = -brushRadius; y <= brushRadius; y++)
        {
            for (int x = -brushRadius; x <= brushRadius; x++)
            {
                if (x * x + y * y > brushRadius * brushRadius)
                    continue;
                Color current = texture.GetPixel(centreX + x, centreY + y);
                texture.SetPixel(centreX + x, centreY + y, Color.Lerp(current, paintColor, pressure));
            }
        }
        yield break;
    }
}
