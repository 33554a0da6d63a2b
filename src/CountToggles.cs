/*
 * Scores the gameplay test in which the player toggles elements in the order held by OrderArray.
 * Each click from ToggleLogicalElement arrives at ToggleChecker with the element's name. A wrong
 * click is inserted into the expected queue at the current position, so the player must undo it
 * next, and it adds one to the total. Matching the last entry sends the percentage of correct
 * toggles to the results panel.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class CountToggles : MonoBehaviour
{
    private int _allTogglesQuantity;
    private int _correctTogglesQuanity;

    private bool _isEnabled = false;
    private bool _isComplete = false;
    [SerializeField] private int _maxMark;
    private int _mark;
    private bool _isCurrentToggleAddedByIncorrect;
    [SerializeField] private int _onFailDecreaser;
    [SerializeField] private int _minMarkToComplete;
    private List<OrderArray.ElementOfQueue> _correctQueue = new List<OrderArray.ElementOfQueue>();
    private int _currentToToggle = 1;

    [SerializeField] private C_Results _resultsCanvas;

    public delegate void D_OnIncorrectToggle();
    /// <summary>
    /// Static, so listeners subscribe without a reference, and it is invoked after each wrong
    /// toggle.
    /// </summary>
    public static D_OnIncorrectToggle d_OnIncorrectToggle;
    

    private void Start()
    {
        ToggleSandbox.toggleGamemode += ToggleGamemode;
    }

    private void OnDestroy()
    {
        ToggleSandbox.toggleGamemode -= ToggleGamemode;
    }


    public void ToggleGamemode(bool state)
    {
        // A true argument switches scoring off, and a false one starts a fresh attempt.
        _isEnabled = !state;
        if (!_isEnabled)
        {
            OnGamemodeExit();
        }
        else
        {
           OnGamemodeEnter(); 
        }
    }

    public void OnGamemodeEnter()
    {
        _isCurrentToggleAddedByIncorrect = false;
        _mark = _maxMark;
        _correctTogglesQuanity = 0;
        // The total starts at the queue length and grows by one per wrong toggle, and it becomes
        // the denominator of the final score.
        _allTogglesQuantity = FindObjectOfType<OrderArray>().GetQueue().Count;
        _currentToToggle = 1;
        _isComplete = false;
        _correctQueue.Clear();
        _correctQueue = FindObjectOfType<OrderArray>().GetQueue();
    }

    public void OnGamemodeExit()
    {
    }

    public void ToggleChecker(string name)
    {
        if (!_isEnabled||_isComplete)
        {
            return;
        }
        // With an empty queue, the first click already lands here and ends the test without
        // showing results.
        if(_currentToToggle > _correctQueue.Count)
        {
            _isComplete = true;
            print("outofrange");
            return;
        }
        // _currentToToggle is 1-based, so the expected entry is at index _currentToToggle-1.
        if(_correctQueue[_currentToToggle-1].name == name)
        {
            OnCorrectToggle();
            _currentToToggle++;
            if (_currentToToggle > _correctQueue.Count)
            {
                OnComplete();
                _isComplete = true;
            }
            
        }
        else
        {
            OnIncorrectToggle(name);
        }
        
        
    }

    private void OnCorrectToggle()
    {
        // The matched entry is the one inserted by the last wrong toggle, so undoing a mistake
        // earns no point.
        if (_isCurrentToggleAddedByIncorrect)
        {
            _isCurrentToggleAddedByIncorrect = false;
            return;
        }
        _correctTogglesQuanity++;
       
    }

    private void OnIncorrectToggle(string name)
    {
        _allTogglesQuantity++;
        //first step - create element
        OrderArray.ElementOfQueue elementOfQueue = new OrderArray.ElementOfQueue();
        elementOfQueue.name = name;
        elementOfQueue.orderInQueue = _currentToToggle;

        //add element to queue
        _correctQueue.Add(elementOfQueue);

        //push some of stuff to the right
        foreach(OrderArray.ElementOfQueue element in _correctQueue)
        {
            // Every entry at or after the insertion slot moves one place right, and the sort then
            // leaves the new entry at index _currentToToggle-1 as the next expected toggle.
            if(element.orderInQueue >= elementOfQueue.orderInQueue)
            {
                if (element != elementOfQueue)
                {
                    element.orderInQueue++;
                }
                
            }
        }
        _correctQueue = _correctQueue.OrderBy(o=>o.orderInQueue).ToList();

        _isCurrentToggleAddedByIncorrect = true;

        if (_mark < _minMarkToComplete)
        {
            OnFail();
        }
        d_OnIncorrectToggle();
    }

    private void OnComplete()
    {
        print("Test Ended");
        // Example: four queued toggles and one wrong click give a total of 5; the undo earns
        // nothing, and the four correct toggles give 4/5, a mark of 80.
        _mark = Mathf.RoundToInt(((float)_correctTogglesQuanity / _allTogglesQuantity) * 100f);
        print(_correctTogglesQuanity);
        print(_allTogglesQuantity);
        _resultsCanvas.ShowResults(_mark);
    }

    private void OnFail()
    {

    }
}
