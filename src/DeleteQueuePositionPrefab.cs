/*
 * Lets a queue-position row destroy its own object through Delete.
 */
using UnityEngine;

public class DeleteQueuePositionPrefab : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void Delete()
    {
        Destroy(gameObject);
    }
}
