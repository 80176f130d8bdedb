using System;
using System.Collections.Generic;
using System.Text;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// CSVParser.
    /// </summary>
    public class CSVParser
    {
        public static readonly int COLINDEX_COMNAME = 0;
        public static readonly int COLINDEX_GRPNAME = 1;
        public static readonly int COLINDEX_MACADDR = 2;
        public static readonly int COLINDEX_IPADDR = 3;
        public static readonly int COLINDEX_KERNELID = 4;
        public static readonly int COLINDEX_KERNELDISPNAME = 5;
        public static readonly int COLINDEX_UUID = 6;

        /// <summary>Constructor.</summary>
        public CSVParser()
        {
            m_fieldList = new List<string>();
        }

        /// <summary>Constructor.</summary>
        /// <param name="sLineStr">Character string of one line.</param>
        public CSVParser(string sLineStr)
        {
            m_fieldList = new List<string>();
            SetLine(sLineStr);
        }

        /// <summary>Set one line.</summary>
        /// <param name="sLineStr">Character string.</param>
        public void SetLine(string sLineStr)
        {
            if (null == sLineStr)
            {
                m_sLineStr = string.Empty;
            }
            else
            {
                m_sLineStr = sLineStr;
            }
            Split();
        }

        /// <summary>Obtains size.</summary>
        /// <returns>Size.</returns>
        public int GetSize()
        {
            return m_fieldList.Count;
        }

        /// <summary>Obtain the field character string.</summary>
        /// <param name="iIndex">Index.</param>
        /// <returns>The field character string.</returns>
        public string GetField(int iIndex)
        {
            if ((iIndex < 0) ||
                (iIndex >= GetSize()))
            {
                return string.Empty;
            }
            return m_fieldList[iIndex];
        }

        /// <summary>Delimit the field.</summary>
        /// <returns>Field count.</returns>
        private int Split()
        {
            m_fieldList.Clear();
            if (string.IsNullOrEmpty(m_sLineStr))
            {
                return 0;
            }

            int iIndex = 0;
            int iNextIndex = 0;
            StringBuilder sbFieldStr = new StringBuilder();
            do
            {
                if (iIndex < m_sLineStr.Length &&
                    m_sLineStr[iIndex] == ' ')
                {
                    iIndex = iNextIndex + 1;
                    iNextIndex++;
                    continue;
                }
                if (iIndex < m_sLineStr.Length &&
                    m_sLineStr[iIndex] == '"')
                {
                    iNextIndex = SplitDoubleQuotation(sbFieldStr, iIndex + 1);
                }
                else
                {
                    iNextIndex = SplitPlain(sbFieldStr, iIndex);
                }
                m_fieldList.Add(sbFieldStr.ToString());

                // Remove field separator
                iIndex = iNextIndex + 1;
            } while (iNextIndex < m_sLineStr.Length);

            return GetSize();
        }

        /// <summary>Delimit the field (enclosed in double quotes).</summary>
        /// <param name="str">Result of the delimit.</param>
        /// <param name="iIndex">Index.</param>
        /// <returns>Index of the delimit end.</returns>
        private int SplitDoubleQuotation(StringBuilder str, int iIndex)
        {
            str.Length = 0;
            int i = iIndex;
            for (; i < m_sLineStr.Length; ++i)
            {
                if (m_sLineStr[i] == '"')
                {
                    if (i == m_sLineStr.Length - 1)
                    {
                        return m_sLineStr.Length;
                    }
                    i++;
                    if (m_sLineStr[i] != '"')
                    {
                        int tmpIndex = Find(i);
                        str.Append(m_sLineStr.Substring(i, tmpIndex - i));
                        return tmpIndex;
                    }
                }

                str.Append(m_sLineStr[i]);
            }
            return i;
        }


        /// <summary>Delimit the field (not enclosed in double quotes).</summary>
        /// <param name="str">Result of the delimit.</param>
        /// <param name="iIndex">Index.</param>
        /// <returns>Index of the delimit end.</returns>
        private int SplitPlain(StringBuilder str, int iIndex)
        {
            int apoIndex = Find(iIndex);
            str.Length = 0;
            str.Append(m_sLineStr.Substring(iIndex, apoIndex - iIndex));
            return apoIndex;

        }

        /// <summary>Searches for the next field separator.</summary>
        /// <param name="iIndex">Search start position.</param>
        /// <returns>Next field separator position.</returns>
        //  If no it returns length of line.
        private int Find(int iIndex)
        {
            for (int i = iIndex; i < m_sLineStr.Length; ++i)
            {
                if (m_sLineStr[i] == FIELD_SEP)
                {
                    return i;
                }
            }

            return m_sLineStr.Length;
        }

        /// <summary>Field separator.</summary>
        private const char FIELD_SEP = ',';

        private string m_sLineStr;
        private List<string> m_fieldList;
    }
}
