/*
 * Signals that an integer has no matching member in an enum type.
 */
using System;

namespace Caltetix.Dpm
{
    [Serializable]
    public class EnumValueNotDefindException : Exception
    {
        public EnumValueNotDefindException() { }
        public EnumValueNotDefindException(string message) : base(message) { }
        protected EnumValueNotDefindException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
        public EnumValueNotDefindException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// The message uses the type's full name; for value 5 and RequestType it reads "The value:5
        /// isn't defind at Enum:Caltetix.Dpm.RequestType."
        /// </summary>
        public EnumValueNotDefindException(int value, Type type)
            : base(string.Format("The value:{0} isn't defind at Enum:{1}.", value, type.FullName))
        { }
    }
}
