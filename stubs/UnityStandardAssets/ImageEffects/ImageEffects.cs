// Stand-ins for the Standard Assets camera effects: plain behaviours whose enabled flag can be
// read; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
  public class VignetteAndChromaticAberration : MonoBehaviour
  {
  }

  public class NoiseAndGrain : MonoBehaviour
  {
  }

  public class Antialiasing : MonoBehaviour
  {
  }

  public class ContrastStretch : MonoBehaviour
  {
  }
}
