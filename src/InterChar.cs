/*
 * A plain record of another character's name, level, job, gender and online flag.
 */
namespace InterMsg
{
public class InterChar 
{
public string mName = "";
public int mLevel = 0;
public int mJob = 0;
public int mGender = 0;
public int mOnline = 0;
}
}
