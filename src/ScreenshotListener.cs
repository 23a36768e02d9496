/*
 * Saves a screenshot to the persistent data path while F12 is held.
 */
using UnityEngine;

public class ScreenshotListener : MonoBehaviour {

    void Update()
    {
        // GetKey is true on every held frame, so screenshot.png is rewritten each frame.
        if(Input.GetKey (KeyCode.F12))
        {
            Application.CaptureScreenshot(Application.persistentDataPath + "/screenshot.png");
        }
    }
}
