/*
 * The state of one mount instance: flags, index, activation, type, sub-level, experience toward
 * the next level, and the stat bonuses it grants. InterGhost.mInfoMounts refers to one of these.
 */
namespace InterMsg
{
public class InterMount 
{
public int mFlags = 0;
public int mIndexId = 0;
public int mIsActivate = 0;
public int mTypeId = 0;
public int mSubLevelNum = 0;
/// <summary>
/// Both experience values are unsigned, unlike the other fields.
/// </summary>
public uint mUExp = 0;
public uint mNextExp = 0;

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
public int mAdd_xuxue_pres = 0;

public int mAdd_comat_effectiveness = 0 ;
}
}
