/*
 * Rebuilds a saved level in the scene and implements only the loading side of IDataPersistence. It
 * builds a lookup from the Inspector-assigned type and prefab pairs. It then instantiates one
 * prefab per LevelData record: logical elements first, then connections, buses and common
 * elements. Each new object's own component receives the record to restore its details.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OnLoadInstantiator : MonoBehaviour, IDataPersistence
{
    [SerializeField] private EnumGameObjectPair[] Prefabs;
    Dictionary<LevelData.type, GameObject> PrefabsDictionary = new Dictionary<LevelData.type, GameObject>();
    Dictionary<LevelData.nonLogicalSpriteSelector, Sprite> CommonSpritesDictionary = new Dictionary<LevelData.nonLogicalSpriteSelector, Sprite>();

    [Serializable]
    public struct EnumGameObjectPair
    {
        public LevelData.type type;
        public GameObject gameObject;
    }

    private void ConvertToDict()
    {
        // Cleared first because LoadData can run more than once, and Add throws if two pairs share
        // a type.
        PrefabsDictionary.Clear();
        for (int i = 0; i < Prefabs.Length; i++)
        {
            PrefabsDictionary.Add(Prefabs[i].type, Prefabs[i].gameObject);
        }
    }

    /// <summary>
    /// Empty, so this component writes nothing into the level data on save.
    /// </summary>
    public void SaveData(ref LevelData data)
    {
    }

    private void ClearScene()
    {
    }

    public void LoadData(LevelData data)
    {
        ConvertToDict();
        ClearScene();
        //normal logical elements
        foreach (KeyValuePair<string, LevelData.LogicalElement> logicalElement in data.LogicalElements)
        {
            // The record's type selects the prefab; a type with no assigned pair throws
            // KeyNotFoundException and stops the rest of the load.
            GameObject prefab = PrefabsDictionary[logicalElement.Value.type];
            GameObject logElement = Instantiate(prefab, new Vector3(logicalElement.Value.position.x,
                logicalElement.Value.position.y, logicalElement.Value.position.z), prefab.transform.rotation);

            // Only blocks and switchers get the saved sprite rotation and an ArrayElement load,
            // while other logical types keep the prefab defaults.
            if (logicalElement.Value.type == LevelData.type.block||logicalElement.Value.type==LevelData.type.switcher)
            {
                logElement.GetComponentInChildren<SpriteRenderer>().gameObject.transform.rotation =
                    logicalElement.Value.spriteRotation;

                logElement.GetComponent<ArrayElement>().LoadData(logicalElement.Value);
            }
        }
        //connections
        if (data.Connections.Count != 0)
        {
            foreach (KeyValuePair<string, LevelData.Connection> connection in data.Connections)
            {
                GameObject prefab = PrefabsDictionary[connection.Value.type];
                // Connections start at the prefab's own position because the Connection record has
                // no position field, and their dot positions arrive through LoadData.
                GameObject connectionGame = Instantiate(prefab, prefab.transform.position, prefab.transform.rotation);
                connectionGame.GetComponent<Connection>().LoadData(connection.Value);
            }
        }
        //buses
        if (data.Buses.Count != 0)
        {
            foreach (KeyValuePair<string, LevelData.Bus> bus in data.Buses)
            {
                GameObject prefab = PrefabsDictionary[bus.Value.type];
                // Buses are placed directly at their stored Vector3 position.
                GameObject busGame = Instantiate(prefab, bus.Value.position, prefab.transform.rotation);
                busGame.GetComponent<Bus>().LoadData(bus.Value);
            }
        }
       
         Debug.Log("Common Elements Count : " + data.CommonElements.Count);
        if (data.CommonElements.Count != 0)
        {
            foreach (KeyValuePair<string, LevelData.CommonElement> commEle in data.CommonElements)
            {
                GameObject prefab = PrefabsDictionary[commEle.Value.type];
                // Common elements are positioned like logical elements, from the stored float
                // triple, and the CommonElement component restores the rest.
                GameObject commonElement = Instantiate(prefab,new Vector3 (commEle.Value.position.x,
                    commEle.Value.position.y,commEle.Value.position.z),prefab.transform.rotation);
                commonElement.GetComponent<CommonElement>().LoadData(commEle.Value);
            }
        }
    }
}
