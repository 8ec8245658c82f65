/*
 * Holds task condition numbers; TaskSkipLogic compares TaskConfig.condition against these same
 * values.
 */
using LuaInterface;
using UnityEngine;

public class TaskCondition
{
	public const int Contruct = 1;

	public const int Upgrade = 2;

	public const int Train = 3;

	public const int Colloct = 4;

	public const int Pub = 5;

	public const int Technology = 6;

	public const int Siege = 7;

	public TaskCondition()
	{
	}
}
