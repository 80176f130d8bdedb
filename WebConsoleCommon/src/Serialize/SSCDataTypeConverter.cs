/*
 * Turns data objects into JSON dictionaries for JavaScriptSerializer, and rebuilds exception
 * objects from them. Serialize reflects over public properties and keeps only those marked with
 * SerializeAttribute set to true. It drops null values, empty strings and false booleans, so the
 * browser receives only values that are set. Deserialize handles only CommonException and its
 * direct subclasses, building them from the ErrorCode and Message keys.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Reflection;
using WebConsole.Common.Util;

namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// Common Serializer类
    /// </summary>
    public class SSCDataTypeConverter : JavaScriptConverter
    {
        #region JavaScriptConverter 成员

        public override IDictionary<string, object> Serialize(
            object obj,
            JavaScriptSerializer serializer)
        {
            // A tree node whose delayStatus is neither Expand nor Collapse is flagged here, so
            // that its children property is left out below.
            bool isTreeNode = false;
            SSCTreeNode node = obj as SSCTreeNode;
            if (node != null && node.delayStatus != TreeNodeDelayStatus.Expand &&
                node.delayStatus != TreeNodeDelayStatus.Collapse)
            {
                isTreeNode = true;
            }

            IDictionary<string, object> result =
               new Dictionary<string, object>();
            PropertyInfo[] propertyArray = obj.GetType().GetProperties();
            if (propertyArray != null)
            {
                foreach (PropertyInfo pInfo in propertyArray)
                {
                    // A property without the attribute, or with Serialize(false), is never
                    // written; SSCTableCell.target is one such property.
                    Attribute attr = Attribute.GetCustomAttribute(pInfo, typeof(SerializeAttribute));
                    if (attr != null && ((SerializeAttribute)attr).IsSerialization)
                    {
                        object value = pInfo.GetValue(obj, null);
                        if (value != null)
                        {
                            Type type = value.GetType();
                            if (type.Name == "String")
                            {
                                // Null and empty text are both left out, so the key is simply
                                // absent in the JSON.
                                if (!string.IsNullOrEmpty(value as string))
                                {
                                    result.Add(pInfo.Name, value);
                                }
                            }
                            else if (type.Name == "Boolean")
                            {
                                // Only true values are written. A flag that defaults to true, such
                                // as SSCMenuItem.enable, therefore appears as a missing key when
                                // it is false.
                                if ((Boolean)value)
                                {
                                    result.Add(pInfo.Name, value);
                                }

                            }
                            else
                            {
                                if (isTreeNode && pInfo.Name == "children")
                                {
                                    continue;
                                }
                                // Every other non-null value, including numbers, enums, arrays and
                                // nested objects, is written as is.
                                result.Add(pInfo.Name, value);

                            }
                        }
                    }
                }
            }
            return result;
        }

        public override object Deserialize(
            IDictionary<string, object> dictionary,
            Type type,
            JavaScriptSerializer serializer)
        {
            Type baseType = typeof(CommonException);
            // Only the exact CommonException type, or a type whose direct base is CommonException,
            // is handled. A deeper subclass, or SSCDataType, gets null.
            if (baseType.Equals(type.BaseType) || baseType.Equals(type))
            {
                string errorCode = string.Empty;
                string message = string.Empty;
                if (dictionary != null)
                {
                    if (dictionary.ContainsKey("ErrorCode"))
                    {
                        // A value that is not a string becomes null through the as cast and is
                        // then treated as missing.
                        errorCode = dictionary["ErrorCode"] as string;
                    }

                    if (dictionary.ContainsKey("Message"))
                    {
                        message = dictionary["Message"] as string;
                    }
                }
                object obj = null;
                if (string.IsNullOrEmpty(errorCode))
                {
                    // Without an error code, the type needs a constructor taking one string; the
                    // message, or empty text, is passed to it.
                    obj = Activator.CreateInstance(type, new object[]{
                     string.IsNullOrEmpty(message)?"":message });
                }
                else
                {
                    try
                    {
                        // With an error code, the parameterless constructor and a writable
                        // ErrorCode property are tried, and the message is not set on this path.
                        // If either step throws, the message constructor is used instead and the
                        // error code is dropped.
                        obj = Activator.CreateInstance(type);
                        PropertyInfo property = type.GetProperty("ErrorCode");
                        property.SetValue(obj, errorCode, null);
                    }
                    catch
                    {
                        obj = Activator.CreateInstance(type, new object[]{
                       string.IsNullOrEmpty(message) ? string.Empty:message});
                    }
                }
                return obj;
            }

            return null;
        }

        public override IEnumerable<Type> SupportedTypes
        {
            get
            {
                return new List<Type>
                    (new Type[] { typeof(SSCDataType), typeof(CommonException) });
            }
        }

        #endregion
    }
}
