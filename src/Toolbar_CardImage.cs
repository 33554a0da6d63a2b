using UnityEngine;

/// <summary>
/// Logs mouse drag and hover over the card image.
/// </summary>
public class Toolbar_CardImage : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnMouseDrag()
    {
        Debug.Log("i work !Toolbarcard");
    }

    void OnMouseOver()
    {
        Debug.Log("i work !Toolbarcard");
    }
}
