/*
 * A status entry: its id, duration and one parameter.
 */
namespace InterMsg
{
public class InterStatus 
{
public int id = 0;
public int dura = 0;
public int param = 0;
}
}
