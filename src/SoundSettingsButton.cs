/*
 * Sound toggle button: Start shows ON for any nonzero "snd" value and OFF for 0. A click flips the
 * stored value between 0 and 1, updates the label and pauses or resumes the AudioListener to
 * match, the same setting AllGameInit applies at menu start.
 */
using UnityEngine.UI;
using UnityEngine;

public class SoundSettingsButton : MonoBehaviour
{
  private Text m_TextState = null;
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
    if (null != m_TextState)
    {
      m_TextState.color = Color.red;
      int snd = ((0 == PlayerPrefs.GetInt("snd")) ? (0) : (1));
      m_TextState.text = AllGameInit.StringSpaceHelper((0 == snd) ? ("OFF") : ("ON"));
    }
  }

  public void ChangeSoundSettings()
  {
    if (null != m_TextState)
    {
      // Any nonzero stored value becomes 0, and 0 becomes 1.
      int snd = (0 == PlayerPrefs.GetInt("snd")) ? (1) : (0);
      PlayerPrefs.SetInt("snd", snd);
      m_TextState.text = AllGameInit.StringSpaceHelper((0 == snd) ? ("OFF") : ("ON"));
      if (0 == snd)
      {
        AudioListener.pause = true;
      }
      else
      {
        AudioListener.pause = false;
      }
    }
  }
}
