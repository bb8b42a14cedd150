/*
 * Turns an integer ID into a string left-padded with zeros to at least five characters.
 */
namespace InterMsg
{
    public class ToolsID2String
    {
        public ToolsID2String()
        {

        }

        /// <summary>
        /// The nested checks count the digits and add the matching zeros; 42 passes only ID &gt; 9
        /// and becomes "00042", and values above 9999 come back unpadded.
        /// </summary>
        static public string tran(int ID)
        {
            if (ID > 9)
            {
                if (ID > 99)
                {
                    if (ID > 999)
                    {
                        if (ID > 9999)
                        {
                            return ID + "";
                        }
                        return "0" + ID;
                    }
                    return "00" + ID;
                }
                return "000" + ID;
            }
            return "0000" + ID;
        }

    }
}
