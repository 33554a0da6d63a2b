/*
 * Creates level elements at the mouse's world position, taking z from each prefab so depth
 * layering is kept. SpawnPrefab picks a logical prefab by LevelData.type. SpawnCommonElement
 * places the common-element prefab and sets its sprite. Update offers keyboard shortcuts that call
 * both on a left click.
 */
using UnityEngine;

public class spawnElement : MonoBehaviour
{
    [SerializeField] private GameObject _blockPrefab;
    [SerializeField] private GameObject _switchPrefab;


    [SerializeField] private GameObject _chainBarPrefab;
    [SerializeField] private GameObject _commonElementPrefab;

    public enum Type{Block, Switcher, ChainBar, CommonElement}
    public void SpawnPrefab(LevelData.type type )
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // LevelData.type.bus maps to the chain bar prefab; any type not listed spawns nothing.
        switch (type)
        {
            case LevelData.type.block:
                pos.z = _blockPrefab.transform.position.z;
                Instantiate(_blockPrefab, pos, Quaternion.identity);
                break;
            case LevelData.type.switcher:
                pos.z = _switchPrefab.transform.position.z;
                Instantiate(_switchPrefab, pos, Quaternion.identity);
                break;
            case LevelData.type.bus:
                pos.z = _chainBarPrefab.transform.position.z;
                Instantiate(_chainBarPrefab, pos, Quaternion.identity);
                break;
        }
        
    }
    public void SpawnCommonElement(LevelData.nonLogicalSpriteSelector spriteSelector)
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos.z = _commonElementPrefab.transform.position.z;
        // The sprite is set right after Instantiate, before the new element's Start runs.
        Instantiate(_commonElementPrefab, pos, Quaternion.identity).GetComponent<CommonElement>().SetSprite(spriteSelector);
    }

    // Update is called once per frame
    void Update()
    {
        // Hold a key and left-click: Q spawns a block, W a switcher, E a chain bar, and A, S, D
        // and F common elements with the TT, TN, Ground and OPN sprites. The else-if chain acts on
        // the first held key only, so holding Q and W spawns just a block.
        if (Input.GetKey(KeyCode.Q) && Input.GetMouseButtonDown(0))
        {
            SpawnPrefab(LevelData.type.block);
        }else
        if (Input.GetKey(KeyCode.W) && Input.GetMouseButtonDown(0))
        { 
            SpawnPrefab(LevelData.type.switcher);
        } else
        if (Input.GetKey(KeyCode.E) && Input.GetMouseButtonDown(0))
        {
            SpawnPrefab(LevelData.type.bus);
        }else
        if (Input.GetKey(KeyCode.A) && Input.GetMouseButtonDown(0))
        {
            SpawnCommonElement(LevelData.nonLogicalSpriteSelector.TT);
        }
        else
        if (Input.GetKey(KeyCode.S) && Input.GetMouseButtonDown(0))
        {
            SpawnCommonElement(LevelData.nonLogicalSpriteSelector.TN);
            
        }
        else
        if (Input.GetKey(KeyCode.D) && Input.GetMouseButtonDown(0))
        {
            SpawnCommonElement(LevelData.nonLogicalSpriteSelector.Ground);
            
        }else if (Input.GetKey(KeyCode.F) && Input.GetMouseButtonDown(0))
        {
            SpawnCommonElement(LevelData.nonLogicalSpriteSelector.OPN);
        }
    }
}
