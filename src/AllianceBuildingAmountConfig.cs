/*
 * Row type for the table named in its constructor, mapping string keys to counts.
 */
using System.Collections.Generic;

public class AllianceBuildingAmountConfig:Config {
    ///建筑评级
    public int id;
    ///建筑数量
	///字符串 = 建造数量
    public Dictionary<string, int> buildNum;

    public AllianceBuildingAmountConfig() {
        tableName = "AllianceBuildingAmountConfig";
    }
}
