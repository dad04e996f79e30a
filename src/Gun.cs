using UnityEngine;

/// <summary>
/// A gun; while it zooms, its zoom crosshair is shown as the scope.
/// </summary>
public class Gun : MonoBehaviour
{
  public bool Zooming = false;
  public Texture CrosshairZoom = null;
}
