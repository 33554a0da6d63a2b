/*
 * Reads and writes a LevelData as JSON through Newtonsoft.Json in a file under a given directory,
 * optionally passing the text through a character-wise XOR with a fixed key. Load returns null
 * when the file is absent or reading fails. Errors inside the try blocks are logged rather than
 * thrown.
 */
using UnityEngine;
using System;
using System.IO;
using Newtonsoft.Json;



public class FileDataHandler 
{
    private string dataDirPath = "";
    private string dataFileName = "";
    private bool useEncryption;


    private readonly string encryptionKey = "12042024103543052eastpacific";


    public FileDataHandler(string dataDirPath, string dataFileName, bool useEncryption)
	{
        this.dataDirPath = dataDirPath;
        this.dataFileName = dataFileName;
        this.useEncryption = useEncryption;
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
                if (useEncryption)
                {
                    // XOR is its own inverse, so the same routine that scrambles the text on save
                    // restores it here.
                    dataToLoad = EncryptDecrypt(dataToLoad);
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
        // The extension is added to the stored field itself, so it carries over to later saves,
        // and the check keeps it from being appended twice; Load uses the name as it stands.
        if (!dataFileName.Contains(".hpit"))
        {
            dataFileName += ".hpit";
        }
        string fullPath = Path.Combine(dataDirPath, dataFileName);
        Debug.Log("full file saving path is : " + fullPath);
        try
        {
            // Creates any missing directories on the path and leaves existing ones unchanged.
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            string dataToStore = JsonConvert.SerializeObject(data, Formatting.Indented,
                new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });

            if (useEncryption)
            {
                dataToStore = EncryptDecrypt(dataToStore);
            }
            if (File.Exists(fullPath))
            {
                // The old file is removed first because FileMode.CreateNew fails when the file
                // already exists.
                File.Delete(fullPath);
            }
            
            using (FileStream stream = new(fullPath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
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

    private string EncryptDecrypt(string data)
    {
        string result = "";
        for (int i = 0; i < data.Length; i++)
        {
            // Character i is XORed with key character i modulo the key length, so the key repeats
            // along the text.
            result += (char)(data[i] ^ encryptionKey[i % encryptionKey.Length]);
        }
        return result;
    }



}
