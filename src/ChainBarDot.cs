/*
 * Drag handle for one end of a horizontal bar drawn by a LineRenderer. Hovering shows its sprite,
 * right-clicking destroys the parent object, and dragging slides the handle and its line point
 * along x only. Leaving the handle resizes the shared box collider to cover the span between the
 * two line points. The ToggleSandbox event turns all of this on or off.
 */
using UnityEngine;

public class ChainBarDot : MonoBehaviour
{
    [SerializeField] private BoxCollider2D _collider;
    [SerializeField] private LineRenderer _lineRenderer;
    [Range(0, 1)]
    [SerializeField] private int _dotNumber;

    private bool _isHovered = false;
    /// <summary>
    /// Fraction of the bar's length that the collider covers after OnMouseExit.
    /// </summary>
    float _freeZoneQuotient = 0.8f;
    private bool _isEnabled = true;
    private void OnEnable()
    {
        ToggleSandbox.toggleGamemode += ToggleGamemode;
    }
    void Start()
    {
        
    }
    private void OnStart()
    {
        transform.position = _lineRenderer.GetPosition(_dotNumber).normalized;
    }
    private void OnDisable()
    {
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }
    void OnMouseOver() 
    {
        if (!_isEnabled) return;
        // The sprite takes the previous hover state, so it appears from the second frame over the
        // dot.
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
        Vector2 size = new Vector2();
        size.y = _collider.size.y;
        // Line points at x -2 and 3 give width |3 - (-2)| * 0.8 = 4, and the next step gives
        // offset x (-2 + 3) / 2 = 0.5.
        size.x = Mathf.Abs(_lineRenderer.GetPosition(1).x - _lineRenderer.GetPosition(0).x) * _freeZoneQuotient;
        _collider.size = size;
        _collider.offset = new Vector2((_lineRenderer.GetPosition(0).x + _lineRenderer.GetPosition(1).x) / 2, _collider.offset.y);
    }
    void OnMouseDrag()
    {
        if (!_isEnabled) return;
        if (!_isHovered) return;

        Vector3 position = new();
        position.x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
        position.y = transform.position.y;
        position.z = _lineRenderer.GetPosition(_dotNumber).z;
        transform.position = position;
        position.y = _lineRenderer.GetPosition(_dotNumber).y;
        // The line point is kept relative to the collider's object: mouse x 5 with that object at
        // x 2 stores x 3, while the line point's own y and z are kept.
        position.x -= _collider.transform.position.x;

        _lineRenderer.SetPosition(_dotNumber, position);
    }

    void ToggleGamemode(bool state)
    {
        _isEnabled = state;
        // Leaving sandbox also hides a sprite left showing from a hover.
        if (!_isEnabled) gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }


}
