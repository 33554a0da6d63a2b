/*
 * Turns mouse clicks on a block or switcher into gameplay toggles. While gameplay is on, each
 * click flips the element's on/off state, updates its colour or sprite, and reports the element's
 * name to CountToggles. In sandbox mode a click only forces the state back to its default of on.
 * Reset, used by the retry controls, returns the element to on without scoring.
 */
using UnityEngine;


public class ToggleLogicalElement : MonoBehaviour
{
    public enum Type
    {
        Block, Switcher
    }

    private bool _isEnabled;
    /// <summary>
    /// This is the on/off state during the test; it starts on and is forced back on when gameplay
    /// ends.
    /// </summary>
    private bool _GAMEPLAY_LOGIC_isEnabled = true;
    private CountToggles _countToggles;
    [SerializeField] private Type _type;
    [SerializeField] private ToggleColor _toggleColor;
    [SerializeField] private ToggleSwitcher _toggleSwitcher;
    [SerializeField] private ArrayElement _arrayElement;

    public Type GetElementType() => _type;

    private void OnEnable()
    {
        ToggleSandbox.toggleGamemode += ToggleGamemode;
    }

    private void OnDisable()
    {
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }

    private void ToggleGamemode(bool state)
    {
        _isEnabled = !state;
        if (!_isEnabled)
        {
            _GAMEPLAY_LOGIC_isEnabled = true;
        }
        else
        {
            // CountToggles is looked up only when gameplay starts, so ChangeState depends on this
            // having run first.
            _countToggles = FindObjectOfType<CountToggles>();
        }
    }

    private void OnMouseDown()
    {
        if (!_isEnabled)
        {
            _GAMEPLAY_LOGIC_isEnabled = true;
        }
        else
        {
            ChangeState();
        }
            
    }


    //when clicked - change sprite by changin the values
    //send event to Gameplay Logic (CountToggles script) that logic has been checked
    //if the toggle is wrong - create new elementOnQueue and send event to change count appopreately

    private void ChangeState()
    {
        _GAMEPLAY_LOGIC_isEnabled = !_GAMEPLAY_LOGIC_isEnabled;
        switch (_type)
        {
            case Type.Block:
                _toggleColor.SetColor(_GAMEPLAY_LOGIC_isEnabled);
                break;
            case Type.Switcher:
                _toggleSwitcher.SetSprite(_GAMEPLAY_LOGIC_isEnabled);
                break;
        }
        // Every click is reported, including one that switches an element back on, because undoing
        // a wrong toggle is itself a step in the queue.
        _countToggles.ToggleChecker(_arrayElement.GetName());

    }

    public void Reset()
    {
        _GAMEPLAY_LOGIC_isEnabled = true;
        switch (_type)
        {
            case Type.Block:
                _toggleColor.SetColor(_GAMEPLAY_LOGIC_isEnabled);
                break;
            case Type.Switcher:
                _toggleSwitcher.SetSprite(_GAMEPLAY_LOGIC_isEnabled);
                break;
        }
    }
}
