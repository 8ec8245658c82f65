/*
 * Routes MessageID.JumpTo messages to a handler chosen by the JumpType in data[0], registering
 * itself with Message when built. Building and empty-grid jumps store their target in
 * BuildingDatabase and switch the state machine to EnterBattle, or, when already there, forward
 * data[1] and data[2] in a jump-back message. Map jumps store and request the map position, then
 * switch to Map or send MapJumpBack if already on it.
 */
using System.Collections.Generic;

public class JumpLogic : IMessage {

    #region CallBack
    private delegate void JumpCallBack(params object[] data);

    private Dictionary<JumpType, JumpCallBack> jumpDic;
    #endregion CallBack

    public JumpLogic() {
        jumpDic = new Dictionary<JumpType, JumpCallBack>();
        Message.instance.Add((int)MessageID.JumpTo, this);
        InitJump();
    }

    public void RecvMsg(int cmd, params object[] data) {
        // data[0] must be a boxed int JumpType; unknown types are ignored.
        int type = (int)data[0];
        JumpLogic.JumpCallBack back;
        if (jumpDic.TryGetValue((JumpType)type, out back)) {
            // The whole array, type included, is passed on, so handlers read their arguments from
            // index 1.
            back(data);
        }
    }

    #region Init
    private void InitJump() {
        jumpDic.Add(JumpType.Building, JumpBuilding);
        jumpDic.Add(JumpType.BuildingGrid, JumpBuildingGrid);
        jumpDic.Add(JumpType.MapPos, MapPos);
    }
    #endregion Init

    #region JumpCallBack
    /** 跳转至建筑 */
    private void JumpBuilding(params object[] data) {
        if (GameMain.instance.fsm.State == (int)GameState.EnterBattle) {
            Message.instance.Send((int)MessageID.BuildingJumpBack, data[1], data[2]);
        } else {
            // data[1] must be a boxed eBuildingType, and data[2] is an extra parameter kept for
            // use once EnterBattle is reached.
            DatabaseManager.BuildingDatabase.jumpBuilding = (eBuildingType)data[1];
            DatabaseManager.BuildingDatabase.jumpBuildingParam = data[2];
            GameMain.instance.fsm.State = (int)GameState.EnterBattle;
        }
    }  
    /** 跳转至空地 */
    private void JumpBuildingGrid(params object[] data) {
        if (GameMain.instance.fsm.State == (int)GameState.EnterBattle) {
            Message.instance.Send((int)MessageID.BuildingGridJumpBack, data[1], data[2]);
        } else {
            DatabaseManager.BuildingDatabase.jumpGrid = (eBuildingType)data[1];
            DatabaseManager.BuildingDatabase.jumpGridParam = data[2];
            GameMain.instance.fsm.State = (int)GameState.EnterBattle;
        }
    }
    /** 跳转至地图某点 */
    private void MapPos(params object[] data) {
        // Only the type gives the player's own position; two extra values are parsed as x and y,
        // e.g. {MapPos, "12", 34} gives 12,34; any other length uses 0,0.
        int x = 0, y = 0;
        if (data.Length == 1) {
            x = DatabaseManager.PlayerDatabase.Player.posX;
            y = DatabaseManager.PlayerDatabase.Player.posY;
        } else if (data.Length == 3) {
            x = int.Parse(data[1].ToString());
            y = int.Parse(data[2].ToString());
        }
        DatabaseManager.MapDatabase.mapPosX = x;
        DatabaseManager.MapDatabase.mapPosY = y;
        DatabaseManager.MapDatabase.ReqsMapData(x, y);
        if (GameMain.instance.fsm.State == (int)GameState.Map) {
            Message.instance.Send((int)MessageID.MapJumpBack);
        } else {
            GameMain.instance.fsm.State = (int)GameState.Map;
        }
    } 
    #endregion JumpCallBack
}
