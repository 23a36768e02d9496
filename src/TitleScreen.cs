/*
 * Runs a two-item title menu on player one's controller: vertical input toggles between Play and
 * Quit and recolors the sprites, A on Quit exits, and A on Play shows a tutorial panel that a
 * second A release leaves by loading scene index 1.
 */
using UnityEngine;

public enum TitleMenuSelection
{
    Play,
    Quit,
}

public class TitleScreen : MonoBehaviour {

	public UISprite playSprite;
    public UISprite quitSprite;

    public GameObject TutorialPanel;

    bool tutorial = false;

    /// <summary>
    /// Last frame's axis value, so a held stick toggles only once, on the frame it leaves zero.
    /// </summary>
    float verticalLastFrame = 0;

    /// <summary>
    /// Starts as Play, the enum's zero value.
    /// </summary>
    TitleMenuSelection menuSelection;
    
	void Awake () {
        SetButtonColors();
	}

    void SetButtonColors()
    {
        // The selected item is drawn white and the other black.
        playSprite.color = menuSelection == TitleMenuSelection.Play ? Color.white : Color.black;
        quitSprite.color = menuSelection == TitleMenuSelection.Quit ? Color.white : Color.black;
    }
	
	// Update is called once per frame
	void Update () {
        if (!tutorial)
        {
            if (Input.GetButtonUp("AButtonP1"))
            {
                if (menuSelection == TitleMenuSelection.Play)
                {
                    tutorial = true;
                    TutorialPanel.SetActive(true);
                }
                else
                {
                    Application.Quit();
                }
            }

            if (Input.GetAxis("p1Vertical") != 0 && verticalLastFrame == 0)
            {
                menuSelection = menuSelection == TitleMenuSelection.Play ? TitleMenuSelection.Quit : TitleMenuSelection.Play;
                SetButtonColors();
            }

            verticalLastFrame = Input.GetAxis("p1Vertical");
        }
        else
        {
            // ButtonUp is true only on the release frame, so the release that opened the tutorial
            // cannot also load the scene.
            if (Input.GetButtonUp("AButtonP1"))
            {
                Application.LoadLevel(1);
            }
        }
	}
}
