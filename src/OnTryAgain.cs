using UnityEngine;

public class OnTryAgain : MonoBehaviour
{
    [SerializeField] private C_Results _c_results;
    [SerializeField] private CountToggles _countToggles;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Results are hidden before the same reset ForceRetryButton performs.
    /// </summary>
    public void OnClick()
    {
        _c_results.HideResults();
        _countToggles.OnGamemodeEnter();
        ToggleLogicalElement[] toggles = FindObjectsOfType<ToggleLogicalElement>();
        foreach (var element in toggles)
        {
            element.Reset();
        }
    }
}
