/*
 * Attaches a text to an enum member (e.g. the code a scenario type is written as).
 */
using System;

namespace WebConsole.Dpm.Util
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescriptionAttribute : Attribute
    {
        private readonly string description;

        public EnumDescriptionAttribute(string description)
        {
            this.description = description;
        }

        public string Description
        {
            get { return description; }
        }
    }
}
