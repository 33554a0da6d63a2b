/// <summary>
/// A part of the scheme that DataPersistenceManager saves to and loads from the project's file.
/// </summary>
public interface IDataPersistence
{
    void LoadData(LevelData data);
    void SaveData(ref LevelData data);
}
