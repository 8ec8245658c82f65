/*
 * Holds the title, message, icon, time and new flag of one investigation entry.
 */
using UnityEngine;
using Dragon;
using Logger = UnityEngine.Debug;

public class InvestigationData
{
	public string title;
	public string msg;
	public string icon;
	public int time;
    public bool isNew;
}
