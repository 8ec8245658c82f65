/*
 * Pairs a user id with a count and one chat message entry.
 */
using UnityEngine;

public class ChatPrivateInfoData
{  
    public long uid = 0;
    public int count = 0;
    public ChatData data = null;
}
