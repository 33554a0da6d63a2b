/*
 * Acts as the central save and load point for a level. Start either begins an empty level or, when
 * ProjectData names a project, builds a FileDataHandler for that file and loads it. Loading pushes
 * the file's LevelData into every scene component implementing IDataPersistence. Saving has each
 * of those components write into one LevelData, adds the project's password hash and salt, and
 * passes it to the handler. A save also runs on application quit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DataPersistenceManager : MonoBehaviour
{

    [Header("File Storage Config")]
    [SerializeField] private string fileName;

    private LevelData levelData;
    private List<IDataPersistence> dataPersistenceObjects;
    private FileDataHandler dataHandler;

    public static DataPersistenceManager instance { get; private set; }

    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogError("More than one DataPersistenceManager instance found");
        }
        // The newest instance always becomes the shared one, even after the error is logged.
        instance = this;
    }

    private void Start()
    {
        if (ProjectData._projectName==String.Empty||ProjectData._projectPath==String.Empty)
        {
            NewLevel();
        }
        else
        {
            fileName = ProjectData._projectName;
            dataHandler = new FileDataHandler(ProjectData._projectPath, fileName, true);
            // Components are gathered before loading because LoadLevel iterates this list.
            this.dataPersistenceObjects = FindAllDataPersistenceObjects();
            LoadLevel();
        }
        

    }

    private void OnApplicationQuit()
    {
        SaveLevel();
    }

    public void NewLevel()
    {
        this.levelData = new LevelData();
        
    }
    public void LoadLevel()
    {

        this.levelData = dataHandler.Load();
        if (instance.levelData == null)
        {
            Debug.Log("No gameData was found,creating new one");
            NewLevel();
            return;
        }
        //push the loaded data to all scripts that need it
        foreach (IDataPersistence dataPersistenceObject in dataPersistenceObjects)
        {
            dataPersistenceObject.LoadData(levelData);

        }
        // The file's password data is adopted only when ProjectData has none yet, so an existing
        // hash is kept and is written back on the next save.
        if (ProjectData._projectPasswordHash == string.Empty || ProjectData._projectPasswordHash == null)
        {
            ProjectData._projectPasswordHash = instance.levelData._passwordHash;
            ProjectData._projectPasswordSalt = instance.levelData._passwordSalt;
        }
            // After distribution, the loaded object is swapped for an empty one, so the next save
            // is built only from what components write through SaveData.
            this.levelData = new LevelData();
    }

    public void SaveLevel()
    {
        print("I work");
        // Without a project there is no file, and nothing is saved.
        if (dataHandler == null) return;
        // The list is refreshed on every save, so components created since loading are included.
        dataPersistenceObjects = FindAllDataPersistenceObjects();
        foreach (IDataPersistence dataPersistenceObject in dataPersistenceObjects)
        {
            dataPersistenceObject.SaveData(ref levelData);
        }
        levelData._passwordHash = ProjectData._projectPasswordHash;
        levelData._passwordSalt = ProjectData._projectPasswordSalt;

        //save the level data to a file using the data handler
        dataHandler.Save(levelData);

    }

    public void SaveLevelManually()
    {
        if (dataHandler == null) return;
        dataPersistenceObjects = FindAllDataPersistenceObjects();
        foreach (IDataPersistence dataPersistenceObject in dataPersistenceObjects)
        {
            dataPersistenceObject.SaveData(ref levelData);
        }
        levelData._passwordHash = ProjectData._projectPasswordHash;
        levelData._passwordSalt = ProjectData._projectPasswordSalt;
        dataHandler.Save(levelData);
        // Unlike SaveLevel, the manual save then starts from an empty LevelData and drops the
        // gathered list, so each manual save is assembled fresh.
        this.levelData = new LevelData();
        levelData.ClearData();
        dataPersistenceObjects.Clear();
    }

    private List<IDataPersistence> FindAllDataPersistenceObjects()
    {
        // Collects the active MonoBehaviours in the scene and keeps those implementing
        // IDataPersistence.
        IEnumerable<IDataPersistence> dataPersistenceObjects = FindObjectsOfType<MonoBehaviour>().OfType<IDataPersistence>();
        return new List<IDataPersistence>(dataPersistenceObjects);
      
    }


}
