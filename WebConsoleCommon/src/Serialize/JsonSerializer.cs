/*
 * Wraps one shared JavaScriptSerializer behind ToJson, ObjectFromJson and ArrayFromJson. It is set
 * up once, with a length limit taken from configuration and with SSCDataTypeConverter registered.
 * Every caller goes through Instance, so all pages share the same limit and converter.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Text.RegularExpressions;
using System.Configuration;


namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// SSC的序列化与反序列化实现
    /// </summary>
    public sealed class JsonSerializer
    {
        private JavaScriptSerializer serializer;

        private JsonSerializer()
        {
            serializer = new JavaScriptSerializer();
            // Used unless the MaxJsonLength app setting is present and made only of digits. For
            // example, "8000000" is taken, while "-1", " 100" or "5MB" fall back to this value.
            int tmpMaxJsonLength = 5242880;

            string maxJsonLength = ConfigurationManager.AppSettings["MaxJsonLength"];
            Regex intRegex = new Regex(@"^[0-9]+$");
            Match maxJsonLengthMatch = intRegex.Match(maxJsonLength ?? string.Empty);
            if (maxJsonLengthMatch.Success)
            {
                // A digit string larger than Int32.MaxValue makes this call throw while the type
                // is being initialised.
                tmpMaxJsonLength = Convert.ToInt32(maxJsonLength);
            }
            serializer.MaxJsonLength = tmpMaxJsonLength;

            SSCDataTypeConverter converter = new SSCDataTypeConverter();
            List<JavaScriptConverter> converters = new List<JavaScriptConverter>();
            converters.Add(converter);
            serializer.RegisterConverters(converters);
        }

        /// <summary>
        /// Built by the static initializer, so the configuration is read only once per application
        /// domain, and later changes to the setting are not seen by this instance.
        /// </summary>
        private static readonly JsonSerializer instance = new JsonSerializer();

        public static JsonSerializer Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// 把对象系列化成字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string ToJson(object obj)
        {
            return serializer.Serialize(obj);
        }

        /// <summary>
        /// 反系列化成对象
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public T ObjectFromJson<T>(string jsonString)
        {
            return serializer.Deserialize<T>(jsonString);
        }

        /// <summary>
        /// 反系列化成对象数组
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public T[] ArrayFromJson<T>(string jsonString)
        {
            return serializer.Deserialize<T[]>(jsonString);
        }
    }
}
