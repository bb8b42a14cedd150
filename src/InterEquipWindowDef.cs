/*
 * A plain record with the same per-item bonus fields as InterEquipWindow but without the
 * slot-number statics; every field starts at 0.
 */
namespace InterMsg
{
public class InterEquipWindowDef 
{
public int mPosition = 0;

public int mLuck = 0;
public int mLevel = 0;

public int mAddAC = 0;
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


}
}
