/*
 * Shows and hides the results panel on its own GameObject, filling in the current project name and
 * a percentage score.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class C_Results : MonoBehaviour
{

    [SerializeField] private TextMeshProUGUI _projectNameText;
    [SerializeField] private TextMeshProUGUI _resultText;

    Dictionary<int, string> MarkToLetter = new Dictionary<int, string>();
    private string _letterMark;

    public void ShowResults(int result)
    {
        gameObject.SetActive(true);
        _projectNameText.text = ProjectData._projectName;
        // The score is shown exactly as passed in, so 80 appears as 80% with no rounding here.
        _resultText.text = $"Результат : {result}%";
        
    }

    public void HideResults()
    {
        // Hiding deactivates the panel and blanks the score text, so the next ShowResults starts
        // from an empty label.
        gameObject.SetActive(false);
        _resultText.text = "";
        MarkToLetter.Clear();
    }

    private void ReturnLetterMark(int mark)
    {
        foreach(var item in MarkToLetter)
        {
            if(mark <= item.Key)
            {
                _letterMark = item.Value;
                return;
            }
        }
    }
}
