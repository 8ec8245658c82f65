/*
 * Holds one favourite with its type and background flag as data for a CollectionFolderItem row.
 */
using Dragon;

public class CollectionItemConfig {
    public int type;
    public PBFarorite favorite;
    public bool isLight;

    public CollectionItemConfig(int type,PBFarorite favorite,bool isLight) {
        this.type = type;
        this.favorite = favorite;
        this.isLight = isLight;
    }
}
