using TMPro;
using UnityEngine;

/// <summary>
/// Save has an empty body.
/// </summary>
public class SaveCurrentLevel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Save(string name)
    {
    }
}
