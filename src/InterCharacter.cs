/*
 * Holds the main character's state as public fields on top of InterGhost: job, experience, burden
 * and load, money, slot additions, modes, reborn and hunt-life attributes, and both sides of a
 * trade. Every field starts at zero, an empty string or an empty collection, except mMounts, which
 * starts null. Items, skills, tasks, friends, trade goods, consignment lists and guild goods are
 * untyped object-to-object dictionaries, so readers cast entries themselves; the tests read
 * mTasks[1001] as InterTask and mItems[7] as InterItem.
 */
using System.Collections.Generic;


namespace InterMsg
{
//// 主角
public class InterCharacter : InterGhost
{
public int mJob = 0;
public int mGender = 0;
public uint mExperience = 0;
public uint mExperienceNext = 0;
public int mLoadtime = 0;

public int mMaxBurden = 0;
public int mBurden = 0;
public int mMaxLoad = 0;
public int mLoad = 0;
public int mMaxBrawn = 0;
public int mBrawn = 0;

public int mGameMoneyBind = 0;
public int mVCoin = 0;
public int mVCoinBind = 0;
public int mConsignGameMoney = 0;
public int mConsignVcoin = 0;

public int mDepotSlotAdd = 0;
public int mBagSlotAdd = 0;
public int mGhostMode = 0;
public int mGroupPickMode = 0;
public int mAttackMode = 0;

////转生属性
public int mRebornPropsPoint = 0;
public int mDCReb = 0;
public int mMCReb = 0;
public int mSCReb = 0;
public int mACReb = 0;
public int mMACReb = 0;
public int mAccuracyReb = 0;
public int mDodgeReb = 0;
public int mHPMAXReb = 0;
public int mMPMAXReb = 0;
public int mRebornSuccessProb = 0;
public int mGiftRebornTimes = 0;
public int mRemainRebornTimes = 0;
public int mRebornNeedGameMoney = 0;
public int mRebornNeedVCoin = 0;
public int mNeedLevel = 0;
public int mDownLevel = 0;
public int mAddAttrPoint = 0;
public int IncrDCPoint = 0;
public int IncrMCPoint = 0;
public int IncrSCPoint = 0;
public int IncrACPoint = 0;
public int IncrMACPoint = 0;
public int IncrHPMAXPoint = 0;
public int IncrMPMAXPoint = 0;
public int IncrAccuracyPoint = 0;
public int IncrDodgePoint = 0;

////猎命属性
public int mHuntLifeDC = 0;
public int mHuntLifeDCMAX = 0;
public int mHuntLifeMC = 0;
public int mHuntLifeMCMAX = 0;
public int mHuntLifeSC = 0;
public int mHuntLifeSCMAX = 0;
public int mHuntLifeAC = 0;
public int mHuntLifeACMAX = 0;
public int mHuntLifeMAC = 0;
public int mHuntLifeMACMAX = 0;
public int mHuntLifeHP = 0;
public int mHuntLifeMP = 0;
public int mHuntLifeAccuracy = 0;
public int mHuntLifeDodge = 0;
public int mHuntLifeLuck = 0;
public int mHuntLifeCritRate = 0;
public int mHuntLifeAntiMagic = 0;

////交易
public string mTradeTarget = "";
public int mTradeGameMoney = 0;
public int mTradeVcoin = 0;
public int mTradeSubmit = 0;
public int mTradeDesGameMoney = 0;
public int mTradeDesVcoin = 0;
public int mTradeDesSubmit = 0;
public int mTradeDesLevel = 0;

/// <summary>
/// Null until a value is assigned, so readers must check it before use.
/// </summary>
public InterMount mMounts = null;

/// <summary>
/// Keys are boxed, so their type matters: the tests look items up by int position, and the same
/// number boxed as uint or string would not match.
/// </summary>
public Dictionary<object,object> mItems = new Dictionary<object,object>();
public Dictionary<object,object> mSkills = new Dictionary<object,object>();
public Dictionary<object,object> mTasks = new Dictionary<object,object>();
public Dictionary<object,object> mFriends = new Dictionary<object,object>();
public Dictionary<object,object> mThisTradeItems = new Dictionary<object,object>();
public Dictionary<object,object> mDesTradeItems = new Dictionary<object,object>();
public Dictionary<object,object> mConsignSellItems = new Dictionary<object,object>();
public Dictionary<object,object> mConsignSellItemsInfo = new Dictionary<object,object>();
public Dictionary<object,object> mGuildGoods = new Dictionary<object,object>();
/// <summary>
/// One dictionary per group member, in list order.
/// </summary>
public List<Dictionary<object,object>> mGroupMembers = new List<Dictionary<object,object>>();
}
}
