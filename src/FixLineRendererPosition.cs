using UnityEngine;

/// <summary>
/// Holds a collider and line reference; it has no behaviour.
/// </summary>
public class FixLineRendererPosition : MonoBehaviour
{
    [SerializeField] private BoxCollider2D _collider;
    [SerializeField] private LineRenderer _lineRenderer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
