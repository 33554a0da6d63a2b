/*
 * Lets an object be dragged with the mouse only while Left Control is held and the last
 * toggleGamemode event passed true. The drop point is snapped to a step read from EditPreferences
 * on each drag frame.
 */
using UnityEngine;

public class DragElement : MonoBehaviour
{
    private bool _isEnabled = true;
    private int _decimalRounding;
    private void OnEnable()
    {
        ToggleSandbox.toggleGamemode += ToggleIsEnabled;
    }

    private void OnDisable()
    {
        ToggleSandbox.toggleGamemode -= ToggleIsEnabled;
    }

    private void ToggleIsEnabled(bool state)
    {
        _isEnabled = state;
    }
    public void OnMouseDrag()
    {
        if (!_isEnabled || !Input.GetKey(KeyCode.LeftControl))
        {
            return;
        }

        // Only x and y are used below; the object keeps its own z.
        Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        _decimalRounding = FindObjectOfType<EditPreferences>().DragRoundToDecimals();

        if (_decimalRounding == 0)
        {
            transform.position = new Vector3(Mathf.Round(position.x), Mathf.Round(position.y), transform.position.z);
            return;
        }
        if (_decimalRounding >= 1)
        {
            // Step is 0.1 divided by the setting. With setting 1, x = 2.345 gives Round(23.45) *
            // 0.1 = 2.3; with setting 2, Round(46.9) * 0.1 / 2 = 2.35, a step of 0.05.
            transform.position = new Vector3(Mathf.Round(position.x * 10 * _decimalRounding) * 0.1f / _decimalRounding, Mathf.Round(position.y * 10 * _decimalRounding) * 0.1f / _decimalRounding, transform.position.z);
            return;
        }
        // Negative settings skip snapping, so the object follows the cursor exactly.
        transform.position = new Vector3(position.x, position.y, transform.position.z);
    }
}
