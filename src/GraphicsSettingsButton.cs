/*
 * Settings button that shows the stored quality level in spaced capitals. On click it steps "qlt"
 * to the next E_Quality value and saves it, and GameManager applies the value when a mission
 * starts.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class GraphicsSettingsButton : MonoBehaviour
{
  private Text m_TextState = null;
  // Use this for initialization
  private void Start()
  {
    Text[] components = base.gameObject.GetComponentsInChildren<Text>();
    foreach (Text each in components)
    {
      // Keeps the last child Text not named "Text", which leaves the button's caption alone. If
      // there is no such Text, neither method touches the setting.
      if (each.name != "Text")
      {
        m_TextState = each;
      }
    }
    if (null != m_TextState)
    {
      m_TextState.color = Color.red;
      E_Quality qlt = (E_Quality)PlayerPrefs.GetInt("qlt");
      m_TextState.text = AllGameInit.StringSpaceHelper(Enum.GetName(typeof(E_Quality), qlt).ToUpper());
    }
  }

  public void ChangeGraphicsSettings()
  {
    if (null != m_TextState)
    {
      int qlt = PlayerPrefs.GetInt("qlt") + 1;
      // Wraps after High, so High goes to Low.
      if ((int)E_Quality.High < qlt)
      {
        qlt = 0;
      }
      E_Quality qltE = (E_Quality)qlt;
      PlayerPrefs.SetInt("qlt", qlt);
      // For Good the label reads "G O O D ".
      m_TextState.text = AllGameInit.StringSpaceHelper(Enum.GetName(typeof(E_Quality), qltE).ToUpper());
    }
  }
}
