/*
 * Non-logical scene element with a display name, a sprite picked by a selector value from the
 * inspector-defined CommonSprites table, and a GUID identifier. SaveData writes its position,
 * name, identifier, sprite rotation, selector and the world position of its child name label into
 * LevelData.CommonElements under the identifier. LoadData(LevelData.CommonElement) restores name,
 * sprite, rotation, identifier and label position, then refreshes the label text from the restored
 * name.
 */
using UnityEngine;
using Ookii.Dialogs;

public class CommonElement : MonoBehaviour, IDataPersistence
{
    [SerializeField] private EnumCommonSpritePair[] CommonSprites;
    [SerializeField] private string _elementName;
    [SerializeField] private bool _isEnabled;
    [SerializeField] private string _ID;
    [SerializeField] private LevelData.nonLogicalSpriteSelector spriteSelector;
    [SerializeField] private SpriteRenderer spriteRenderer;
    private void Start()
    {
        // _ID is serialized, so an identifier set in the inspector or by loading is kept; only an
        // empty one gets a fresh GUID.
        if (_ID.Equals(null) || _ID.Equals(""))
        {
            GenerateGuid();
        }
    }
    
    /// <summary>
    /// The selector is stored even when no pair matches, and then the sprite stays unchanged; with
    /// duplicate selectors in CommonSprites the last matching pair wins.
    /// </summary>
    public void SetSprite(LevelData.nonLogicalSpriteSelector selector)
    {
        this.spriteSelector = selector;
        foreach (var commonSpritePair in CommonSprites)
        {
            if (commonSpritePair.nonLogicalSpriteSelector == spriteSelector)
            {
                spriteRenderer.sprite = commonSpritePair.sprite;
                spriteSelector = commonSpritePair.nonLogicalSpriteSelector;
                Debug.Log(commonSpritePair.nonLogicalSpriteSelector.ToString() + " ? " +
                              spriteSelector.ToString() + "\n" +
                              (commonSpritePair.nonLogicalSpriteSelector == spriteSelector).ToString());

            }
        }
    }


    public string GetName()
    {
        return _elementName;
    }
    public void SetName(string name)
    {
        _elementName = name;
    }

    public void GenerateGuid()
    {
        _ID = System.Guid.NewGuid().ToString();
    }

    public void LoadData(LevelData data)
    {
    }

    public void LoadData(LevelData.CommonElement thisData)
    {
        this.spriteSelector = thisData.spriteSelector;
        // The name has to be in place before the label's SetName below, which reads it back
        // through GetName.
        this.SetName(thisData.name);
        SetSprite(thisData.spriteSelector);
        this.spriteRenderer.gameObject.transform.rotation = thisData.spriteRotation;
        _ID = thisData.identifier;
        _elementName = thisData.name;
        // GetComponentInChildren also searches this object itself; the label is moved to the saved
        // world position.
        gameObject.GetComponentInChildren<DisplayNameNonLogical>().gameObject.transform.position = new Vector3(thisData.namePosition.x, thisData.namePosition.y, thisData.namePosition.z);
        gameObject.GetComponentInChildren<DisplayNameNonLogical>().SetName();

    }

    public void SaveData(ref LevelData data)
    {
        LevelData.CommonElement element = new LevelData.CommonElement();
        element.position = new LevelData.Vector3Custom();
        element.position.x = this.gameObject.transform.position.x;
        element.position.y = this.gameObject.transform.position.y;
        element.position.z = this.gameObject.transform.position.z;
        element.name = GetName();
        element.identifier = _ID;
        element.spriteRotation = new Quaternion();
        element.spriteRotation = this.spriteRenderer.transform.rotation;
        element.spriteSelector = this.spriteSelector;
        element.namePosition = new LevelData.Vector3Custom();
        // The label's world position is saved, which is the form LoadData restores.
        Vector3 namePosition = gameObject.GetComponentInChildren<DisplayNameNonLogical>().gameObject.transform.position;
        element.namePosition.x = namePosition.x;
        element.namePosition.y = namePosition.y;
        element.namePosition.z = namePosition.z;
        data.CommonElements.Add(_ID, element);
    }
    /// <summary>
    /// Inspector row mapping one selector value to the sprite that SetSprite shows for it.
    /// </summary>
    [System.Serializable]
    public struct EnumCommonSpritePair
    {
        public LevelData.nonLogicalSpriteSelector nonLogicalSpriteSelector;
        public Sprite sprite;
    }
}
