/*
 * Defines the two byte orders, little endian as 0 and big endian as 1.
 */
namespace InterMsg
{
    public enum Endian
    {
        LITTLE_ENDIAN = 0,
        BIG_ENDINAN = 1,
    }
}
