/*
 * Context-menu list of one ArrayElement's queue positions, shown as prefab rows that each hold an
 * input field. Each enable destroys the old rows and respawns one row per stored position, with a
 * 0.01-second wait before each. AddToQueue appends a row prefilled with one past the highest
 * position across all elements, or 1 when there is none.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class QueueContainer : MonoBehaviour
{
    [SerializeField] private TMP_InputField _inputField;
    [SerializeField] private ArrayElement _arrayElement;
    [SerializeField] private GameObject _placeInQueuePrefab;
    [SerializeField] private Transform _containerTransform;
    public string GetName()
    {
        return _inputField.text;
    }
    public void OnEnable()
    {
        foreach (Transform child in _containerTransform)
        {
            // Destroy takes effect at the end of the frame, and the coroutine waits before its
            // first spawn, so old rows are gone before new ones appear.
            Destroy(child.gameObject);
        }
        StartCoroutine(OnEnableTimer(_arrayElement.GetPositionsInQueue().Length));
    }
    public void OnDisable()
    {
    }
    public IEnumerator OnEnableTimer(int timesToSpawn)
    {
        for (int i = 0; i < timesToSpawn; i++)
        {
            yield return new WaitForSeconds(0.01f);
            GameObject place = Instantiate(_placeInQueuePrefab, _containerTransform);
            place.GetComponentInChildren<TMP_InputField>().text = _arrayElement.GetPositionsInQueue()[i].ToString();
            place.transform.SetParent(_containerTransform);
        }
    }
    public void AddToQueue()
    {
        GameObject place = Instantiate(_placeInQueuePrefab, _containerTransform);
        place.transform.SetParent(_containerTransform);
        if (FindObjectOfType<OrderArray>().GetQueue().Count == 0)
        {
            place.GetComponentInChildren<TMP_InputField>().text = "1";
            return;
        }
        // GetQueue is sorted lowest first, so Last() holds the highest position: positions 1, 2
        // and 4 give "5". The row holds only text; nothing is stored until
        // RefreshQueuePositions.Refresh reads the rows.
        string last = (FindObjectOfType<OrderArray>().GetQueue().Last().orderInQueue + 1).ToString();
        place.GetComponentInChildren<TMP_InputField>().text = last;
        return;
    }
}
