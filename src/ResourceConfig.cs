/// <summary>
/// One resource the loader knows (ResourceManager.ResourceDic): a text file (".txt") or an asset
/// bundle (".ab") found under resPath in the place pathType names. Not a config table. data holds
/// the result once loaded: the text, a name-to-asset dictionary, or the AssetBundle itself.
/// </summary>
public class ResourceConfig
{
    public string id;
    public string resPath;
    public string extension;
    public LoadPathType pathType;
    public ResourceType resType;
    public object data;
    /// <summary>
    /// Loads run from the lowest priority up; loads of one priority finish before the next starts.
    /// </summary>
    public int priority;
    /// <summary>
    /// Failed attempts so far; the loader gives up after the third.
    /// </summary>
    public int errorNum;
    /// <summary>
    /// A downloaded file still to be written to the persistent data folder.
    /// </summary>
    public bool isSave;
    /// <summary>
    /// A downloaded bundle that packs several text resources (an AssetPack).
    /// </summary>
    public bool isPack;

    /// <summary>
    /// The file name: the id with its extension.
    /// </summary>
    public string fullId
    {
        get { return id + extension; }
    }
}
