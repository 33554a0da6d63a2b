/*
 * Lets the user drag out a new connection on this collider in sandbox mode. Press records the
 * start point, drag redraws a three-point preview on _lineRenderer, and release instantiates
 * _prefab, copies the preview onto its LineRenderer and Connection dots, then clears the preview.
 * A right click during the drag cancels the gesture until release.
 */
using UnityEngine;

public class DrawConnections : MonoBehaviour
{
    [SerializeField] private GameObject _prefab;
    [SerializeField] private LineRenderer _lineRenderer;
    private Vector3 _startMousePosition;
    private bool _onDecline = false;
    private bool _isEnabled = true;
    private void OnEnable()
    {
        ToggleSandbox.toggleGamemode += ToggleGamemode;
    }
    private void OnDisable()
    {
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }
    void ToggleGamemode(bool isSandbox)
    {
        _isEnabled = isSandbox;
    }
    void OnMouseDown()
    {
        if (!_isEnabled) return;
        // The preview always has exactly three points, which the drag and release steps rely on.
        _lineRenderer.positionCount = 3;
        _startMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

    }
    void OnMouseDrag()
    {
        if (!_isEnabled) return;
        // The right button reads as down only in its first frame, so _onDecline keeps the gesture
        // cancelled for the rest of the drag.
        if (Input.GetMouseButtonDown(1) || _onDecline)
        {
            _onDecline = true;
            _lineRenderer.SetPosition(0, Vector3.zero);
            _lineRenderer.SetPosition(1, Vector3.zero);
            _lineRenderer.SetPosition(2, Vector3.zero);
            return;
        }
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector3 firstPoint = Vector3.zero, secondPoint = Vector3.zero, thirdPoint = Vector3.zero;
        // Builds an L: the start, a corner at mouse x and start y, then the mouse. Start (1, 2)
        // and mouse (4, 5) give (1, 2), (4, 2), (4, 5), all at z 0.
        firstPoint.x = _startMousePosition.x;
        thirdPoint.y = mousePosition.y;
        secondPoint.x = thirdPoint.x = mousePosition.x;
        firstPoint.y = secondPoint.y = _startMousePosition.y;
        _lineRenderer.SetPosition(0, firstPoint);
        _lineRenderer.SetPosition(1, secondPoint);
        _lineRenderer.SetPosition(2, thirdPoint);
    }
    void OnMouseUp()
    {
        if (!_isEnabled) return;
        if (_onDecline)
        {
            _onDecline = false;
            return;
        }
        GameObject connection = Instantiate(_prefab, Vector3.zero, Quaternion.identity);
        LineRenderer lineRenderer = connection.GetComponent<LineRenderer>();
        for (int i = 0; i < _lineRenderer.positionCount; i++)
        {
            lineRenderer.SetPosition(i, _lineRenderer.GetPosition(i));
            var dot = lineRenderer.GetComponent<Connection>().GetDot(i);
            // Each Connection dot moves onto its point but keeps its own z.
            dot.transform.position = new Vector3(lineRenderer.GetPosition(i).x, lineRenderer.GetPosition(i).y, dot.transform.position.z);
        }
        // Ends under 0.1 apart count as a click, not a drag, and the new connection is removed:
        // start (1, 2) and mouse (1.05, 2.05) are about 0.07 apart.
        if (Vector3.Distance(lineRenderer.GetPosition(0), lineRenderer.GetPosition(2)) < 0.1f)
        {
            Destroy(connection);
        }
        // Zeroing the preview hides it until the next press.
        _lineRenderer.SetPosition(0, Vector3.zero);
        _lineRenderer.SetPosition(1, Vector3.zero);
        _lineRenderer.SetPosition(2, Vector3.zero);
    }
}
