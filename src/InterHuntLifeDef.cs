/*
 * Flat definition of one hunt-life entry. It holds an id, a prob value, paired low/high DC, MC,
 * SC, AC and MAC bonuses, single HP, MP, accuracy, dodge, luck, crit-rate and anti-magic bonuses,
 * and a display name.
 */
namespace InterMsg
{
public class InterHuntLifeDef 
{
public int huntlifeid = 0;
public int prob = 0;
public int dc = 0;
public int dcmax = 0;
public int mc = 0;
public int mcmax = 0;
public int sc = 0;
public int scmax = 0;
public int ac = 0;
public int acmax = 0;
public int mac = 0;
public int macmax = 0;
public int hp = 0;
public int mp = 0;
public int accuracy = 0;
public int dodge = 0;
public int luck = 0;
public int critrate = 0;
public int antimagic = 0;
public string huntname = "";
}
}
