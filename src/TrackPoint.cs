/*
 * Drives one red-dot badge: the object is active only while the tracked count for its type is
 * above zero, and the count is written into an optional label. Show refreshes the badge and
 * subscribes to point-change messages, and Close unsubscribes.
 */
using UnityEngine;

/// <summary>
/// 红点
/// </summary>
public class TrackPoint : IMessage
{
	ePointType pointType;
	GameObject go;
    UILabel mLabShow;

	public TrackPoint (ePointType type, GameObject go)
	{
		this.pointType = type;
		this.go = go;
        // Uses the first UILabel found under the object; if there is none the label stays null and
        // only visibility is updated.
        mLabShow = go.GetComponentInChildren<UILabel>();
	}

    public TrackPoint(ePointType type, GameObject go,UILabel show)
    {
        this.pointType = type;
        this.go = go;
        mLabShow = show;
    }

	public void RecvMsg (int cmd, params object[] data)
	{
		if (cmd == (int)MessageID.MESSAGE_POINT_CHANGE) {
			ResetPoint ();
		}
	}

	public void Show ()
	{
		ResetPoint ();
		Message.instance.Add ((int)MessageID.MESSAGE_POINT_CHANGE, this);
	}

	public void Close ()
	{
		Message.instance.Remove ((int)MessageID.MESSAGE_POINT_CHANGE, this);
	}

	private void ResetPoint ()
	{
		if (go == null) {
			return;
		}
		int pointNum;
		// Alliance applications count as zero when the player's alliance position is 3, the same
		// exclusion GetPoint applies to the Alliance total.
		if (pointType == ePointType.AllianceApply && DatabaseManager.AllianceDatabase.getMyAlliancePosition () == 3) {
            pointNum = 0;
        } else {
			pointNum = DatabaseManager.TrackPointDatabase.GetPoint (pointType);
		}
		
		go.SetActive (pointNum > 0);
        // Counts of 100 or more show "N"; for example 120 shows "N" and 99 shows "99".
        if (mLabShow != null && pointNum <= 99)
            {
                mLabShow.text = pointNum.ToString ();
            }
            else if (mLabShow != null && pointNum > 99)
            {
                mLabShow.text = "N";
            }
	}
}
