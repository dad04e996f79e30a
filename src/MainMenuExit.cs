/*
 * Main menu exit control: Escape opens ExitDialog. A click on Exit turns the label yellow and sets
 * a flag, and the following Update calls then quit the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuExit : MonoBehaviour
{
  public GameObject ExitDialog = null;
  private Text m_Text = null;
  private bool m_Quit = false;
  // Use this for initialization
  private void Start()
  {
    m_Text = base.gameObject.GetComponentInChildren<Text>();
    if (null != m_Text)
    {
      m_Text.color = Color.red;
    }
  }

  public void Exit()
  {
    if (null != m_Text)
    {
      m_Text.color = Color.yellow;
    }
    m_Quit = true;
  }

  private void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape)
        && (null != ExitDialog))
    {
      ExitDialog.SetActive(true);
    }
    if (m_Quit)
    {
      Application.Quit();
    }
  }
}
