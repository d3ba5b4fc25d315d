using UnityEngine;

/// <summary>
/// What a stroke paints: an image, or a round brush made on the spot.
/// </summary>
[System.Serializable]
public class Image_Pattern
{
    public typeList type;
    public Texture2D pattern;

    public enum typeList
    {
        Image,
        Generated
    }
}
