/*
 * Holds one learned skill's type, level, experience and parameters; IsNearSkill returns true only
 * for type 100 and the four listed eActionType values.
 */
using MyTool;

namespace InterMsg
{
public class InterSkill 
{
public int mTypeID = 0;
public int mLevel = 0;
public int mExp = 0;
public int mParam1 = 0;
public int misactive = 0;

//// 近身技能(普通攻击及战士剑法)
public static bool IsNearSkill(int skill_type)
{
	switch (skill_type)
	{
	case 100:                                     //普通攻击
	case (int)eActionType.ACTION_MAGIC_ATTACK:    //攻杀剑法
	case (int)eActionType.ACTION_MAGIC_DEFENCE1:  //刺杀剑法
	case (int)eActionType.ACTION_MAGIC_DEFENCE2:  //半月斩
	case (int)eActionType.ACTION_POISON:          //烈火斩
		return true;
	default:
		return false;
	}
}
}
}
