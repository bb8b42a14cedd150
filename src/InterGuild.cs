/*
 * Guild summary: name, member count, leader, description and notice, donation totals, level and
 * member cap, plus four untyped member and relation tables.
 */
using System.Collections.Generic;


namespace InterMsg
{
public class InterGuild 
{
public string mName;
public int mMemberNumber;
public int mMasterLevel;
public string mDesp;
public string mNotice;

public int mDonation;
public string mMasterName;

public int mMydonation;

public int mLevel = 0;
public int IsKingGuild = 0;
public int Member_Max = 0;

public int mGuildPower = 0;
public int mNextLevelDonation = 0;
public uint guild_set = 0;

/// <summary>
/// None of the four tables has an initializer, so each stays null until assigned. Keys and values
/// are objects and must be cast by the reader.
/// </summary>
public Dictionary<object, object> mRealMembers;  ///成员table
public Dictionary<object, object> mEnteringMembers;  ///成员table
public Dictionary<object, object> mEnemys;
public Dictionary<object, object> mFriends;

}
}
