/*
 * A skill definition: id, train and need values for three levels, and spell values.
 */
namespace InterMsg
{
public class InterSkillDef 
{
public int skill_id = 0;
public int L1_train = 0;
public int L1_need = 0;
public int L2_train = 0;
public int L2_need = 0;
public int L3_train = 0;
public int L3_need = 0;
public int spell_def = 0;
public int spell = 0;
}
}
