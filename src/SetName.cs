using TMPro;
using UnityEngine;

public class SetName : MonoBehaviour
{
    [SerializeField] private TMP_InputField inputField;
    [SerializeField] ArrayElement _Element;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnEnable()
    {
        inputField.text = _Element.GetName();
    }
    //При завершении корректировки входного поля, мы пытаемся сохранить имя
    //в ArrayElement'e
    public void OnEndEdit()
    {
        _Element.SetName(inputField.text);

    }
}
