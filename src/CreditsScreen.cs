/*
 * Loads scene 0 after 12.6 seconds or when player one releases A, whichever comes first. The flag
 * stops a second load.
 */
using UnityEngine;

public class CreditsScreen : MonoBehaviour
{
    void Start()
    {
        this.Invoke("LoadMainMenu", 12.6f);
    }

    private bool hasLoadedMainMenu = false;

    void Update()
    {
        if(Input.GetButtonUp("AButtonP1"))
        {
            LoadMainMenu();
        }
    }

    void LoadMainMenu()
    {
        if(hasLoadedMainMenu) return;
        hasLoadedMainMenu = true;
        Application.LoadLevel(0);
    }
}
