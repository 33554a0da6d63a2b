/*
 * Toolbar card that spawns an element by drag and drop. While it is dragged the cursor shows the
 * card image. On drag end the cursor is reset, and the scene's spawnElement creates the element at
 * the mouse. The other handlers only log the card's type and selector.
 */
using UnityEngine;




using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Toolbar_Card : MonoBehaviour,IPointerDownHandler,IPointerUpHandler, IDragHandler,IEndDragHandler
{
    [SerializeField] private UnityEngine.UI.Image cardImage;
    [SerializeField] private LevelData.type type;
    [SerializeField] private LevelData.nonLogicalSpriteSelector spriteSelector;
    private CursorMode cursorMode = CursorMode.Auto;
    private Vector2 hotSpot = Vector2.zero;
    void Start()
    {
    }

    void OnMouseDrag()
    {
        Debug.Log("i work !" + type.ToString() + " " + spriteSelector.ToString()) ;
    }

    void OnMouseOver()
    {
        Debug.Log("i work !" + type.ToString() + " " + spriteSelector.ToString());
    }
    void Update()
    {
        
    }



    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("i work !" + type.ToString() + " " + spriteSelector.ToString());
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("i work !" + type.ToString() + " " + spriteSelector.ToString());
    }
    

   
    public void OnDrag(PointerEventData eventData)
    {
     
        // If the card's texture is not a Texture2D the cast yields null, which resets the cursor
        // to the default.
        Cursor.SetCursor(cardImage.mainTexture as Texture2D, hotSpot, cursorMode);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Cursor.SetCursor(null, hotSpot, cursorMode);
        // The spawner is looked up on each drop; without one the drop is logged and ignored.
        spawnElement spawn = FindObjectOfType<spawnElement>();
        if (spawn == null)
        {
            Debug.LogError("spawnElement object not found."); 
            return;
        }
        // Non-logical cards spawn by sprite selector; every other type goes through SpawnPrefab.
        if (type == LevelData.type.nonLogical)
        {
            spawn.SpawnCommonElement(spriteSelector);
        }else
        {
            spawn.SpawnPrefab(type);
        }
        
    }
}
