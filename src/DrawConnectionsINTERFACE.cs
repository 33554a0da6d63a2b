/*
 * Receives press, drag and release through the EventSystem handler interfaces instead of collider
 * mouse messages, so it works on UI graphics. The preview on _lineRenderer is the scratch state
 * shared by the three handlers. Press sets it up and drag redraws it. Release copies it into a new
 * instance of _prefab and zeroes it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// UI-event version of the connection drawer. The start point is taken on press, and the drag and
/// release logic matches DrawConnections.
/// </summary>
public class DrawConnectionsINTERFACE : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    [SerializeField] private GameObject _prefab;
    [SerializeField] private LineRenderer _lineRenderer;
    private Vector3 _startMousePosition;
    private bool _onDecline = false;
    private bool _isEnabled = true;
    public void OnPointerDown(PointerEventData data)
    {
        if (!_isEnabled) return;
        // Every later step assumes exactly three points.
        _lineRenderer.positionCount = 3;
        _startMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public void OnDrag(PointerEventData data)
    {
        if (!_isEnabled) return;
        // Once the right button is seen, _onDecline holds the cancel until release, since the
        // button reads as down for only one frame.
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
        // Start (0, 0) and pointer (3, -2) give the points (0, 0), (3, 0), (3, -2), all at z 0.
        firstPoint.x = _startMousePosition.x;
        thirdPoint.y = mousePosition.y;
        secondPoint.x = thirdPoint.x = mousePosition.x;
        firstPoint.y = secondPoint.y = _startMousePosition.y;
        _lineRenderer.SetPosition(0, firstPoint);
        _lineRenderer.SetPosition(1, secondPoint);
        _lineRenderer.SetPosition(2, thirdPoint);
    }

    public void OnPointerUp(PointerEventData data)
    {
        if (!_isEnabled) return;
        if (_onDecline)
        {
            // The preview is cleared here as well, and the flag is reset so the next gesture
            // starts uncancelled.
            _lineRenderer.SetPosition(0, Vector3.zero);
            _lineRenderer.SetPosition(1, Vector3.zero);
            _lineRenderer.SetPosition(2, Vector3.zero);
            _onDecline = false;
            return;
        }
        GameObject connection = Instantiate(_prefab, Vector3.zero, Quaternion.identity);
        // Activated explicitly, so the instance is live even if the prefab asset is saved
        // inactive.
        connection.SetActive(true);
        LineRenderer lineRenderer = connection.GetComponent<LineRenderer>();
        // Only the three LineRenderer points are copied; the instance's Connection dots are not
        // moved.
        lineRenderer.SetPosition(0, _lineRenderer.GetPosition(0));
        lineRenderer.SetPosition(1, _lineRenderer.GetPosition(1));
        lineRenderer.SetPosition(2, _lineRenderer.GetPosition(2));
        // Ends closer than 0.1 are treated as a click, and the new connection is destroyed.
        if (Vector3.Distance(lineRenderer.GetPosition(0), lineRenderer.GetPosition(2)) < 0.1f)
        {
            Destroy(connection);
        }
        _lineRenderer.SetPosition(0, Vector3.zero);
        _lineRenderer.SetPosition(1, Vector3.zero);
        _lineRenderer.SetPosition(2, Vector3.zero);
    }
}
