/*
 * Serializable reward data whose numeric fields start at zero and whose itemId starts as "000".
 */
using System;

[Serializable]
public class MainTaskReward
{
    public MainItemType itemType;
    public string itemId;
    public int gold;
    public int exp;
    public int rank;
    public string taskDescription;
    public int rewardExpType;
    public MainTaskReward()
    {
        itemId = "000";
    }

}
