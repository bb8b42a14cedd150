/*
 * Numbers the value kinds: unsigned short 0, short 1, byte 2, int 3.
 */
namespace InterMsg
{
    public enum ValueType
    {
        UNSIGNEDSHORT = 0,
        SHORT = 1,
        BYTE = 2,
        INT = 3,
    }
}
