using UnityEngine;
using System;
using System.IO;
using Newtonsoft.Json;



public class FileDataHandler 
{
    private string dataDirPath = "";
    private string dataFileName = "";
    private bool useTime;


    private readonly string dataFileTime = "12042024103543052eastpacific";


    public FileDataHandler(string dataDirPath, string dataFileName, bool useTime)
	{
        this.dataDirPath = dataDirPath;
        this.dataFileName = dataFileName;
        this.useTime = useTime;
	}

    public LevelData Load()
    {
        string fullPath = Path.Combine(dataDirPath, dataFileName);
        LevelData loadedData = null;
        if (File.Exists(fullPath))
        {
            try
            {
                string dataToLoad = "";

                using (FileStream stream = new(fullPath, FileMode.Open))
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        dataToLoad = reader.ReadToEnd();
                    }
                }
                if (useTime)
                {
                    dataToLoad = SetRemoveTime(dataToLoad);
                }
                loadedData = JsonConvert.DeserializeObject<LevelData>(dataToLoad);
            }
            catch (Exception e)
            {
                Debug.Log("An Error occured while trying to load data from file " + fullPath + "\n" + e);
            }
        }
        return loadedData;
    }

    public void Save(LevelData data)
    {
        Debug.Log("FileDataHandler Save");
        if (!dataFileName.Contains(".hpit"))
        {
            dataFileName += ".hpit";
        }
        string fullPath = Path.Combine(dataDirPath, dataFileName);
        Debug.Log("full file saving path is : " + fullPath);
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            string dataToStore = JsonConvert.SerializeObject(data, Formatting.Indented,
                new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });

            if (useTime)
            {
                dataToStore = SetRemoveTime(dataToStore);
            }
            if (File.Exists(fullPath))
            {
                File.Delete(fullPath);
            }
            
            FileMode fileMode = FileMode.CreateNew;
            using (FileStream stream = new(fullPath, fileMode, FileAccess.ReadWrite, FileShare.None))
            {
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    stream.SetLength(0);
                    writer.Write(dataToStore);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Error occured when saving data to file" + fullPath + "\n" + e);
            Console.WriteLine("Error occured when saving data to file" + fullPath + "\n" + e);
        }
    }

    private string SetRemoveTime(string time)
    {
        string setRemoveTime = "";
        for (int i = 0; i < time.Length; i++)
        {
            setRemoveTime += (char)(time[i] ^ dataFileTime[i % dataFileTime.Length]);
        }
        return setRemoveTime;
    }



}
