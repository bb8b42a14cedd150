/*
 * Static definition of a mount type. It holds resource and coin ids, an experience threshold,
 * grade, level and job requirements, the type id it upgrades to, base stat bonuses and a matching
 * set of _up increments. GetPhase derives a phase number from a type id.
 */
namespace InterMsg
{
public class InterMountDef 
{

public int  mType_id = 0;
public int mResource_id = 0;
public int mCoin_id = 0;
public uint mNextExp = 0;
public int mGrade = 0;

public int mNeed_player_level = 0;
public int mNeed_job = 0;

public int mUp_to_type_id = 0;
public int mSub_level_num = 0;

public int mAdd_hp = 0;
public int mAdd_mp = 0;

public int mAdd_ac = 0;
public int mAdd_acmax = 0;

public int mAdd_mac = 0;
public int mAdd_macmax = 0;

public int mAdd_dc = 0;
public int mAdd_dcmax = 0;

public int mAdd_mc = 0;
public int mAdd_mcmax = 0;

public int mAdd_sc = 0;
public int mAdd_sc_max = 0;

public int mAdd_luck = 0;
public int mAdd_crit_rate = 0;

public int mAdd_accuracy = 0;
public int mAdd_dodge = 0;
public int mAdd_xuxue_prob = 0;
public int mAdd_xuxue_pre = 0;
public int mAdd_Speed = 0;
public int mAdd_comat_effectiveness = 0 ;

/// <summary>
/// Each _up field pairs with the base field of the same name; this class only stores the values and
/// applies neither.
/// </summary>
public int mAdd_hp_up = 0;
public int mAdd_mp_up = 0;
public int mAdd_ac_up = 0;
public int mAdd_acmax_up = 0;
public int mAdd_mac_up = 0;
public int mAdd_macmax_up = 0;
public int mAdd_dc_up = 0;
public int mAdd_dcmax_up = 0;
public int mAdd_mc_up = 0;
public int mAdd_mcmax_up = 0;
public int mAdd_sc_up = 0;
public int mAdd_sc_max_up = 0;
public int mAdd_luck_up = 0;
public int mAdd_crit_rate_up = 0;
public int mAdd_accuracy_up = 0;
public int mAdd_dodge_up = 0;
public int mAdd_xuxue_prob_up = 0;
public int mAdd_xuxue_pres_up = 0;
public int mAdd_comat_effectiveness_up = 0;

public string mName;
public string mDesp;

/// <summary>
/// Integer division by 10,000,000 truncates. For example, 23000015 gives 2, any id from 0 to
/// 9,999,999 gives 0, and negative ids round toward zero, so -15000000 gives -1.
/// </summary>
public static int GetPhase(int Type_id)
{
	return Type_id / 10000000;
}
}
}
