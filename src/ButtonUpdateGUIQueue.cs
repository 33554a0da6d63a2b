/*
 * Button handler that asks the first UpdateGUIQueue found in the scene to refresh its text.
 */
using UnityEngine;

public class ButtonUpdateGUIQueue : MonoBehaviour
{
    public void OnClick()
    {
        FindObjectOfType<UpdateGUIQueue>().UpdateText();
    }
}
