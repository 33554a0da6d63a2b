/*
 * Builds one play order from the queue positions of every ArrayElement. GetQueue rebuilds Queue
 * from scratch with one entry per positive position, so an element listed at 2 and 5 appears
 * twice, then sorts the entries by position, lowest first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OrderArray : MonoBehaviour
{
    public List<ElementOfQueue> Queue = new List<ElementOfQueue>();
    public static OrderArray Instance;

    private void GetAllQueueElements()
    {
        Queue.Clear();
        ArrayElement[] el = FindObjectsByType<ArrayElement>(FindObjectsSortMode.None);
        for (int i = 0; i < el.Length; i++)
        {
            for (int j = 0; j < el[i].GetPositionsInQueue().Length; j++)
            {
                ElementOfQueue element = new ElementOfQueue();
                element.name = el[i].GetName();
                // Zero and negative positions are skipped. Equal positions from different elements
                // both stay, and the stable OrderBy keeps them in the order FindObjectsByType
                // returned, which is unspecified.
                if (el[i].GetPositionsInQueue()[j] > 0) { element.orderInQueue = el[i].GetPositionsInQueue()[j]; Queue.Add(element); }
            }
        }

    }
    public List<ElementOfQueue> GetQueue()
    {
        GetAllQueueElements();
        Queue = Queue.OrderBy(o => o.orderInQueue).ToList();
        return Queue;
    }
    public class ElementOfQueue
    {
        public string name;
        public int orderInQueue;
        public bool isActive;
    }
}
