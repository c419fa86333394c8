/*
 * Plain data holders for clan chat: a chat line with sender, content type, content and time, and a
 * donation request's card type, counts, remaining time and donor names.
 */
using System.Collections.Generic;

public class Chat
{
    public long id;
    public string code;
    public string name;
    public string facebookId;
    public string content;
    public int contentType;
    public long time;
    public bool isDeleted;
}

public class ClanDonateData
{
    public int cardType;
    public int received;
    public int maxCanReceive;
    public long remainTime;
    public List<string> donaters;
}
