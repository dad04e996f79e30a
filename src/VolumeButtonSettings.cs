/*
 * Volume setting control: Start puts the stored "vohulto" value, clamped to 0..100, on the slider
 * and labels it with PlayList.Volume. ChangeVolume relabels the control and saves the slider's
 * value.
 */
using UnityEngine.UI;
using UnityEngine;

public class VolumeButtonSettings : MonoBehaviour
{
  private Text m_TextState = null;
  private Slider m_Slider = null;
  // Use this for initialization
  private void Start()
  {
    Text[] components = base.gameObject.GetComponentsInChildren<Text>();
    foreach (Text each in components)
    {
      if (each.name != "Text")
      {
        m_TextState = each;
      }
    }
    m_Slider = base.gameObject.GetComponentInChildren<Slider>();
    m_Slider.value = Mathf.Clamp(PlayerPrefs.GetInt("vohulto"), 0, 100);
    if (null != m_TextState)
    {
      m_TextState.color = Color.red;
      m_TextState.text = AllGameInit.StringSpaceHelper(PlayList.Volume.ToString());
    }
  }

  public void ChangeVolume()
  {
    if (null != m_TextState)
    {
      // The label reads PlayList.Volume rather than the slider, so it matches the slider only if
      // PlayList.ChangeVolume has already run for this change.
      m_TextState.text = AllGameInit.StringSpaceHelper(PlayList.Volume.ToString());
      PlayerPrefs.SetInt("vohulto", (int)m_Slider.value);
    }
  }
}
