/*
 * Item type definitions plus classification of item positions and type ids. InterItemPlusDef
 * carries one set of extra-attribute values as auto-properties and exposes them by name through
 * GetAttr. InterItemDef describes an item type and offers static predicates. The position checks
 * map an item position to a storage area using the private range constants. The type checks map a
 * type id to a category by numeric range, by the Drug list or by the shenqi table. Several type
 * ranges overlap, so one id can satisfy more than one predicate.
 */
using System.Collections.Generic;


namespace InterMsg
{
//额外属性用
public class InterItemPlusDef 
{
	public int mItemPlusDef {
		get;
		set;
	}
	
	public int mItemTypeID {
		get;
		set;
	}
	
	public int mNeedType {
		get;
		set;
	}
	public int mNeedParam1 {
		get;
		set;
	}
	public int mNeedParam2 {
		get;
		set;
	}
	public int mNeedParam3 {
		get;
		set;
	}
	public int mNeedParam4 {
		get;
		set;
	}
	public int mNeedParam5 {
		get;
		set;
	}
	
	public int mAC {
		get;
		set;
	}
	public int mACMax {
		get;
		set;
	}
	
	public int mMAC {
		get;
		set;
	}
	public int mMACMax {
		get;
		set;
	}
	
	public int mDC {
		get;
		set;
	}
	public int mDCMax {
		get;
		set;
	}
	
	public int mMC {
		get;
		set;
	}
	public int mMCMax {
		get;
		set;
	}
	
	public int mSC {
		get;
		set;
	}
	public int mSCMax {
		get;
		set;
	}
	
	public int mLuck {
		get;
		set;
	}
	public int mCurse {
		get;
		set;
	}
	
	public int Accuracy {
		get;
		set;
	}
	
	public int Dodge {
		get;
		set;
	}
	public int mCriteRate {
		get;
		set;
	}
	public int AntiMagic {
		get;
		set;
	}
	public int AntiPosion {
		get;
		set;
	}
	
	public int HpRecover {
		get;
		set;
	}
	public int MpRecover {
		get;
		set;
	}
	public int PosionRecover {
		get;
		set;
	}
	
	public int XixueProb {
		get;
		set;
	}
	public int XixuePres {
		get;
		set;
	}
	public int FantanProb {
		get;
		set;
	}
	public int FantanPres {
		get;
		set;
	}
	
	public int MaxHP {
		get;
		set;
	}
	
	public int MaxMP {
		get;
		set;
	}
	public int MaxHPPres {
		get;
		set;
	}
	public int MaxMPPres {
		get;
		set;
	}
	public int mComatEffectiveness {
		get;
		set;
	}


	public InterItemPlusDef()
	{
		mCriteRate = 0;
	}
	
