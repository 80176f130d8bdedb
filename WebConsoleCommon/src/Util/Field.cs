/*
 * Renders one field as a browser-side validator variable. Its ID names both the variable and the
 * control passed to setOptions. ValidatorRef with its dots removed names the constructor under
 * Validators, and Name is a resource key for the error message. ID and ValidatorRef are required,
 * and ToString throws when either is empty.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Resources;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 字段
    /// </summary>
    public class Field
    {
        private ResourceManager resourceManager;
        private string id;
        private string name;
        private string validatorRef;
        
        //{0}是字段ID
        //{1}是字段验证器Type
        //{2}是字段验证失败返回的错误信息
        private readonly string fieldValidatorFormat = @"var {0}ControlValidator=new Validators.{1}();{0}ControlValidator.setOptions('{0}','{2}');";
   

        /// <summary>
        /// 资源管理器
        /// </summary>
        [XmlIgnore()]
        public ResourceManager ResourceManager
        {
            get
            {
                return this.resourceManager;
            }
            set
            {
                this.resourceManager = value;
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        [XmlAttribute("ID")]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 验证器
        /// </summary>
        public string ValidatorRef
        {
            get { return validatorRef; }
            set { validatorRef = value; }
        }

        /// <summary>
        /// 将Field转化为Js验证器
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(this.ID))
            {
                throw new Exception("Field's ID is null or empty.");
            }

            if (string.IsNullOrEmpty(this.ValidatorRef))
            {
                throw new Exception(string.Format("Field : \"{0}\"'s ValidatorRef is null or empty.",this.ID));
            }

            string errorMsg = string.Empty;
            if (!string.IsNullOrEmpty(this.Name))
            {
                // ResourceManager.GetString returns null for a missing key, which the next check
                // turns into an empty message. A null ResourceManager with a non-empty Name throws
                // NullReferenceException here.
                errorMsg = this.ResourceManager.GetString(this.Name);
            }

            if (string.IsNullOrEmpty(errorMsg))
            {
                errorMsg = string.Empty;
            }

            // Example: ID port1, ValidatorRef Page.Port and message Bad port give var
            // port1ControlValidator=new
            // Validators.PagePort();port1ControlValidator.setOptions('port1','Bad port');
            return string.Format(fieldValidatorFormat, this.ID, this.ValidatorRef.Replace(".", string.Empty), errorMsg);
        }
    }
}
