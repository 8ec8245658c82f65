/*
 * Reads the player's pending Facebook app requests through the Graph API, takes the sender id of
 * the first request that has one, and reports it to the game server as the inviter. Once a sender
 * is known, requests with any other id are deleted; DeleteSelfInvite later deletes the kept
 * request and forgets the sender. fromId and fromObjectId are the state shared across calls, so a
 * response after the sender is known only prunes requests and resends the binding.
 */
using System.Collections.Generic;
using Facebook.Unity;

public class FBInviteLogic {
    private const string gameName = "The War";
    /// <summary>
    /// Sender's profile id; stays empty until a request with a from entry is read.
    /// </summary>
    private string fromId = string.Empty;
    /// <summary>
    /// Id of the request kept for DeleteSelfInvite.
    /// </summary>
    private string fromObjectId = string.Empty;

    public static readonly FBInviteLogic Instance = new FBInviteLogic();

    public FBInviteLogic() {
        
    }

    /*
     * 检查游戏邀请
     * object_id 需要保存，由于邀请时一次可以邀请10人，如果同时接受了多个人的邀请，
     * 需要将已经接受的邀请对应的object_id保存下来，剩下的object_id 需要以此删除
     * id:邀请邀请者的prifileId 
     */
    public void GetAppInfo() {
        FB.API ("me/apprequests", HttpMethod.GET, HandleResult);
    }

    /// <summary>
    /// Only a non-empty raw result without error or cancel is parsed and can send the binding;
    /// every other branch just logs.
    /// </summary>
    private void HandleResult(IResult result) {
        if (result == null) {
            return;
        }
        string noticeStr;
        if (!string.IsNullOrEmpty(result.Error)) {
            noticeStr = "Error Response:\n" + result.Error;
        } else if (result.Cancelled) {
            noticeStr = "Cancelled Response:\n" + result.RawResult;
        } else if (!string.IsNullOrEmpty(result.RawResult)) {
            noticeStr = "Success Response:\n" + result.RawResult;
            GetInviteData(result.RawResult);
            SendBindingInviteRes();
        } else {
            noticeStr = "Empty Response\n";
        }
        Debuger.Log(noticeStr);
    }

    private void SendBindingInviteRes() {
        if (!string.IsNullOrEmpty(fromId)) {
            Client.Instance.ClientSender.BindingInviteRes(fromId);
            Debuger.Log("邀请已经发送fromid =" + fromId);
        }
    }

    private void GetInviteData(string jsonStr) {

        var dic = MiniJSON.Json.Deserialize( jsonStr ) as Dictionary<string, object>;
        if(dic != null) {
            List<object> list = dic["data"] as List<object>;
            if(list != null && list.Count > 0) {
                for (int i = 0; i < list.Count; i++) {
                    SetInviteFormId(list[i] as Dictionary<string, object>);
                }
            } else {
                Debuger.LogError("请求fb图谱，data数据为空");
            }
        } else {
            Debuger.LogError("请求fb图谱，info数据为空");
        } 
        
    }

    private void SetInviteFormId(Dictionary<string, object> inviteInfo) {

        if (inviteInfo != null && inviteInfo.Count > 0) {
            var application = inviteInfo["application"] as Dictionary<string, object>;
            var object_id = inviteInfo["id"].ToString();
            // Until a sender is found, each request overwrites fromObjectId. Example: A without
            // from, then B from X, keeps fromId X and id B; a later C is deleted.
            if (string.IsNullOrEmpty(fromId)) {
                object fromObj;
                var dataFrom = inviteInfo.TryGetValue("from", out fromObj) ? fromObj as Dictionary<string, object> : null;
                if(dataFrom != null && dataFrom.Count > 0) {
                    fromId = dataFrom["id"].ToString();
                }
                fromObjectId = object_id;
            } else {
                // The kept request is skipped, and every other request id is deleted.
                if (fromObjectId != object_id) { //两个请求对象，同一个对象来邀请，收到跟新请求   
                    DeleteInviteInfo(object_id);
                }
            }
        }
    }

    /*
     * 删除游戏邀请 object_id 删除指定请求
     */
    private void DeleteInviteInfo(string objectId) {
        // Sends a DELETE on the request's Graph path with no result callback.
        FB.API(string.Format ("/{0}", objectId), HttpMethod.DELETE);
        Debuger.Log("删除邀请信息,object_Id============="+ objectId);
    }

    public void DeleteSelfInvite() {
        if (!string.IsNullOrEmpty(fromObjectId)) {
            DeleteInviteInfo(fromObjectId);
            fromObjectId = string.Empty;
        }
        // Clearing fromId lets the next GetAppInfo pick up a sender again.
        fromId = string.Empty;
    }
}
