/*
 * Stores one alliance building on the client under an id made by the client. SetData fills it from
 * a server build entry and its config, and marks it destroyed when a coordinate is negative.
 */
using Dragon;

/// <summary>
/// 联盟建筑数据
/// </summary>
public class AllianceBuildData
{
    public string id;               //客户端自生成的索引号
    public byte[] sBuildKey;        //服务器的建筑唯一id
    public AllianceBuildingConfig config;       //建筑config配置
    public eAlliBuildType type;               //建筑类型
    public int posX;
    public int posY;
    public bool isDestory;        //是否创建成功存在
    public int eState;      //建筑当前的建造阶段

    public AllianceBuildData(string id)
    {
        this.id = id;
    }

    public void SetData(AllianceBuildList build, AllianceBuildingConfig cfg, int eState)
    {
        config = cfg;
        posX = build.iX;
        posY = build.iY;
        sBuildKey = build.sBuildKey;
        this.eState = eState;
        type = (eAlliBuildType)(short)cfg.buildingType;

        // A negative X or Y coordinate marks the building as not existing; for example posX -1
        // gives isDestory true.
        isDestory = posX < 0 || posY < 0;
    }
}
