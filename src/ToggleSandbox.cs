/*
 * Owns the sandbox mode and broadcasts every change through the static toggleGamemode delegate.
 * Leaving sandbox is always allowed. Entering needs prior authorization; otherwise the password
 * window opens, and CheckPassword.isAuthorized later sets the mode through SetIsAuthorized.
 */
using UnityEngine;

public class ToggleSandbox : MonoBehaviour
{
    public delegate void ToggleGamemode(bool isSandbox);
    public static ToggleGamemode toggleGamemode;

    public CheckPasswordWindow checkPasswordWindow;
    bool _currentMode;
    bool _isAuthorized;


    // Start is called before the first frame update
    void Start()
    {
        // Subscribers registered before this point start outside sandbox; those subscribing later
        // miss this call.
        toggleGamemode(false);
        _currentMode = false;
        CheckPassword.isAuthorized += SetIsAuthorized;

    }

    public void Toggle()
    {
        // The mode flips first, so the event receives the mode being entered.
        if (_currentMode)
        {
            _currentMode = !_currentMode;
            toggleGamemode(_currentMode);
            return;
        }

        if (_isAuthorized)
        {
            _currentMode = !_currentMode;
            toggleGamemode(_currentMode);
            return;
        }

        checkPasswordWindow.OnAuthorization();
    }
    /// <summary>
    /// A successful check enters sandbox at once, and a failed one leaves it.
    /// </summary>
    public void SetIsAuthorized(bool isAuthorized)
    {
        _isAuthorized = isAuthorized;
        toggleGamemode(isAuthorized);
        _currentMode = isAuthorized;
    }

    private void OnDestroy()
    {
        CheckPassword.isAuthorized -= SetIsAuthorized;
    }

}
