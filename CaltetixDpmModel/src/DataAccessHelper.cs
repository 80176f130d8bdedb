/*
 * Static conversions between stored values and model types: int codes to enum values, with either
 * a fallback or an exception; "|"-separated text to MAC address objects and back; ","-separated
 * text to IP address arrays and back; a ReflectSign value to a bool; and a locale ID to an English
 * language name. Each routine works only on its arguments and keeps no state, so calls can come in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Data access helper
    /// </summary>
    public sealed class DataAccessHelper
    {
        /// <summary>
        /// The private constructor stops instances from being made, and the class is sealed, so
        /// only the static members are usable.
        /// </summary>
        private DataAccessHelper()
        {
        }

        /// <summary>
        /// Read auth status
        /// </summary>
        /// <param name="value">数値</param>
        /// <returns>ターゲット認証状態</returns>
        public static TargetAuStatus ReadAuStatus(int value)
        {
            // A code that is not a named member of TargetAuStatus, such as 99 when no member has
            // that value, returns NoStatus instead of being cast to an unnamed enum value.
            if (!Enum.IsDefined(typeof(TargetAuStatus), value))
            {
                return TargetAuStatus.NoStatus;
            }

            return (TargetAuStatus)value;
        }

        /// <summary>
        /// Read MAC
        /// </summary>
        /// <param name="strMac">MAC数組合</param>
        /// <returns>MAC数組</returns>
        public static MacAddressInfo[] ReadMutilMAC(string strMac)
        {
            if (string.IsNullOrEmpty(strMac))
            {
                return new MacAddressInfo[0];
            }

            // Every piece between "|" becomes one MacAddressInfo, in order. "A|B" gives two
            // entries, and "A||B" gives three with an empty string in the middle, because no piece
            // is dropped or trimmed.
            string[] macStrs = strMac.Split('|');
            IList<MacAddressInfo> macs = new List<MacAddressInfo>();

            foreach (string macstr in macStrs)
            {
                macs.Add(new MacAddressInfo(macstr));
            }

            return macs.ToArray();
        }

        /// <summary>
        /// Get mutil mac string
        /// </summary>
        /// <param name="macArray">MAC数組</param>
        /// <returns>MAC数組単位 "|" 区切りである</returns>
        public static string GetMutilMacStirng(MacAddressInfo[] macArray)
        {
            if (macArray == null || macArray.Length == 0)
            {
                return "";
            }

            IList<string> macs = new List<string>();
            foreach (MacAddressInfo mac in macArray)
            {
                // MacValue values are joined with "|", the same separator ReadMutilMAC splits on.
                // Every array element must be non-null, since MacValue is read from each one.
                macs.Add(mac.MacValue);
            }

            return String.Join("|", macs.ToArray());
        }

        /// <summary>
        /// Get mutil mac string + mac type
        /// </summary>
        /// <param name="macArray">MAC配列</param>
        /// <returns>MAC配列単位 "|" 区切りである</returns>
        public static string GetMutilMacTypeStirng(MacAddressInfo[] macArray)
        {
            if (macArray == null || macArray.Length == 0)
            {
                return "";
            }

            IList<string> macs = new List<string>();
            foreach (MacAddressInfo mac in macArray)
            {
                // The numeric MacType is appended directly after the MAC value with no separator,
                // so a value "V" of type 2 becomes "V2".
                macs.Add(mac.MacValue + ((int)(mac.MacType)).ToString());
            }

            return String.Join("|", macs.ToArray());
        }

        /// <summary>
        /// Read mutil IP
        /// </summary>
        /// <param name="strIP">IP組</param>
        /// <returns>IP配列</returns>
        public static string[] ReadMutilIP(string strIP)
        {
            if (string.IsNullOrEmpty(strIP))
            {
                return new string[0];
            }

            // The string is split on commas with no trimming, so "a, b" yields "a" and " b".
            // GetMutilIPStirng is the reverse, and the round trip keeps every element unless one
            // contains a comma. An array holding only "" joins to "" and reads back as an empty
            // array.
            return strIP.Split(',');
        }

        /// <summary>
        /// Get mutil IP stirng
        /// </summary>
        /// <param name="IPArray">IP配列</param>
        /// <returns>"ip_a,ip_b,ip_c"</returns>
        public static string GetMutilIPStirng(string[] IPArray)
        {
            if (IPArray == null || IPArray.Length == 0)
            {
                return "";
            }

            return String.Join(",", IPArray);
        }

        /// <summary>
        /// Read enum of int
        /// </summary>
        /// <param name="enumType">enum type</param>
        /// <param name="value">enum int value</param>
        /// <returns>enum int value</returns>
        /// <exception cref="EnumValueNotDefindException">enum定義あり</exception>
        public static int ReadEnum(Type enumType, int value)
        {
            // Enum.IsDefined accepts only values that exactly match a declared member, so
            // combinations of members count as undefined. The exception is logged at warning level
            // before it is thrown.
            if (!Enum.IsDefined(enumType, value))
            {
                EnumValueNotDefindException e = new EnumValueNotDefindException(value, enumType);
                DpmLog.Error.Warn(e);
                throw e;
            }

            return value;
        }

        /// <summary>
        /// Read enum of int and set default value when no enum value defined.
        /// (便利な方法で定義してクラッシュすべきではないが、リリース前のため条件付き)
        /// </summary>
        /// <param name="enumType">enum type</param>
        /// <param name="value">enum int value</param>
        /// <param name="defaultVal">enum default value</param>
        /// <returns>enum int value</returns>
        public static int ReadEnum(Type enumType, int value, object defaultVal)
        {
            try
            {
                // The bare catch turns any failure of the strict overload into the default value,
                // including the undefined-value exception that was just logged.
                return ReadEnum(enumType, value);
            }
            catch
            {
                // defaultVal must be a boxed int or a boxed enum whose underlying type is int.
                // Anything else, including null, makes this unboxing throw from inside the catch
                // block, where it is no longer caught.
                return (int)defaultVal;
            }
        }

        /// <summary>
        /// ReflectSignからbool値に変換する
        /// </summary>
        /// <param name="reflectSign">ReflectSign</param>
        /// <returns>ReflectSignに対応したBool値</returns>
        public static bool getReflectSignByEnum(ReflectSign reflectSign)
        {
            // Only these two members are mapped: DirectCMPReflect gives true and
            // SubordinateCMPReflect gives false. Any other value throws the shared ArgumentError
            // exception.
            if (ReflectSign.DirectCMPReflect.Equals(reflectSign))
            {
                return true;
            }

            if (ReflectSign.SubordinateCMPReflect.Equals(reflectSign))
            {
                return false;
            }

            throw InternalOperationException.ArgumentError;
        }
        
        /// <summary>
        /// OS言語名を取得する
        /// </summary>
        /// <param name="code">Ldcid</param>
        /// <returns>言語の英語名</returns>
        public static string ReadOSLanguage(Int32 code)
        {
            try
            {
                // The code is read as a Windows locale ID; for example, 1033 gives "English
                // (United States)". An ID the system does not recognise throws, and the catch
                // turns that into an empty string.
                CultureInfo cultureInfo = new CultureInfo(code);
                return cultureInfo.EnglishName;
            }
            catch
            {
                return "";
            }
        }
    }
}
