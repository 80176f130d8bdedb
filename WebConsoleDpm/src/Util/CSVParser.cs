/*
 * Splits one comma-separated line into fields that are read back by position. SetLine stores the
 * line and calls Split at once, so GetSize and GetField always reflect the last line set. Split
 * walks the line, choosing SplitDoubleQuotation for fields that open with a quote and SplitPlain
 * for others. Both return the index of the comma that ends the field, or the line length. The
 * COLINDEX constants give the field position of each machine value in a line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WebConsole.Common.Serialize;
using WebConsole.Common.Plugins;
using WebConsole.Common.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;

namespace WebConsole.Dpm.Util
{
    public class CSVParser
    {
        #region "member var"

        private const char FIELD_SEP = ',';
        /// <summary>
        /// Line last passed to SetLine; null is stored as empty, giving zero fields.
        /// </summary>
        private string m_sLineStr;
        private List<string> m_fieldList;

        #endregion

        public static readonly Int32 COLINDEX_HOSTNAME = 0;
        public static readonly Int32 COLINDEX_IDENTNAME = 1;
        public static readonly Int32 COLINDEX_GRPPATH = 2;
        public static readonly Int32 COLINDEX_MACADDR = 3;
        public static readonly Int32 COLINDEX_IPADDR = 4;
        public static readonly Int32 COLINDEX_KERNELID = 5;
        public static readonly Int32 COLINDEX_KERNELDISPNAME = 6;
        /// <summary>
        /// Field positions in a machine line, from host name at 0 to UUID at 7.
        /// </summary>
        public static readonly Int32 COLINDEX_UUID = 7;

        #region "constructor and destructor"
        //---------------------------------------
        public CSVParser()
        {
            m_fieldList = new List<string>();
        }
        //---------------------------------------
        public CSVParser(string sLineStr)
        {
            m_fieldList = new List<string>();
            this.SetLine(sLineStr);
        }
        #endregion
        //---------------------------------------

        //---------------------------------------
        public void SetLine(string sLineStr)
        {
            if (sLineStr == null)
            {
                m_sLineStr = string.Empty;
            }
            else
            {
                m_sLineStr = sLineStr;
            }
            Split();
        }
        //---------------------------------------
        public int GetSize()
        {
            return m_fieldList.Count;
        }
        //---------------------------------------
        public string GetField(int iIndex)
        {
            // A missing or negative position returns an empty string instead of throwing, so a
            // short line reads as blank trailing columns.
            if (iIndex < 0 || iIndex >= GetSize())
            {
                return string.Empty;
            }
            return m_fieldList[iIndex];
        }

        #region "private method area"
        //---------------------------------------
        private int Split()
        {
            // iIndex is where the next field starts and iIndexNext is the comma or end index
            // returned for it; the loop stops once that index reaches the line length.
            int iIndex = 0;
            int iIndexNext = 0;
            StringBuilder sbufOneField = new StringBuilder();

            m_fieldList.Clear();
            if ((m_sLineStr == null) || (String.IsNullOrEmpty(m_sLineStr)))
            {
                return 0;
            }


            do
            {
                // Spaces before a field are skipped, but spaces inside or after a plain field are
                // kept.
                if (iIndex < m_sLineStr.Length && m_sLineStr[iIndex] == ' ')
                {
                    //  If a leading space exists, skip it.
                    iIndex = iIndexNext + 1;
                    iIndexNext++;
                    continue;
                }
                else if (iIndex < m_sLineStr.Length && m_sLineStr[iIndex] == '\"')
                {
                    //  If a string set out in the double quotation is found, the double
                    //  quotation is skipped.
                    iIndexNext = SplitDoubleQuotation(sbufOneField, ++iIndex);
                }
                else
                {
                    iIndexNext = SplitPlain(sbufOneField, iIndex);
                }

                m_fieldList.Add(sbufOneField.ToString());
                // Steps past the comma; a trailing comma therefore yields one more empty field, as
                // "a," gives "a" and "".
                iIndex = iIndexNext + 1;
            } while (iIndexNext < m_sLineStr.Length);

            return GetSize();
        }
        //---------------------------------------
        private int SplitDoubleQuotation(StringBuilder str, int iIndex)
        {
            str.Length = 0;
            int i = iIndex;
            while (i < m_sLineStr.Length)
            {
                if (m_sLineStr[i] == '\"')
                {
                    if (i == m_sLineStr.Length - 1)
                    {
                        return m_sLineStr.Length;
                    }
                    ++i;
                    if (m_sLineStr[i] != '\"')
                    {
                        int indexComma = Find(i);
                        str.Append(m_sLineStr.Substring(i, indexComma - i));
                        return indexComma;
                    }
                }
                str.Append(m_sLineStr[i]);
                ++i;
            }
            return i;
        }
        //---------------------------------------
        private int SplitPlain(StringBuilder str, int iIndex)
        {
            // The field runs from iIndex up to but not including the next comma, or to the end of
            // the line.
            int indexComma = this.Find(iIndex);
            str.Length = 0;
            str.Append(m_sLineStr.Substring(iIndex, indexComma - iIndex));

            return indexComma;
        }
        //---------------------------------------
        private int Find(int iIndex)
        {
            int i = iIndex;
            while (i < m_sLineStr.Length)
            {
                if (m_sLineStr[i] == FIELD_SEP)
                {
                    return i;
                }
                ++i;
            }
            return i;
        }
        #endregion

    }

}
