/*
 * Wraps one army icon widget: the constructor finds its Icon child, and SetInfo stores the army
 * config and unlock flag, drawing the config's art from the coloured atlas when unlocked or the
 * grey one otherwise.
 */
using UnityEngine;


public class ArmyItemUI
{
    private GameObject gameObject;
    private Transform transform;
    
    private UISprite mIcon;
    public bool IsUnlock;
    private ArmyConfig _ArmyConfig;
    public ArmyConfig mArmyConfig { get { return _ArmyConfig; } }
    public ArmyItemUI( GameObject go )
    {
        gameObject = go;
        transform = gameObject.transform;
        mIcon = transform.Find( "Icon" ).GetComponent<UISprite>();
    }
    
    public void SetInfo( ArmyConfig config ,bool isUnlock )
    {
        IsUnlock = isUnlock;
        _ArmyConfig = config;
        mIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>( config.res3 ).pathWithName;
        mIcon.atlas = ResourceManager.instance.GetAtlas( "NIcon", isUnlock ?  "NIcon" : "NIconGrey" );
    }
}
