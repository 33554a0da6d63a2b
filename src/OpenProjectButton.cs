/*
 * Opens an existing project. A native file dialog filters for the "hpit" extension, and the chosen
 * file's name and folder go into ProjectData before "SampleScene" loads. The coroutine requests
 * the file through WWW and waits for it to finish before it sets those fields.
 */
using SFB;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Button))]
public class OpenProjectButton : MonoBehaviour, IPointerDownHandler
{
    public Text output;
    public string fileName;
    public void OnPointerDown(PointerEventData eventData)
    {

    }

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }
    private void OnClick()
    {
        var paths = StandaloneFileBrowser.OpenFilePanel("Title", "", "hpit", false);

        if (paths.Length != 0)
        {
            Debug.Log(new System.Uri(paths[0]).Fragment);
            StartCoroutine(OpenProjectRoutine(new System.Uri(paths[0])));
        }
    }

    private IEnumerator OpenProjectRoutine(System.Uri uri)
    {
        // For a URI that is not a file, fileName keeps whatever it held before, such as an
        // Inspector value.
        if(uri.IsFile)
        {
            fileName = System.IO.Path.GetFileName(uri.LocalPath);
        }
        var loader = new WWW(uri.AbsoluteUri);
        yield return loader;
        Debug.Log(uri.AbsolutePath);
        // The folder comes from the unescaped LocalPath, so spaces stay as they are.
        ProjectData._projectPath = System.IO.Path.GetDirectoryName(uri.LocalPath);
        // The project name keeps its extension, for example "level.hpit".
        ProjectData._projectName = fileName;
        SceneManager.LoadScene("SampleScene");
    }

}
