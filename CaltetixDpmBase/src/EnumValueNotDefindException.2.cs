using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Caltetix.Dpm
{
    /// <summary>
    /// 指定した列挙値にないを示す例外です。此例外は 39010.網羅性のテストを書く事が出来ませんで使用します。
    /// </summary>
    [Serializable]
    public class EnumValueNotDefindException: Exception
    {
        /// <summary>
        /// Contstructor
        /// </summary>
        public EnumValueNotDefindException() { }


        /// <summary>
        /// Contstructor
        /// </summary>
        public EnumValueNotDefindException(string message) : base(message) { }


        /// <summary>
        /// Contstructor with Serialization.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/></param>
        /// <param name="context"><see cref="StreamingContext"/></param>
        protected EnumValueNotDefindException(SerializationInfo info, StreamingContext context) 
            : base(info, context) 
        { }


        /// <summary>
        /// Contstructor with Exception
        /// </summary>
        public EnumValueNotDefindException(string message, Exception innerException)
            : base(message, innerException) 
        { }



        /// <summary>
        /// Contstructor
        /// </summary>
        /// <param name="value">出力エラーが起きた出力値</param>
        /// <param name="type">指定列挙型</param>
        public EnumValueNotDefindException(int value,Type type) 
            : base(string.Format("The value:{0} isn't defind at Enum:{1}.",value,type.FullName))
        { }

    }
}
