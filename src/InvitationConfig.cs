/*
 * Row type for the InvitationConfig table, holding an id and a reward dictionary.
 */
using System.Collections.Generic;

public class InvitationConfig:Config
{
    public int id;
    public Dictionary<string, System.Collections.Generic.List<int>> reward;
    
	public InvitationConfig()
	{
		tableName = "InvitationConfig";
	}
}
