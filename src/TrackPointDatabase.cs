/*
 * Keeps red-dot counts per point type and sends MESSAGE_POINT_CHANGE after every SetPoint, so each
 * subscribed TrackPoint re-reads its count through GetPoint. Server pushes come in through
 * RedPointInfoPush as a signed amount, which becomes an add or a subtract. GetPoint builds totals
 * such as Task, Information, Info and Alliance by summing other stored types. A separate flag
 * records that the customer service satisfaction dot should show; it is set either by a Service
 * point or by an unread list entry.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;
/// <summary>
/// 红点数据管理类
/// </summary>
public class TrackPointDatabase
{
    // 客服需求反馈满意度红点显示
    public bool isShowService;

	/// <summary>
	/// Raw counts per type. GetPoint never reads the stored value for Task, Information, Info or
	/// Alliance; it sums other keys instead.
	/// </summary>
	private Dictionary<ePointType,int> mPointDic;

	public TrackPointDatabase ()
	{
		mPointDic = new Dictionary<ePointType, int> ();
	}
    
    /// <summary>
    /// 设置点数
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="num">Number.</param>
    /// <param name="state">State.</param>
	public void SetPoint (ePointType type, int num, int state = 0)
	{
        // 客服需求反馈满意度红点
        if(type == ePointType.Service)
        {
            isShowService = true;
            Message.instance.Send((int)MessageID.MESSAGE_CLIENT_SERVICE_INFO_PUSH, true);
        }

		// State 1 adds, -1 subtracts and stops at zero, and 0 overwrites; any other state leaves
		// an existing count as it is.
		if (mPointDic.ContainsKey (type)) {
			if (state == 1) {                               // 叠加
				mPointDic [type] += num;
			} else if (state == -1) {                       // 减法
				mPointDic [type] -= num;
				// For example, 3 minus 5 is stored as 0, not as -2.
				if (mPointDic [type] < 0) {
					mPointDic [type] = 0;
				}
			} else if (state == 0) {                        // 覆盖
				mPointDic [type] = num;
			}
		} else {
			// A subtraction on a missing key adds nothing, so a decrement never creates an entry.
			// Any other state stores num as the first value.
			if (state != -1) {                              // 覆盖
				mPointDic.Add (type, num);
			}
		}
		// Sent even when the state value changed nothing.
		Message.instance.Send ((int)MessageID.MESSAGE_POINT_CHANGE);
	}
    
    /// <summary>
    /// Gets the point.
    /// </summary>
    /// <returns>The point.</returns>
    /// <param name="type">Type.</param>
	public int GetPoint (ePointType type)
	{
		int value = 0;

		if (type == ePointType.Task) {
			if (mPointDic.ContainsKey (ePointType.MainTask)) {
				value += mPointDic [ePointType.MainTask];
			}
			if (mPointDic.ContainsKey (ePointType.AchievementTask)) {
				value += mPointDic [ePointType.AchievementTask];
			}
		} else if (type == ePointType.Information) {
			// Information includes the Info total through a recursive call, then adds the war,
			// friend, investigation and hospital counts.
			value += GetPoint (ePointType.Info);
			if (mPointDic.ContainsKey (ePointType.WarInfo))
            {
                value += mPointDic [ePointType.WarInfo];
            }
            if (mPointDic.ContainsKey (ePointType.FriendInfo)) {
				value += mPointDic [ePointType.FriendInfo];
			}
            if (mPointDic.ContainsKey (ePointType.Investigation))
            {
                value += mPointDic[ePointType.Investigation];
            }
            if (mPointDic.ContainsKey(ePointType.HospitalInfo))
            {
                value += mPointDic[ePointType.HospitalInfo];
            }
            // Capped at 100, which the badge displays as "N".
            value = Mathf.Min (value, 100);
		} else if (type == ePointType.Info) {
			if (mPointDic.ContainsKey (ePointType.AllianceInvite)) {
				value += mPointDic [ePointType.AllianceInvite];
			}
			if (mPointDic.ContainsKey (ePointType.SystemInfo)) {
				value += mPointDic [ePointType.SystemInfo];
			}
			if (mPointDic.ContainsKey (ePointType.PrivateInfo)) {
				value += mPointDic [ePointType.PrivateInfo];
			}
		} else if (type == ePointType.Alliance) {
			if (mPointDic.ContainsKey (ePointType.AllianceWealCount)) {
				value += mPointDic [ePointType.AllianceWealCount];
			}
			if (mPointDic.ContainsKey (ePointType.AllianceTips)) {
				value += mPointDic [ePointType.AllianceTips];
			}
			if (mPointDic.ContainsKey (ePointType.AllianceGift)) {
				value += mPointDic [ePointType.AllianceGift];
			}
			// Applications are left out of the Alliance total when the player's position is 3.
			if (DatabaseManager.AllianceDatabase.getMyAlliancePosition () != 3) {
				if (mPointDic.ContainsKey (ePointType.AllianceApply)) {
					value += mPointDic [ePointType.AllianceApply];
				}
			}
		}else if (type == ePointType.FriendInfo) {
			if (mPointDic.ContainsKey (ePointType.FriendInfo)) {
                value += mPointDic[ePointType.FriendInfo];
            }
        }else if(type == ePointType.WarInfo){
            if(mPointDic.ContainsKey(ePointType.WarInfo))
            {
				// WarInfo is assigned here and then increased by the investigation and hospital
				// counts, so it shares those two sources with Information.
				value = mPointDic [type];
            }
            if (mPointDic.ContainsKey(ePointType.Investigation))
            {
                value += mPointDic[ePointType.Investigation];
            }
            if (mPointDic.ContainsKey(ePointType.HospitalInfo))
            {
                value += mPointDic[ePointType.HospitalInfo];
            }
		} else {
			// Every other type returns its own stored count, or 0 when it is absent.
			if (mPointDic.ContainsKey (type)) {
				value = mPointDic [type];
			}
		}
		return value;
    }
    
    /// <summary>
    /// 批量设置红点
    /// </summary>
    /// <param name="points">Points.</param>
    /// <param name="isShow">是否显示</param>
	public void SetPointsEnable (TrackPoint[] points, bool isShow)
	{
		// The array itself must not be null; null elements are skipped by SetPointEnable.
		for (int i = 0, max = points.Length; i < max; i++) {
			SetPointEnable (points [i], isShow);
		}
	}


	public void SetPointEnable (TrackPoint point, bool isShow)
	{
		if (point != null) {
			if (isShow) {
				point.Show ();
			} else {
				point.Close ();
			}
		}
	}

	public void RedPointInfoPush (RedPointInfoPush body)
	{
		// The sign of status sets the direction and its magnitude sets the amount: -2 subtracts 2,
		// and 5 adds 5. A status of 0 is ignored entirely.
		if (body.status != 0) {
			int num = Mathf.Abs (body.status);
			int state = body.status > 0 ? 1 : -1;
			SetPoint ((ePointType)body.type, num, state);
            // While a war report view is open, the report types are requested again so that view
            // can refresh.
            if (UIManager.Instance.IsShowView("WarInfoView") || UIManager.Instance.IsShowView("WarInfoDetailView"))
            {
                Client.Instance.ClientSender.SendWarReportTypeReq();
            }

            Message.instance.Send((int)MessageID.MESSAGE_HAS_NEW_INFO,(ePointType)body.type);
		}
    }
    
    /// <summary>
    /// 清空数据
    /// </summary>
    public void Clear ()
	{
		// Only the counts are cleared; isShowService stays as it is and no change message is sent.
		mPointDic.Clear ();
	}

    /// <summary>
    /// 设置其他信息红点
    /// </summary>
    /// <param name="list"></param>
	public void SetOtherPoint(System.Collections.Generic.List<Dragon.RedPointInfo> list)
    {
        if(list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                
                // Only unread entries of type 30 matter here; all other entries are ignored and no
                // counts change.
                if(list[i].type == 30 && !list[i].hasread)                              // 客服满意度 红点显示
                {
                    isShowService = true;
                    Message.instance.Send((int)MessageID.MESSAGE_CLIENT_SERVICE_INFO_PUSH, true);
                }
              
            }
        }
    }
}
