/*
 * Tints its own Text red at start and yellow when clicked, then loads the scene whose name
 * LevelsMenu saved under "urovnos".
 */
using UnityEngine.UI;
using UnityEngine;

public class ButtonStart : MonoBehaviour
{
  private Text m_Text = null;
  // Use this for initialization
  private void Start()
  {
    m_Text = base.gameObject.GetComponent<Text>();
    if (null != m_Text)
    {
      m_Text.color = Color.red;
    }
  }

  public void LaunchGamePlay()
  {
    if (null != m_Text)
    {
      m_Text.color = Color.yellow;
    }
    string currentLevel = PlayerPrefs.GetString("urovnos");
    Application.LoadLevel(currentLevel);
  }
}
