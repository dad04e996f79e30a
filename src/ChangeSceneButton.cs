/*
 * Menu button that loads the scene named PanelName when clicked. While BackButtonReaction is set,
 * it answers Escape by showing the panel with that same name among its grandparent's direct
 * children and hiding the rest.
 */
using UnityEngine.UI;
using UnityEngine;

public class ChangeSceneButton : MonoBehaviour
{
  public string PanelName = null;
  public bool BackButtonReaction = true;

  private Text m_Text = null;
  // Use this for initialization
  private void Start()
  {
    m_Text = base.gameObject.GetComponentInChildren<Text>();
    if (null != m_Text)
    {
      m_Text.color = Color.red;
    }
  }

  // Update is called once per frame
  private void Update()
  {
    if ((true == BackButtonReaction)
        && Input.GetKeyDown(KeyCode.Escape))
    {
      // Panels are looked up under the grandparent, so this button must sit two levels below the
      // panel container. Images nested below those direct children are left as they are.
      Transform parentTransform = base.transform.parent.parent;
      Image[] keepPanels = parentTransform.GetComponentsInChildren<Image>(true);
      foreach (Image panel in keepPanels)
      {
        if (panel.name == this.PanelName)
        {
          panel.gameObject.SetActive(true);
        }
        else if (panel.transform.parent == parentTransform)
        {
          panel.gameObject.SetActive(false);
        }
      }
    }
  }

  public void ChangeScene()
  {
    if (null != m_Text)
    {
      m_Text.color = Color.yellow;
    }
    Application.LoadLevel(this.PanelName);
  }
}
