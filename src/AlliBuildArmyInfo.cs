/*
 * Holds one row of the alliance building garrison list. A row is either a marching user, with its
 * summed troop count and row height, or a placeholder row for the player's own pending
 * construction, which carries a construction type and a grid position. The first constructor
 * derives armyCount and isMe from the user and picks the expanded height. The second constructor
 * sets only the flags, the scroll index and the placement.
 */
using Dragon;
using UnityEngine;

public class AlliBuildArmyInfo
{
    public int height = 100;        //当前headItem的高度
    public int scrollIndex;         //在scrollView里的index
    public MarchUser user;          //当前角色属性
    public int armyCount;           //当前总兵力
    public bool isLeader;           //是否队长
    public bool isSelfBuild;        //是否是只能自己建造
    public bool isMe;               //（自己）
    public int addHeight;           //点击箭头后增加的高度
    public int iIsHave;//联盟拥有标识，1拥有，3正在沦陷
    public byte[] sBuildKey;        //建筑ID

    public string state;
    public ConstructionType type;
    public int posX;
    public int posY;

    public AlliBuildArmyInfo(MarchUser user, string state, bool isLeader, bool isSelfBuild, int iIsHave, byte[] sBuildKey, int scrollIndex)
    {
        this.user = user;
        var army = user.soldier;
        for (int i = 0; i < army.Count; i++)
        {
            // armyCount adds armyNum over every soldier entry of the user, so an empty soldier
            // list leaves it at 0.
            armyCount += army[i].armyNum;
        }

        this.scrollIndex = scrollIndex;
        this.isLeader = isLeader;
        this.isSelfBuild = isSelfBuild;
        this.iIsHave = iIsHave;
        this.sBuildKey = sBuildKey;
        this.state = state;
        // isMe is true only when the user's uid equals the current player's uid. It is one of the
        // two ways the next step selects the larger height of 260.
        isMe = user.uid == DatabaseManager.PlayerDatabase.Player.uid;
        //default height of all is 190.
        //should be 260 while is leader.or self build horde can be change.
        addHeight = (isMe || (isLeader && isSelfBuild && iIsHave == 1)) ? 260 : 190;
    }

    //for delay construction self.
    public AlliBuildArmyInfo(bool isSelfBuild, int iIsHave, int scrollIndex, ConstructionType type = ConstructionType.Constructing, int posX = 0, int posY = 0)
    {
        // In this constructor user stays null, armyCount stays 0 and height keeps its default of
        // 100. Code that reads user on a row must first tell which constructor built it.
        this.isSelfBuild = isSelfBuild;
        this.iIsHave = iIsHave;
        this.scrollIndex = scrollIndex;

        this.type = type;
        this.posX = posX;
        this.posY = posY;
    }
}
