using UnityEngine;

public class SplashScreen : MonoBehaviour
{
  // Use this for initialization
  private void Start()
  {
    // Tells the menu scene to open its main menu panel on this load.
    PlayerPrefs.SetInt("splash", 1);
    Application.LoadLevel("Menu");
  }
}
