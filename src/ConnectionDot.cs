/*
 * Handle for one of the three points of a connection's LineRenderer. Hovering shows its sprite,
 * right-clicking destroys the parent connection, and dragging moves both the handle and its line
 * point to the mouse's world position. Input is ignored while the ToggleSandbox event reports
 * non-sandbox mode.
 */
using UnityEngine;

public class ConnectionDot : MonoBehaviour
{
    [SerializeField] private LineRenderer _lineRenderer;
    [Range(0, 2)]
    [SerializeField] private int _dotNumber;

    private bool _isHovered = false;

    private bool _isEnabled =  true;
    private void OnEnable()
    {
        ToggleSandbox.toggleGamemode += ToggleGamemode;
    }
    private void OnDisable()
    {
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }
    void OnMouseOver()
    {
        if (!_isEnabled) return;
        // Uses the previous hover state, so the sprite shows from the second frame over the dot.
        gameObject.GetComponent<SpriteRenderer>().enabled = _isHovered;
        _isHovered = true;
        if (Input.GetMouseButtonDown(1))
        {
            Destroy(gameObject.transform.parent.gameObject);
        }
    }

    void OnMouseExit()
    {
        if (!_isEnabled) return;
        _isHovered = false;
        gameObject.GetComponent<SpriteRenderer>().enabled = _isHovered;
    }
    void OnMouseDrag()
    {
        if (!_isEnabled) return;
        if (!_isHovered) return;

        Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Keeps the handle's depth; the line point receives the same world position, z included.
        position.z = transform.position.z; 
        _lineRenderer.SetPosition(_dotNumber, position);
        transform.position = position;
    }
    void ToggleGamemode(bool state)
    {
        _isEnabled = state;
    }
}