	/// <summary>
	/// Looks up a property by its exact, case-sensitive name and returns its value. An unknown
	/// name, such as the lowercase "mac" or a null string, falls to the default branch and returns
	/// 0, which cannot be told apart from a stored 0. Each new property needs a matching case here,
	/// or GetAttr reports 0 for it.
	/// </summary>
	public int GetAttr(string name){
		switch(name){
		case "mItemPlusDef":
			return this.mItemPlusDef;
		case "mItemTypeID":
			return this.mItemTypeID;
		case "mNeedType":
			return this.mNeedType;
		case "mNeedParam1":
			return this.mNeedParam1;
		case "mNeedParam2":
			return this.mNeedParam2;
		case "mNeedParam3":
			return this.mNeedParam3;
		case "mNeedParam4":
			return this.mNeedParam4;
		case "mNeedParam5":
			return this.mNeedParam5;
		case "mAC":
			return this.mAC;
		case "mACMax":
			return this.mACMax;
		case "mMAC":
			return this.mMAC;
		case "mMACMax":
			return this.mMACMax;
		case "mDC":
			return this.mDC;
		case "mDCMax":
			return this.mDCMax;
		case "mMC":
			return this.mMC;
		case "mMCMax":
			return this.mMCMax;
		case "mSC":
			return this.mSC;
		case "mSCMax":
			return this.mSCMax;
		case "mLuck":
			return this.mLuck;
		case "mCurse":
			return this.mCurse;
		case "Accuracy":
			return this.Accuracy;
		case "Dodge":
			return this.Dodge;
		case "mCriteRate":
			return this.mCriteRate;
		case "AntiMagic":
			return this.AntiMagic;
		case "AntiPosion":
			return this.AntiPosion;
		case "HpRecover":
			return this.HpRecover;
		case "MpRecover":
			return this.MpRecover;
		case "PosionRecover":
			return this.PosionRecover;
		case "XixueProb":
			return this.XixueProb;
		case "XixuePres":
			return this.XixuePres;
		case "FantanProb":
			return this.FantanProb;
		case "FantanPres":
			return this.FantanPres;
		case "MaxHP":
			return this.MaxHP;
		case "MaxMP":
			return this.MaxMP;
		case "MaxHPPres":
			return this.MaxHPPres;
		case "MaxMPPres":
			return this.MaxMPPres;
		case "mComatEffectiveness":
			return this.mComatEffectiveness;
			default:
			return 0;
		}
	}
}
	
/// <summary>
/// Per-type description of an item: display texts, price, weight, requirements, base stat ranges,
/// special-effect values, stacking limit and use behaviour, plus the static position and type-id
/// checks.
/// </summary>
public class InterItemDef 
{
public string mName;
public string mDesp;
public string mDesp2;
public int mTypeID = 0;
public int mIconID = 0;
public int mPrice = 0;
public int mTeXiao = 0; //#特效

public int mWeight = 0;
public int mDurationMax = 0; ///持久最大值
public int mNeedType = 0;
public int mNeedParam = 0;
public int mNeedParam2 = 0;
public int mColor = 0;

public int mResourceID = 0;
public int mInnerID = 0;

/// 以下字段代表装备/饰品 附加属性

public int mAC = 0;       ///攻击力下限
public int mACMax = 0;    ///攻击力上限
public int mMAC = 0;      ///魔法力下限
public int mMACMax = 0;   ///魔法力上限
public int mDC = 0;       ///道术力下限
public int mDCMax = 0;    ///道术力上限
public int mMC = 0;       ///魔防力下限
public int mMCMax = 0;    ///魔防力上限
public int mSC = 0;       ///道防力下限
public int mSCMax = 0;    ///道防力上限
public int mLuck = 0;     ///几率属性
public int mCurse = 0;    ///几率属性

public int mAccuracy = 0; ///准度   
public int mDodge = 0;    ///敏捷


public int mAntiMagic = 0;
public int mAntiPoison = 0;
public int mHpRecover = 0;
public int mMpRecover = 0;
public int mPoisonRecover = 0;

public int mXixueProb = 0; ///吸血概率
public int mXixuePres = 0; ///吸血比值
public int mFantanProb = 0;///反弹伤害概率
public int mFantanPres = 0;///反弹伤害比值

public int mMaxHp = 0; ///血量加成
public int mMaxMp = 0; ///蓝量加成

public int mMaxHpPres = 0;
public int mMaxMpPres = 0;

/// <summary>
/// Starts empty. Its entries are untyped objects and must be cast by the reader.
/// </summary>
public List<object> mPlusA = new List<object>(); //// 额外随机属性使用

public int mOverLay = 0;///道具的最大叠加数
public int SubType = 0;

public int HPChange = 0;
public int MPChange = 0;

public int ZipType = 0;  ///祝福油类型
public int ZipNumber = 0; 
public int mComatEffectiveness = 0;  //#战斗有效性
public int mQuality = 0;   //装备品质
public int mHoldType = 0;  //拿持类型

public int mDoAction = 0;  //使用时角色动作

public int mCritRate = 0;
public int mCanFusion = 0;
public int mDecomposeGet = 0;
public int mDecomposeGetNum = 0;

/// <summary>
/// Backpack positions form the half-open range [0, 49). BagSize reports 49, and IsPosInBag accepts
/// 0 through 48.
/// </summary>
private const int ITEM_BAG_BEGIN = 0;
private const int ITEM_BAG_SIZE = 49; ///

private const int ITEM_BAG_END = (ITEM_BAG_BEGIN+ITEM_BAG_SIZE);

/// <summary>
/// Depot positions start at 1000 with 48 base slots, so 1000 through 1047 are valid before the
/// extra capacity that IsPosInDepot adds.
/// </summary>
private const int ITEM_DEPOT_BEGIN = 1000;      ///< 装载栏物品
private const int ITEM_DEPOT_SIZE = 48;

/// <summary>
/// The consignment range is 100 through 104; the END value of 105 is exclusive.
/// </summary>
private const int ITEM_CONSIGN_BEGIN = 100; /// /< 物品寄售栏
private const int ITEM_CONSIGN_SIZE = 5;
private const int ITEM_CONSIGN_END = (ITEM_CONSIGN_BEGIN+ITEM_CONSIGN_SIZE);

private const int ITEM_YUANSHEN_BEGIN = -1000; ////元神装备包裹

private const int ITEM_YUANSHEN_SIZE = 20;

/// <summary>
/// END is written as a literal equal to BEGIN + SIZE (2000 + 360), so all three must change
/// together. Positions 2000 through 2359 qualify.
/// </summary>
private const int TREASURE_DEPOT_BEGIN = 2000;	///< 聚宝斋
private const int TREASURE_DEPOT_SIZE = 360;
private const int TREASURE_DEPOT_END = 2360;

/// <summary>
/// IsPosInUpgradeStone includes both ends, so five ids qualify: 19016 through 19020.
/// </summary>
public const int ITEM_UPGRADE_STONE_BEGIN = 19016;	///<强化石
public const int ITEM_UPGRADE_STONE_END = 19020;

//物品标志(参见结构Item::tagItem对应项)
public const int ITEM_FLAG_BIND = 1;       ///物品绑定标志
public const int ITEM_FLAG_USE_BIND = 2;   ///物品使用绑定标志
public const int ITEM_FLAG_JIPING = 4;     ///物品极品标志
public const int ITEM_FLAG_JIANDING = 8;   ///物品鉴定标志
/// <summary>
/// These evaluate to 2001 through 2004. Together with 2005 and 2006 below, the ring flags form the
/// consecutive run 2001 to 2006.
/// </summary>
public const int ITEM_RING_PALSY_FLAG = (1957+44);   ///装备麻痹标志
public const int ITEM_RING_DEFEND_FLAG = (1957+45);  ///装备护身标志
public const int ITEM_RING_REVIVE_FLAG = (1957+46);  ///装备复活标志
public const int ITEM_RING_STRIKE_BACK_FLAG = (1957+47);  ///装备反击标志
public const int ITEM_RING_INVISIBLE_FLAG = 2005;  ///装备可视标志
public const int ITEM_RING_LUCK_FULL_FLAG = 2006;   ///装备福满山河标志
public const int ITEM_NECKLACE_DETECT_FLAG = 3001;  ///项链侦听标志
public const int ITEM_EQUIP_TRANSMIT_FLAG = 3002;   ///项链传送标志
/// <summary>
/// Each pair bounds a block of 1000 values, for example 5000 through 5999.
/// </summary>
public const int ITEM_ADD_FINAL_SKILL_DAMAGE_BEGIN = 5000;
public const int ITEM_ADD_FINAL_SKILL_DAMAGE_END = 5999;
public const int ITEM_LOWERS_DAMAGE_BEGIN = 6000;
public const int ITEM_LOWERS_DAMAGE_END = 6999;
public const int ITEM_ADD_DAMAGE_BEGIN = 7000;
public const int ITEM_ADD_DAMAGE_END = 7999;

//// 装备ID的起始工作
public const int ITEM_WING_EQUIP = 310000; ///(装备ID)翅膀
public const int ITEM_WING_EQUIP_END = 319999;

//// 时装武器
public const int ITEM_FASHION_WEAPON = 420000;
public const int ITEM_FASHION_WEAPON_END = 429999;
//// 时装衣服
public const int ITEM_FASHION_CLOTH = 430000;
public const int ITEM_FASHION_CLOTH_END = 439999;
//// 戒指
public const int ITEM_RING = 50103;
public const int ITEM_RING_END = 50199;

//// 坐骑装备
public const int ITEM_MOUNT_EQUIP = 600000;
public const int ITEM_MOUNT_EQUIP_END = 699999;

//// 物品子类(3,6,30为普通消耗品)
public enum ITEM_SUBTYPE
{
	TYPE_MEDICINE_HP = 1,
	TYPE_MEDICINE_ZI_HPMP = 2,
	TYPE_MEDICINE_ZI_MP = 4,
	TYPE_MEDICINE_LARGE_HP = 5,
	TYPE_MEDICINE_LARGE_MP = 7,
	/// <summary>
	/// The values from here on are implicit and count up by one from 7. TYPE_MEDICINE_LARGE_HPMP is
	/// 8, TYPE_GIFT_PACKAGE is 9, and so on up to TYPE_FORCE_TEAM_TRANSPORT at 24. Inserting a
	/// member in this run shifts every later value.
	/// </summary>
	TYPE_MEDICINE_LARGE_HPMP,
	TYPE_GIFT_PACKAGE,
	TYPE_GIFT_ONE,
	TYPE_ACCUMULATE,
	TYPE_MEDICINE_GROW,
	TYPE_GROW,
	TYPE_NOPIRATE,
	TYPE_TEAM_CALLBACK,
	TYPE_PK_CALLBACK,
	TYPE_TEAM_TRANSPORT,
	TYPE_ATTCH_RIDE,
	TYPE_TRANS_SAVE,
	TYPE_TRANS_ANCIENT,
	TYPE_ADDPERSONL,
	TYPE_ADDSKILLPOINT,
	TYPE_SAME_MAP_TP,
	TYPE_FORCE_TEAM_TRANSPORT,
}


/// <summary>
/// Keyed by item type id, with an inner map of attribute names to values. It starts empty, so
/// Isshenqi returns false for every id until entries are added.
/// </summary>
public static Dictionary<int,Dictionary<string,int>> shenqi = new Dictionary<int,Dictionary<string,int>>();  ///神器属性

// --药品--
public static int[] Drug = new int[] {100755,100788,10161,10250,10157,10156,10146,10145,10130,10129,10090,10089,10078,10077,10251,10288,10266,10277 };

////设置搬运单位容量
public static int BagSize() {
	// Returns the slot count 49. This is also the exclusive end of the bag range, not the last
	// valid index, which is 48.
	return ITEM_BAG_SIZE;
}

///////所有背包格检验
public static bool IsPosInBag(int pos ) {/// /< 检验背包物品信息pos位置容量
	// For example, 0 and 48 pass, while 49 and -1 fail.
	if (( ITEM_BAG_BEGIN <= pos) && (pos < ITEM_BAG_END) ) {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsAllBag(int pos) {/// /< 检验仓库物品信息pos位置,用于生成物品时或者显示装备小图标
	// Accepts -24 through 48, covering the equipped slots down to ITEM_DIAMOND_POSITION (-24) and
	// the bag. Position -25 fails, while -1 to -3, which no slot constant uses, also pass.
	if( ((-24-1) < pos && pos < ITEM_BAG_END) ) {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsPosInYuanShen( int  pos) {/// /< 检验元神装备位置
	// Both ends are inclusive, giving 19 positions from -48 to -30. All of them lie below -1, so
	// IsPosOnLoad also returns true for them.
	if(-48 <= pos && pos <= -30) {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsPosInDepot(int pos,  int add ) {/// /< 检验装载信息pos位置容量 add装备卡额外增加容量
	// add widens the upper bound. With add 0, positions 1000 to 1047 pass; with add 12, positions
	// up to 1059 pass. A negative add shrinks the range.
	if((ITEM_DEPOT_BEGIN <= pos) && (pos < ITEM_DEPOT_BEGIN+ITEM_DEPOT_SIZE+add)) {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsPosInTreasureDepot(int pos) {/// /< 检验宝藏信息pos位置容量

	// For example, 2000 and 2359 pass, while 2360 fails.
	if((TREASURE_DEPOT_BEGIN <= pos) && (pos < TREASURE_DEPOT_END)) {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsYuanShenEquip(int typeID) {/// /< typeID是否是元神装备

	// Both ends are inclusive. This range overlaps IsEquipment's 120100 to 249998 block, so
	// 200000, for example, satisfies both.
	return (typeID >= 150000 && typeID <= 300039);
}

public static bool IsPosInUpgradeStone( int typeID) {/// /< typeID是否是强化石	

	return (typeID >= ITEM_UPGRADE_STONE_BEGIN && typeID <= ITEM_UPGRADE_STONE_END);
}


public  static bool IsPosOnLoad( int pos) {
	// Returns true for -2 and below, which covers every equipped slot constant, the YuanShen range
	// and -1000. Returns false for -1, 0 and any bag or depot position.
	if( pos < -1 ) {
		return true;
	}
	else {
		return false;
	}
}
//普通消耗品 一组消耗品
public static bool IsDissipative( int type_id) {
	// Uses strict bounds, so the accepted ids are 10001 to 19998 and 120001 to 129998. The second
	// block is exactly the IsMagicEquipment range.
	if((type_id > 10000 && type_id < 19999 ) || (type_id > 120000 && type_id < 129999)) {
		return true;
	}
	else {
		return false;
	}

}

public static bool IsWingEquip(int type_id) {//翅膀装备
	if( type_id > ITEM_WING_EQUIP && type_id < ITEM_WING_EQUIP_END  ) {
		return true;
	}
	else {
		return false;
	}

}
public static bool IsfashionWeapon( int type_id) {
	if ( type_id > ITEM_FASHION_WEAPON && type_id < ITEM_FASHION_WEAPON_END ) {
		return true;
	}
	else {
		return false;
	}
}
public static bool IsfashionCloth(int type_id) {
	if(type_id > ITEM_FASHION_CLOTH && type_id < ITEM_FASHION_CLOTH_END ) {
		return true;
	}
	else {
		return false;
	}
}

/// <summary>
/// Returns true when type_id appears in Drug or falls in one of the ranges below. Example: 100755
/// matches through the list, 10070 through a range, and 10061 through neither.
/// </summary>
public static bool IsDrug( int type_id) {
    bool value = false;

    // A linear scan that stops at the first match.
    for (int i = 0; i < Drug.Length; i++)
    {
        if (Drug[i] == type_id)
         { 
	        value = true;
            break;
         }    
     }

    // The open ranges accept 10039 to 10060, 120001 to 120099, 10069 to 10071 and 10116 to 10120.
    if (value || (type_id > 10038 && type_id < 10061) || (type_id > 120000 && type_id < 120100) || (type_id > 10068 && type_id < 10072) || (type_id > 10115 && type_id < 10121)) {
	    return true;					
    }else
    { 
	    return false;
    }
}

public static bool IsEquipment( int type_id) { ///装备的id段
	// Accepts 20001 to 120000, 120100 to 249998, the wing range, 420000 to 439999 and 500000 to
	// 699999. Ids 120001 to 120099, which IsDrug treats as drugs, are excluded, so 120050 counts
	// as a drug but not as equipment.
	if ((type_id > 20000 && type_id < 120001) || (type_id > 120099 && type_id < 249999) || IsWingEquip(type_id)
		|| (type_id > 419999 && type_id < 440000) || (type_id > 499999 && type_id < 700000)) {
		return true;
	}
	else {
		return false;
	}
			
}

public static bool IsMagicEquipment( int type_id) {///法宝装备

	// Uses the same bounds as the second IsDissipative block, so every magic-equipment id also
	// counts as dissipative. Ids from 120100 upward also pass IsEquipment.
	if( type_id > 120000 && type_id < 129999 ) {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsGemStone( int type_id) {///宝石

	// The inclusive range 130000 to 139999 lies entirely inside IsEquipment's 120100 to 249998
	// block.
	if( type_id >= 130000 && type_id <= 139999 ) {
				return true;
	}
	else {
				return false;
	}
}

public static bool IsWeapon( int type_id) {///武器装备
	// Accepts 20001 to 29998; the ends 20000 and 29999 fail.
	if( type_id > 20000 && type_id < 29999 ) {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsCloth( int type_id) {///衣服装备
    if (type_id > 30000 && type_id < 39999)
    {
        return true;
    }
    else
    {
        return false;
    }
}

public static bool IsLoadEquipment( int type_id) {///物品装载栏装备
	// The range 30001 to 129998 starts at clothing and leaves out weapons (20001 to 29998).
	if( type_id > 30000 && type_id < 129999 ) {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsEscapeItems( int type_id) {/// /< 强制逃跑类
	// Accepts 10001 to 10006 or exactly 10041. 10041 also falls inside IsDrug's 10039 to 10060
	// range.
	if(( type_id > 10000 && type_id < 10007) || ( type_id == 10041)) {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsMedalItems( int type_id) {
	if(( type_id > 80000 && type_id < 90000)) {
		return true;
	}
	else {
		return false;
	}
}

public static bool Isshenqi( int type_id) {//神器
    // Matches only ids that have been added to shenqi.
    if (shenqi.ContainsKey(type_id))
    {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsMountEquip( int type_id) {
    if (type_id >= ITEM_MOUNT_EQUIP && type_id < ITEM_MOUNT_EQUIP_END)
    {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsFaBao( int type_id) {
    // Accepts [500000, 599999), so 599999 fails. The whole range lies inside IsEquipment's 500000
    // to 699999 block.
    if (type_id >= 500000 && type_id < 599999)
    {
		return true;
	}
	else {
		return false;
	}
}

public static bool IsTopEarring( int type_id){
	// The inclusive range 50103 to 50199 lies inside IsEquipment's first block.
	if ( type_id >= ITEM_RING && type_id <= ITEM_RING_END )
	{
		return true;
	}else
	{
		return false;
	}
}


}
}
