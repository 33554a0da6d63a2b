/*
 * Writes the queue of the scene's OrderArray into a text field, one "name : order" line per entry.
 * Entries A at 1 and B at 2 give "A : 1" then "B : 2".
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class UpdateGUIQueue : MonoBehaviour
{
    public static OrderArray Instance;
    [SerializeField] private TextMeshProUGUI _tmPro;
    public void UpdateText()
    {
        string str = "";
        List<OrderArray.ElementOfQueue> queue = FindObjectOfType<OrderArray>().GetQueue();
        for(int i = 0; i < queue.Count; i++)
        {
            str += queue[i].name + " : " + queue[i].orderInQueue.ToString() + "\n" ;
        }
        _tmPro.text = str;
    }
}
