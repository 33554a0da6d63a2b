/*
 * Empty marker component; OpenContextMenu finds menus by looking for it.
 */
using UnityEngine;

public class ContextMenu : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
