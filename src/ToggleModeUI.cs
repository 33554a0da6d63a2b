/*
 * Shows this object only while the gamemode event reports sandbox. It subscribes in Start and
 * unsubscribes only in OnDestroy, so it keeps listening while deactivated and can be shown again.
 */
using UnityEngine;

public class ToggleModeUI : MonoBehaviour
{
    private bool _isEnabled;
    void Start()
    {
        ToggleSandbox.toggleGamemode += toggleGamemode;
    }
    private void toggleGamemode(bool state)
    {
        _isEnabled = state;
        gameObject.SetActive(_isEnabled);
    }
    private void OnDestroy()
    {
        ToggleSandbox.toggleGamemode -= toggleGamemode;
    }

}
