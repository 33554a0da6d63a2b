/*
 * Colours a block's sprite during the gameplay test and keeps it black whenever gameplay is off.
 */
using UnityEngine;

public class ToggleColor : MonoBehaviour
{
    [SerializeField] private SpriteRenderer _sprite;
    [SerializeField] private Color _ColorENABLED;
    [SerializeField] private Color _ColorDISABLED;


    private bool _isEnabled;

    private void OnEnable()
    {
        ToggleSandbox.toggleGamemode += ToggleGamemode;
    }

    private void ToggleGamemode(bool state)
    {
        // A true argument means gameplay is off, so the sprite goes black and SetColor calls are
        // ignored until a false argument arrives.
        _isEnabled = !state;
        if (!_isEnabled)
            _sprite.color = Color.black;
    }

    private void OnDisable()
    {
        // The sprite is also left black whenever the component is disabled.
        _sprite.color = Color.black;
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }


    public void SetColor(bool state)
    {
        if (!_isEnabled)
            return;
        if (state)
            _sprite.color = _ColorENABLED;
        else if (!state)
            _sprite.color = _ColorDISABLED;
    }


}
