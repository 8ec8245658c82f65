/*
 * Base component for scroll view items that stores an item kind, set through SetItemType and read
 * through itemType; Awake, Start and Update are empty virtual hooks for subclasses.
 */
using UnityEngine;


public enum ePrefabItemType
{
    eNull = -1,

    eList = 0,

    eGrid = 1,

    eDetal = 10
}
public class UIScrollViewItem : MonoBehaviour {


    [SerializeField]
    private ePrefabItemType _ItemType;

    public ePrefabItemType itemType
    {
        get
        {
            return _ItemType;
        }
        
    }

    public void SetItemType(ePrefabItemType type)
    {
        _ItemType = type;
    }

    protected virtual void Awake()
    {
    }

	// Use this for initialization
	protected virtual void Start () {
	}
	
	// Update is called once per frame
	protected virtual void Update () {
	}
}
