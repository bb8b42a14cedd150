/*
 * Client copy of one owned item. It records where the item sits (mPosition), its type, durability,
 * remaining time and flag bits. It also carries several independent groups of stat bonuses: base
 * additions, forged upgrades, buff percentages, talisman stats, gem slots and strengthening
 * values. The flag and slot constants repeat values also declared in InterItemDef and
 * InterEquipWindow.
 */
namespace InterMsg
{
public class InterItem 
{
public string mName = "";
public int mIconID = 0;
public int mPosition = 0;
public int mTypeID = 0;
/// <summary>
/// mSubType defaults to -1 rather than 0, so an unset subtype can be told apart from subtype 0.
/// </summary>
public int mSubType = -1;  ///子类
public int mDuraMax = 0;
public int mDuration = 0;
public int mRemainTime = 0; //剩余物品时间
/// <summary>
/// A bit set tested against ITEM_FLAG_BIND (1), ITEM_FLAG_USE_BIND (2) and ITEM_FLAG_JIPING (4).
/// For example, 5 means bound and JIPING.
/// </summary>
public int mItemFlags = 0;

public int mLevel = 0;    ///装备等级
public int mUpgradeCount = 0;     //炼化的次数  

public int mAddAC = 0;  ///装备的附加属性
public int mAddACMax = 0;

public int mAddMAC = 0;
public int mAddMACMax = 0;

public int mAddDC = 0;
public int mAddDCMax = 0;

public int mAddMC = 0;
public int mAddMCMax = 0;

public int mAddSC = 0;
public int mAddSCMax = 0;

public int mAddHp = 0;
public int mAddMp = 0;

public int mUpdAC = 0; ///装备的锻造属性
public int mUpdMAC = 0;

public int mUpdDC = 0;

public int mUpdMC = 0;

public int mUpdSC = 0;

public int mLuck = 0;//装备祝福值
public int mProtect = 0;
public int mNum = 0;  //宝宝蛋存在时间
/// <summary>
/// Starts at 1, while nearly every other field starts at 0.
/// </summary>
public int mValidation = 1;
//全局制品共有属性
public int washprayadd = 0; ///洗炼祝福之后是否有附加属性，该属性暂且不使用
public int washprayflags = 0; //洗炼祝福信息

public int mWashPrayAdd = 0; ///洗炼祝福之后是否有附加属性
public int mWashPrayflags = 0; //洗炼祝福信息

//buff百分比属性
public int mPAC = 0;  ///buff百分比攻击力
public int mPMAC = 0; ///buff百分比魔法攻击力
public int mPDC = 0;  ///buff百分比道术攻击力
public int mPMC = 0;  ///buff百分比魔防力
public int mPSC = 0;  ///buff百分比道防力
public int mPAccuracy = 0; ///buff百分比准度力
public int mPDodge = 0; ///buff百分比敏捷力
public int mCritRate = 0; ///暴击概率

//灵符属性_begin
public int mTalisman_level = 0;     //当前灵符等级
public int mTalisman_exp = 0;   //当前灵符经验
public int mTalisman_hp = 0;    //灵符HP
public int mTalisman_ac = 0; //灵符AC
public int mTalisman_acm = 0;    //灵符AC上限
public int mTalisman_mac = 0;    //灵符MAC
public int mTalisman_macm = 0; //灵符MAC上限
public int mTalisman_dc = 0;    //灵符DC
public int mTalisman_dcm = 0;   //灵符DC上限
public int mTalisman_sc = 0;    //灵符SC
public int mTalisman_scm = 0;   //灵符SC上限
public int mTalisman_mc = 0;    //灵符MC
public int mTalisman_mcm = 0;   //灵符MC上限

public int mZipNum = 0;     //祝福卷的使用数量

//宝石属性
public int mStone1 = 0;
public int mStone2 = 0;
public int mStone3 = 0;
public int mStone4 = 0;

public int show_flags = 0;
public int mComat_effectiveness = 0;  //战斗有效性

//新版装备系统未雨绸缪
public int mQuality = 0;     //装备品质
public int mItemlevel = 0;   //装备阶层
public int mItemexp = 0;     //装备经验

public int mStrongHp = 0;
public int mStrongMp = 0;
public int mStrongAc = 0;
public int mStrongAcMax = 0;
public int mStrongMac = 0;
public int mStrongMacMax = 0;
public int mStrongDc = 0;
public int mStrongDcMax = 0;
public int mStrongMc = 0;
public int mStrongMcMax = 0;
public int mStrongSc = 0;
public int mStrongScMax = 0;

/// <summary>
/// Each constant is a single bit, so they combine with | and are tested with &amp;. InterItemDef
/// declares the same three plus ITEM_FLAG_JIANDING (8).
/// </summary>
public const int ITEM_FLAG_BIND = 1;
public const int ITEM_FLAG_USE_BIND = 2;
public const int ITEM_FLAG_JIPING = 4;

/// <summary>
/// Holds the same values as the constants above. The enum spells the second one ITEM_FLAG_USEBIND
/// and has no JIPING entry.
/// </summary>
public enum ITEM_FLAG
{
	ITEM_FLAG_BIND = 1,
	ITEM_FLAG_USEBIND = 2,
}

//物品位置(do not modify)
public const int ITEM_WEAPON_POSITION = -4;
public const int ITEM_CLOTH_POSITION = -6;
public const int ITEM_HAT_POSITION = -8;
public const int ITEM_RING1_POSITION = -10;
public const int ITEM_RING2_POSITION = -11;
public const int ITEM_GLOVE1_POSITION = -12;
public const int ITEM_GLOVE2_POSITION = -13;
public const int ITEM_NICKLACE_POSITION = -14;

public const int ITEM_HUIZHANG_POSITION = -16;
public const int ITEM_BELT_POSITION = -18;
public const int ITEM_BOOT_POSITION = -20;

public const int ITEM_HUNQI_POSITION = -22;
public const int ITEM_DIAMOND_POSITION = -24;


}
}
