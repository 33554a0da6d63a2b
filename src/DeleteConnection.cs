/*
 * Component whose FixedUpdate does no work.
 */
using UnityEngine;

public class DeleteConnection : MonoBehaviour
{
    void FixedUpdate()
    {
        
    }
}
