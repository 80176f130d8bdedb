/*
 * Marks a property for JSON output; SSCDataTypeConverter writes only the properties that carry
 * this attribute with true.
 */
using System;

namespace WebConsole.Common.Serialize
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class SerializeAttribute : Attribute
    {
         
        private bool attr= true;
      
        // This is a positional argument
        public SerializeAttribute(bool isSerialization)
        {
            // Always overwrites the field's true default.
            attr = isSerialization;
        }

        public bool IsSerialization
        {
            get {
                return attr; 
            }
        }
    }
}
