/// <summary>
/// Holds a monster's resource name, positions, level, type and look direction, plus a snapshot of a
/// Transform. MapMonsterClient fills it on a won attack and sends it with message 9046.
/// </summary>
public class Monster
{
    public UnityEngine.Vector3 mPos;
    public UnityEngine.Quaternion mRoation;
    public UnityEngine.Vector3 mScale;

    public string res;
    public UnityEngine.Vector3 worldPos;
    public int level;
    public eMonsterType type;
    public int posX;
    public int posY;
    public UnityEngine.Vector3 lookDir;

    public Monster(string res, UnityEngine.Vector3 worldPos, int level, eMonsterType type, int posX, int posY, UnityEngine.Vector3 lookDir)
    {
        this.res = res;
        this.worldPos = worldPos;
        this.level = level;
        this.type = type;
        this.posX = posX;
        this.posY = posY;
        this.lookDir = lookDir;
    }

    public void SetTf(UnityEngine.Transform tf)
    {
        // Position is taken in world space, while rotation and scale are local.
        mPos = tf.position;
        mRoation = tf.localRotation;
        mScale = tf.localScale;
    }
}
