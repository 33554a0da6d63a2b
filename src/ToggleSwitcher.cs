/*
 * Swaps a switcher's sprite between on and off images during the gameplay test, tinting it black
 * in sandbox mode and white in gameplay.
 */
using UnityEngine;

public class ToggleSwitcher : MonoBehaviour
{
    [SerializeField] private SpriteRenderer _sprite;

    [SerializeField] private Sprite _spriteENABLED;
    [SerializeField] private Sprite _spriteDISABLED;

    private  bool _isEnabled;
    private void OnEnable()
    {
        ToggleSandbox.toggleGamemode += ToggleGamemode;
    }

    private void ToggleGamemode(bool state)
    {
        _isEnabled = !state;
        if(!_isEnabled)
            _sprite.color = Color.black;
        else
            _sprite.color = Color.white;
    }

    private void OnDisable()
    {
        // The on image is restored on disable, so a re-enabled switcher starts from its default
        // look.
        _sprite.sprite = _spriteENABLED;
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }


    public void SetSprite(bool state)
    {

        // Outside gameplay the sprite is left as it is, so Reset calls made then have no visible
        // effect.
        if (!_isEnabled)
            return;
        if (state)
            _sprite.sprite = _spriteENABLED;
        else if (!state)
            _sprite.sprite = _spriteDISABLED;
    }

}
