using UnityEngine;

/// <summary>
/// Skid marks left by a wheel. CarController keeps a field of it; the drag strip leaves none.
/// </summary>
public class SkidMarker : MonoBehaviour {
}
