/*
 * Client-side state for one entity on a map, such as an NPC, player, monster, dropped item or pet,
 * told apart by comparing mType with the GHOST_TYPE codes. Most members are plain display and stat
 * fields. DDX and DDY report the position, but first they consult mStatus and the mHide flag,
 * which they share. Once either method finds an active entry at status index 16 on an entity whose
 * type is not GHOST_TYPE_THIS, it sets mHide. From then on both methods return -10000 instead of
 * the coordinates.
 */
using System.Collections.Generic;


namespace InterMsg
{
public class InterGhost 
{

public uint mID = 0;
public int mType = 0;
/// <summary>
/// GHOST_TYPE_THIS is the only type that DDX and DDY never hide.
/// </summary>
public const int GHOST_TYPE_NPC = 500;
public const int GHOST_TYPE_PLAYER = 501;
public const int GHOST_TYPE_MONSTER = 502;
public const int GHOST_TYPE_MAP_ITEM = 503;
public const int GHOST_TYPE_SLAVE = 504;
public const int GHOST_TYPE_NEUTRAL = 505;
public const int GHOST_TYPE_PLANT = 507;
public const int GHOST_TYPE_THIS = 999;

public string mName;

public int mCloth = 0;
public int mWeapon = 0;
public int mHair = 0; //// 时装id
public int mGhostGender = 0;
public int mGhostJob = 0;
public int mVip = 0;
public int mVipDraw = 0;
public int mWing = 0;
public int mMount = 0;
public int mX = 0;
public int mY = 0;
public int mDir = 0;
public int mHp = 0;
public int mMp = 0;
public int timelevel = 0;
public int yuanshenlevel = 0;
public int yuanshenhplevel = 0;
public int yuanshenmaclevel = 0;
public int yuanshenaclevel = 0;
public int yuanshenpower1level = 0;
public int yuanshenpower2level = 0;
public int mRemainTimeTipEquipt = 0;
public int mAnger = 0;
public int mAngerMax = 0;
public int mShenshi = 0;
public int mZhenqi = 0;
public int mMaxHp = 0;
public int mMaxMp = 0;
public int mMaxAC = 0;
public int mAC = 0;

public int mMaxMAC = 0;
public int mMAC = 0;

public int mMaxDC = 0;
public int mDC = 0;

public int mMaxMC = 0;
public int mMC = 0;

public int mMaxSC = 0;
public int mSC = 0;

public int mAccuracy = 0;
public int mDodge = 0;
public int mCritRate = 0;
public int mLuckyValue = 0;

public int mNpcGoodPage = 0;
/// <summary>
/// This field has no initializer, so it stays null until a page of goods is assigned.
/// </summary>
public List<InterGoods> mNpcGoods = null;  ///当前页NPC商品定义
/// <summary>
/// Maps status indexes to status objects. DDX and DDY look up boxed int keys 0 to 36 and cast each
/// value with as InterStatus. Entries must therefore use int keys, because a long or string key
/// never matches, and must hold InterStatus values, because a null result from the cast is
/// dereferenced at once.
/// </summary>
public Dictionary<object,object> mStatus = new Dictionary<object,object>();
public Dictionary<object,object> mInfoItems = new Dictionary<object,object>();
public int mNpcShowFlags = 0;
public string mNamePre = "";
public string mNamePro = "";
public string mGuildName = "";

public int mGuildTitle = 0;
public int GuildDonation = 0;
public int MemberDonation = 0;
public uint mGuildSet = 0;
public int mShowFlags = 0;

public Dictionary<object,object> mModel = new Dictionary<object,object>();
public string mAI = "";


public int mGroupID = 0;
public string mGroupName = "";
public string mGroupLeader = "";
public int mNameColor = 0;

public int mMapItemOwner = 0;
public int mMapItemType = 0;  ///物件状态

public int mPKState = 0;
public int mPKValue = 0;

public int mDead = 0; ///死亡状态
public int mLevel = 0;
public int mRebornLevel = 0;  ///转生等级
public string mTeamName = "";
public int mTeamID = 0;

public int mTeXiao = 0;
public int mEquipEffect = 0; //当前显示装备特效Id
public int mVcoinAccu = 0;
public InterMount mInfoMounts = null;

public int mIconAdd = 0;  //头像上显示的图标编号
public int mGameMoney = 0;
/// <summary>
/// DDX or DDY sets this flag when status 16 is active. Nothing shown here resets it, so the -10000
/// result persists until other code clears it.
/// </summary>
public bool mHide = false;
public int mNameHeight = 108;

public string mNpcTalk = "";
public int mNpcTalkTime = 0;
public int mAllce = 0;

public int mGemStone = 0;
public int mInsignia = 0;     //徽章章   
public int mUpgradeCount = 0;     //炼化的次数 

public int mZhanShenSpecial = 0;  //战神下界的强化特效
public bool mSpecialMonster = false;

/// <summary>
/// Returns mX, or -10000 when the entity is hidden. Example: a monster with mStatus[16].dura = 5
/// makes the loop set mHide and return -10000. A GHOST_TYPE_THIS entity with the same status gets
/// its real mX.
/// </summary>
public int DDX()
{
       if(mHide) 
              return -10000;
       
       // mSwing stays 0, so the test below reduces to dura > 0.
       int mSwing = 0;
       // Every index from 0 to 36 is looked up, but only index 16 can trigger hiding. A dura of 0
       // or less leaves the entity visible.
       for(int i=0; i<37; i=i+1) {
              if(mStatus.ContainsKey(i) == true) {
                     InterStatus stat = mStatus[i] as InterStatus;
                     //// 对于其他人的处理
                     if(stat.dura > mSwing && i == 16 && mType != GHOST_TYPE_THIS) {
                            mHide = true;
                            return -10000;
                     }
              }
       }
       
       return mX;
}
/// <summary>
/// Mirrors DDX for mY, with the same status check and the same side effect on mHide. Whichever of
/// the two is called first hides the entity for both.
/// </summary>
public int DDY()
{
       if(mHide)
              return -10000;
       
       int mSwing = 0;
       for(int i=0; i<37; i=i+1) {
              if(mStatus.ContainsKey(i) == true) {
                     InterStatus stat = mStatus[i] as InterStatus;
                     //// 对于其他人的处理
                     if(stat.dura > mSwing && i == 16 && mType != GHOST_TYPE_THIS) {
                            mHide = true;
                            return -10000;
                     }
              }
       }
       
       return mY;
}
public int DDType()
{
       return mType;
}
public int DDColor()
{
       return mNameColor;
}

}
}
