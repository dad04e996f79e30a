using UnityEngine;

/// <summary>
/// Holds the gun the player is using.
/// </summary>
public class GunHanddle : MonoBehaviour
{
  public Gun CurrentGun = null;
}
