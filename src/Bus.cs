/*
 * Represents a placed bus drawn by a LineRenderer, with its draggable ends held in _dots, and
 * saves or restores it through LevelData. SaveData copies the line points, dot positions,
 * identifier and root position into a new LevelData.Bus keyed by the identifier, and
 * LoadData(LevelData.Bus) writes them back.
 */
using UnityEngine;

public class Bus : MonoBehaviour,IDataPersistence
{
    [SerializeField] private LineRenderer _lineRenderer;
    [SerializeField] private GameObject[] _dots;
    private string _ID = string.Empty;

    /// <summary>
    /// A GUID is made only when no identifier is set yet, so one already assigned by LoadData is
    /// kept.
    /// </summary>
    private void Start()
    {
        if (_ID.Equals(null) || _ID.Equals(""))
        {
            GenerateGuid();
        }
        
    }

    void Update()
    {
        
    }
    /// <summary>
    /// Indices at or past the end are logged and clamped to the last dot: with three dots,
    /// GetDot(5) returns _dots[2].
    /// </summary>
    public GameObject GetDot(int index)
    {
        if (index >= _dots.Length)
        {
            Debug.LogError("Connection index out of range");
            return _dots[_dots.Length - 1];
        }

        return _dots[index];
    }
    public void GenerateGuid()
    {
        _ID = System.Guid.NewGuid().ToString();
    }

    public void SaveData(ref LevelData data)
    {
        LevelData.Bus bus = new LevelData.Bus();
        for (int i = 0; i < _lineRenderer.positionCount; i++)
        {
            bus.lineRendererDotPositions[i] = _lineRenderer.GetPosition(i);
        }


        for (int i = 0; i < _dots.Length; i++)
        {
            bus.dotPositions[i] = _dots[i].transform.position;
        }

        bus.identifier = _ID;

        bus.position = transform.position;


        data.Buses.Add(bus.identifier, bus);
    }

    public void LoadData(LevelData data)
    {
    }

    public void LoadData(LevelData.Bus bus)
    {
        _lineRenderer.SetPositions(bus.lineRendererDotPositions);
        for (int i = 0; i < _dots.Length; i++)
        {
            // Each saved dot position takes the dot's current z first, so loading moves dots only
            // in x and y.
            bus.dotPositions[i].z = GetDot(i).transform.position.z;
            GetDot(i).transform.position = bus.dotPositions[i];
        }

        transform.position = bus.position;

        _ID = bus.identifier;
    }
}
