/*
 * A scene element that carries a name, a GUID and a list of queue positions, and moves them to and
 * from LevelData. On Start, an element with a blank ID gets a new GUID and a name numbered one
 * past the highest number found among all elements' names. SaveData writes position, queue
 * positions, name, ID, sprite rotation, name-label position and element type into a LogicalElement
 * keyed by the ID. LoadData reads the matching fields back and refreshes the child DisplayName
 * label.
 */
using System;
using System.Linq;
using UnityEngine;

public class ArrayElement : MonoBehaviour, IDataPersistence {

    [SerializeField] private int[] _positionsInQueue;
    [SerializeField] private string _elementName;
    [SerializeField] private bool _isEnabled;
    [SerializeField] private string _ID;

    void Start()
    {
        // An element that already has an ID keeps its name; only one with a blank ID is given a
        // GUID, which SaveData uses as its key, and a numbered name.
        if (_ID.Equals(null) || _ID.Equals(""))
        {
            GenerateGuid();
            SetNameNewElement();
        }
    }
    /// <summary>
    /// Drops the first character of every element's name and parses the rest, so numbering assumes
    /// a one-character prefix: "AB3" becomes "B3", fails to parse and is ignored. The element's own
    /// unnumbered name, such as "B", leaves an empty string and does not count.
    /// </summary>
    private void SetNameNewElement()
    {
        int n = 0;
        foreach (ArrayElement el in FindObjectsOfType<ArrayElement>())
        {
            string str = el.GetName().Remove(0, 1);
            if (int.TryParse(str, out int res))
            {
                if (n <= int.Parse(str))
                {
                    // n becomes 13 for "B12", and stays one more than the highest number, so
                    // "B12" then "B13" gives 14.
                    n = int.Parse(str) + 1;
                }
            }
        }
        // With no numbered names found, n stays 0 and is raised to 1, so the first element becomes
        // its prefix plus "1".
        if (n <= 0)
        {
            n = 1;
        }
        // The number is appended to the current name, so a prefab named "B" becomes "B13". The
        // label is refreshed afterwards so that it shows the new name.
        SetName(GetName() + n.ToString());
        GetComponentInChildren<DisplayName>().SetName();
    }
    /// <summary>
    /// Negative positions are logged and dropped. Zero and duplicates are appended, though
    /// OrderArray.GetQueue later leaves out zero; Append plus ToArray builds a new array each call.
    /// </summary>
    public virtual void SetNumberInQueue(int numberInQueue)
    {
        if (numberInQueue < 0)
        {
            Debug.Log("Error : setting number in queue less than zero in " + gameObject.name);
            return;
        }
        _positionsInQueue = _positionsInQueue.Append(numberInQueue).ToArray();
    }
    public int[] GetPositionsInQueue()
    {
        return _positionsInQueue;
    }
    public void SetPositionsInQueue(int[] newArray)
    {
        Array.Clear(_positionsInQueue, 0, _positionsInQueue.Length);
        _positionsInQueue = newArray;
    }
    public string GetName()
    {
        return _elementName;
    }
    public void SetName(string name)
    {
        _elementName = name;
    }
    public void GenerateGuid()
    {
        _ID = Guid.NewGuid().ToString();
    }
    public void LoadData(LevelData data)
    {

    }
    /// <summary>
    /// Restores the queue positions, name and ID that SaveData writes; world position, sprite
    /// rotation and type are not touched here. The label is moved to the saved name position first
    /// and then refreshed with the new name.
    /// </summary>
    public void LoadData(LevelData.LogicalElement thisData)
    {
        _positionsInQueue = thisData.positionsInArray;
        SetName(thisData.name);
        _ID = thisData.identifier;
        gameObject.GetComponentInChildren<DisplayName>().gameObject.transform.position = new Vector3(thisData.namePosition.x, thisData.namePosition.y, thisData.namePosition.z);
        gameObject.GetComponentInChildren<DisplayName>().SetName();
    }
    public void SaveData(ref LevelData data)
    {
        LevelData.LogicalElement dataSave = new LevelData.LogicalElement();
        dataSave.position = new LevelData.Vector3Custom();
        dataSave.position.x = gameObject.transform.position.x;
        dataSave.position.y = gameObject.transform.position.y;
        dataSave.position.z = gameObject.transform.position.z;
        dataSave.positionsInArray = _positionsInQueue;
        dataSave.name = GetName();
        dataSave.identifier = _ID;
        dataSave.spriteRotation = new Quaternion();
        // Rotation is taken from the first SpriteRenderer found on this object or its children.
        dataSave.spriteRotation = gameObject.GetComponentInChildren<SpriteRenderer>().gameObject.transform.rotation;
        dataSave.namePosition = new LevelData.Vector3Custom();
        Vector3 NamePos = gameObject.GetComponentInChildren<DisplayName>().gameObject.transform.position;
        dataSave.namePosition.x = NamePos.x;
        dataSave.namePosition.y = NamePos.y;
        dataSave.namePosition.z = NamePos.z;
        ToggleLogicalElement.Type type = ToggleLogicalElement.Type.Block;
        type = gameObject.GetComponent<ToggleLogicalElement>().GetElementType();
        // Types other than Block and Switcher leave dataSave.type at its default value.
        switch (type)
        {
            case ToggleLogicalElement.Type.Block:
                dataSave.type = LevelData.type.block;
                break;
            case ToggleLogicalElement.Type.Switcher:
                dataSave.type = LevelData.type.switcher;
                break;
        }
        // The entry is keyed by the GUID, which LoadData later reads back into _ID.
        data.LogicalElements.Add(_ID, dataSave);
    }
}
