using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The quad points every sword mesh unit builds its loops from.
/// </summary>
public class PointAndTransformManage : MonoBehaviour
{
    public List<GameObject> loop0QuadPositions;
    public List<GameObject> loop1QuadPositions;
}
