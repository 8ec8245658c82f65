/*
 * Plain holder for another owner's name, experience values and two integer lists, both created
 * empty.
 */
using System.Collections.Generic;

public class OtherOwnerData
{
    public string name;
    public int currExp;
    public int totleExp;
    public List<int> equipList = new List<int>();
    public List<int> lightIconList = new List<int>();
}
