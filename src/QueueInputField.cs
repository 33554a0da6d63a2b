/*
 * Empty marker component that RefreshQueuePositions uses to find queue input rows.
 */
using UnityEngine;

public class QueueInputField : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
