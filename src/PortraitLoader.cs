/*
 * Shows the Portrait object only while the screen is taller than wide, checking every frame and
 * toggling it when orientation changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PortraitLoader : MonoBehaviour {
    public GameObject Portrait;
    bool isPortrait;

    void Awake() {
        isPortrait = Screen.width < Screen.height;
        Portrait.SetActive(isPortrait);
    }

    void Update() {
        // The < binds before !=, so this holds only when the orientation differs from the last
        // applied state, avoiding a SetActive call every frame.
        if (Screen.width < Screen.height != isPortrait) {
            isPortrait = Screen.width < Screen.height; Portrait.SetActive(isPortrait);
        }
    }
}
