/*
 * Persists a placed connection whose path is a LineRenderer and whose draggable points are the
 * _dots objects. SaveData stores every line point and the GUID identifier in a new
 * LevelData.Connection keyed by that identifier; LoadData(LevelData.Connection) restores the
 * points, moves each dot onto its point and takes back the identifier.
 */
using UnityEngine;

public class Connection : MonoBehaviour, IDataPersistence
{
    [SerializeField] private GameObject[] _dots;
    [SerializeField] private LineRenderer _lineRenderer;

    private string _ID = string.Empty;

    private void Start()
    {
        if (_ID.Equals(null) || _ID.Equals(""))
        {
            GenerateGuid();
        }
        
    }

    /// <summary>
    /// Indices at or past the end log an error and return the last dot: with three dots, GetDot(4)
    /// returns _dots[2].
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
        print("positionCount : " + _lineRenderer.positionCount.ToString());
        LevelData.Connection connection = new LevelData.Connection();
        for (int i = 0; i < _lineRenderer.positionCount; i++)
        {
            connection.dotPositions[i] = _lineRenderer.GetPosition(i);
        }

        connection.identifier = _ID;

        data.Connections.Add(connection.identifier, connection);
    }

    public void LoadData(LevelData data)
    {
    }

    public void LoadData(LevelData.Connection connection)
    {
        _lineRenderer.SetPositions(connection.dotPositions);
        for (int i = 0; i < _dots.Length; i++)
        {
            // Each dot keeps its own z, so only x and y come from the saved data.
            connection.dotPositions[i].z = GetDot(i).transform.position.z;
            GetDot(i).transform.position = connection.dotPositions[i];
        }

        _ID = connection.identifier;
    }
}
