/*
 * Holds one equipped item's bonus figures (luck, level, paired low/high AC, MAC, DC, MC and SC
 * additions, and flat HP and MP additions) together with the slot position it occupies. The static
 * slot numbers carry the same negative values that InterItem declares as constants, but here they
 * are mutable static fields.
 */
namespace InterMsg
{
public class InterEquipWindow 
{

public static int ITEM_WEAPON_POSITION = -4;
public static int ITEM_CLOTH_POSITION = -6;
public static int ITEM_HAT_POSITION = -8;
public static int ITEM_RING1_POSITION = -10;
public static int ITEM_RING2_POSITION = -11;
public static int ITEM_GLOVE1_POSITION = -12;
public static int ITEM_GLOVE2_POSITION = -13;
public static int ITEM_NICKLACE_POSITION = -14;

public static int ITEM_BELT_POSITION = -18;
public static int ITEM_BOOT_POSITION = -20;
////装备按钮的初始化位置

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
