/*
 * Holds opacity and speed settings beside a required TextMeshProUGUI; Awake and Update have empty
 * bodies.
 */
using TMPro;
using UnityEngine;

[RequireComponent(typeof(TextMeshProUGUI))]
public class ColorBlinkTextMeshPro : MonoBehaviour
{
    // Fields
    [Range(0f, 1f)]
    public float minimumOpacity;
    public float speed;
    private TextMeshProUGUI blinkText;
    private Color selfColor;

    private void Awake() { }

    public void Update() { }
}
