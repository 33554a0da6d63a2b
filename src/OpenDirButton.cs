using SFB;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class OpenDirButton : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {

    }

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }
    private void OnClick()
    {
        var paths = StandaloneFileBrowser.OpenFolderPanel("Select Folder", "", true);

        // An empty array means the dialog was cancelled, and the stored path stays as it was.
        if (paths.Length != 0)
        {
            Debug.Log(new System.Uri(paths[0]).AbsolutePath);
            // LocalPath keeps characters such as spaces unescaped, so "My Dir" is stored as it is.
            ProjectData._projectPath = new System.Uri(paths[0]).LocalPath;
        }
    }

}
