using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class RefreshQueuePositions : MonoBehaviour
{
    [SerializeField] private ArrayElement _element;
    /// <summary>
    /// Method to refresh positions in queue. Each{QueueInputField.cs} in Context_Menu.prefab sends a value from InputField to the method SetPositionsInQueue(newArray) in {ArrayElement.cs}
    /// </summary>
    public void Refresh()
    {
        List<int> list = new List<int>();
        QueueInputField[] childInputs = GetComponentsInChildren<QueueInputField>();
        if (childInputs == null)
        {
            return;
        }
        for (int i = 0; i < childInputs.Length; i++)
        {
            string value = childInputs[i].GetComponentInChildren<TMP_InputField>().text;
            // A non-number row is set to "999" and left out. The other rows are saved.
            if (!int.TryParse(value, out int result))
            {
                Debug.LogError("input value is not an int ");
                childInputs[i].GetComponentInChildren<TMP_InputField>().text = "999";
                continue;
            };
            list.Add(int.Parse(value));
        }
        _element.SetPositionsInQueue(list.ToArray());
    }
}
