/*
 * Each physics step, centres this object on the main camera in x and y, keeps its own z, and
 * scales it with zoom: orthographic size 10 gives scale 2.
 */
using UnityEngine;

public class DC_SnapToCamera : MonoBehaviour
{
    [SerializeField] private Collider2D _collider;
    private Camera _cam;

    private void Start()
    {
        _cam = Camera.main;
    }
    private void FixedUpdate()
    {
        transform.position = new Vector3(_cam.transform.position.x, _cam.transform.position.y, transform.position.z);

        Vector3 scale = Vector3.one;
        scale.x = scale.y = scale.z = _cam.orthographicSize / 5f;

        transform.localScale = scale;
    }
}
