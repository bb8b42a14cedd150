/*
 * One task's id, flags, state, four parameters, name, short and long description.
 */
namespace InterMsg
{
public class InterTask 
{
public int mTaskID = 0;
public int mFlags = 0;
public int mState = 0;
public int mParam_1 = 0;
public int mParam_2 = 0;
public int mParam_3 = 0;
public int mParam_4 = 0;
public string mName = "";
public string mShortDesp = "";
public int mDespState = 0;
public string mDesp = "";
}
}
