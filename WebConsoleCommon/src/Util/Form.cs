/*
 * Turns one configured form into browser-side script: a validator variable per field, one
 * FormValidatorManager that registers them, and a wrapper around each submit button's onclick. The
 * fields are the form's own Field elements, followed by the fields of every FieldCollection whose
 * ID is listed in FieldCollectionRef. ToString expects FieldCollections and ResourceManager to be
 * set first, as PageValidator.ToString does. It throws on a missing ID, on no submit buttons, or
 * on no fields at all. The names tie the pieces together: the form ID plus FormValidator names the
 * manager, and each field ID plus ControlValidator names that field's validator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Resources;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 表单验证器
    /// </summary>
    public class Form
    {
        /// <summary>
        /// Example: form userForm with fields name and age and button save yields both field
        /// scripts, then var userFormFormValidator=new
        /// Validators.FormValidatorManager('userForm');userFormFormValidator.register([nameControlValidator,ageControlValidator]);
        /// and then the wrapper for save.
        /// </summary>
        private readonly string formValidatorFormat = @"{0}var {1}=new Validators.FormValidatorManager('{2}'{3});{1}.register([{4}]);{5}";

        //{0}是字段连接的new Array集合
        //{1}是验证器的ID
        //{2}是表单的ID
        //{3}是表单的参数
        //{4}是字段ID连接的new Array集合
        //{5}是已经匹配好的提交验证器

        private readonly string submitButtonFormat = "var {0}_SubmitBtn = $('{0}');if({0}_SubmitBtn && typeof {0}_SubmitBtn.onclick=='function'){{\r\nvar o{0}Onclick={0}_SubmitBtn.onclick;{0}_SubmitBtn.onclick=function(){{if({1}.validate()){{return o{0}Onclick();}}return false;}}}}{0}_SubmitBtn=null;";

        //{0}是按钮ID
        //{1}是验证器的ID

        private ResourceManager resourceManager;
        /// <summary>
        /// Must be set from outside before ToString. It may stay null only when FieldCollectionRefs
        /// is empty.
        /// </summary>
        private List<FieldCollection> fieldCollections;

        private string id;
        /// <summary>
        /// When true, ToString passes {validateHideField:true} as a second argument to
        /// FormValidatorManager. When false, that argument is omitted entirely.
        /// </summary>
        private bool validateHideField;

        private List<string> fieldCollectionRefs = new List<string>();
        private List<Field> allFields = new List<Field>();
        private List<string> allSubmitButtons = new List<string>();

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
        /// 字段合集，当Form中的FieldCollectionRefs不为空时会用来查找对应字段ID
        /// </summary>
        [XmlIgnore()]
        public List<FieldCollection> FieldCollections
        {
            get
            {
                return this.fieldCollections;
            }
            set
            {
                this.fieldCollections = value;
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
        /// 表单是否要验证TYPE为HIDE的字段
        /// </summary>
        [XmlAttribute("ValidateHideField")]
        public bool ValidateHideField
        {
            get { return validateHideField; }
            set { validateHideField = value; }
        }

        /// <summary>
        /// 引用的字段集合ID
        /// </summary>
        [XmlElement("FieldCollectionRef")]
        public string[] FieldCollectionRefs
        {
            // All three array getters return copies made with ToArray. Changing an element of a
            // returned array does not change the form; assign a new array through the setter
            // instead.
            get
            {
                if (fieldCollectionRefs != null)
                {
                    return this.fieldCollectionRefs.ToArray();
                }

                return new string[0];
            }

            set
            {
                if (value != null)
                {
                    this.fieldCollectionRefs = new List<string>(value);
                }
                else
                {
                    this.fieldCollectionRefs = new List<string>();
                }
            }
        }

        /// <summary>
        /// 所有字段
        /// </summary>
        [XmlElement( "Field")]
        public Field[] AllFields
        {
            get
            {
                if (allFields != null)
                {
                    return this.allFields.ToArray();
                }

                return new Field[0];
            }

            set
            {
                if (value != null)
                {
                    this.allFields = new List<Field>(value);
                }
                else
                {
                    this.allFields = new List<Field>();
                }
            }
        }

        /// <summary>
        /// 所有提交按钮
        /// </summary>
        [XmlElement( "SubmitButton")]
        public string[] AllSubmitButtons
        {
            get
            {
                if (allSubmitButtons != null)
                {
                    return this.allSubmitButtons.ToArray();
                }

                return new string[0];
            }

            set
            {
                if (value != null)
                {
                    this.allSubmitButtons = new List<string>(value);
                }
                else
                {
                    this.allSubmitButtons = new List<string>();
                }
            }
        }

        /// <summary>
        /// 获取FieldCollectionRefs中对应ID的字段集合中的所有字段
        /// </summary>
        /// <returns></returns>
        private List<Field> GetFieldsFromFieldCollection()
        {
            List<Field> allFilds = new List<Field>();
            // Refs are matched against FieldCollection.ID with ordinal, case-sensitive
            // string.Equals. A ref that matches nothing adds nothing and raises no error.
            if (this.FieldCollectionRefs != null && this.FieldCollectionRefs.Length > 0)
            {
                // A form that has refs but no FieldCollections set throws here, instead of
                // resolving to no fields.
                if (this.FieldCollections == null)
                {
                    throw new Exception("List<FieldCollection> is null.");
                }

                foreach (string id in this.FieldCollectionRefs)
                {
                    if (string.IsNullOrEmpty(id)) { continue; }

                    // Every collection with a matching ID contributes its fields. Duplicate
                    // collection IDs, or a ref listed twice, therefore add the same fields more
                    // than once. Empty ref IDs were already skipped.
                    foreach (FieldCollection fc in this.FieldCollections)
                    {
                        if (id.Equals(fc.ID))
                        {
                            // AllFields yields a new array but the same Field objects. Later
                            // changes to these fields, such as the ResourceManager assignment in
                            // ToString, therefore reach the shared collection too.
                            allFilds.AddRange(fc.AllFields);
                        }
                    }
                }
            }

            return allFilds;
        }

        /// <summary>
        /// 将Form中所有的field转化为Js验证器
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(this.ID))
            {
                throw new Exception("Form's ID is null or empty.");
            }

            // At least one SubmitButton element is required. Like the ID check, this throws before
            // any field is rendered.
            if (this.AllSubmitButtons == null || this.AllSubmitButtons.Length <= 0)
            {
                throw new Exception(string.Format("Form : \"{0}\"'s AllSubmitButtons is null or Length <= 0.", this.ID));
            }

            string validateHideField = string.Empty;
            if (this.ValidateHideField)
            {
                validateHideField = ",{validateHideField:true}";
            }

            string vaidatorID = this.ID + "FormValidator";
            StringBuilder sb = new StringBuilder();
            StringBuilder submitButtonSb = new StringBuilder();
            List<Field> allFields = null;

            if (this.AllFields != null && this.AllFields.Length > 0)
            {
                allFields = new List<Field>(this.AllFields);
            }
            else
            {
                allFields = new List<Field>();
            }

            // Own fields come first, then referenced collection fields in ref order. The order
            // inside register([...]) follows this list, and duplicates are not removed.
            allFields.AddRange(this.GetFieldsFromFieldCollection());

            // Throws when neither the form's own fields nor any matched collection supplied a
            // field.
            if (allFields == null || allFields.Count <= 0)
            {
                throw new Exception(string.Format("Form : \"{0}\"'s allFields is null or Length <= 0.", this.ID));
            }

            List<string> fieldValidatorIds = new List<string>();
            foreach (Field f in allFields)
            {
                // Each field needs the ResourceManager whenever it has a Name, since
                // Field.ToString looks its message up there.
                f.ResourceManager = this.resourceManager;

                sb.Append(f.ToString());
                // This name must match the variable that Field.ToString declares, the field ID
                // followed by ControlValidator. Otherwise register() would refer to an undefined
                // variable.
                fieldValidatorIds.Add(f.ID + "ControlValidator");
            }

            foreach (string submitbuttonId in this.AllSubmitButtons)
            {
                // For button save, the wrapper reads $('save') and acts only if its onclick is a
                // function. It keeps the old handler and installs one that calls it and returns its
                // result only when the form validator's validate() returns true, and else returns
                // false. A button without a function onclick is left unchanged, and the temporary
                // variable is nulled afterwards.
                submitButtonSb.Append(string.Format(submitButtonFormat, submitbuttonId, vaidatorID));
            }

            // string.Join puts commas only between names, so a single field gives
            // register([nameControlValidator]) with no trailing comma.
            return string.Format(formValidatorFormat, sb.ToString(), vaidatorID, this.ID, validateHideField, string.Join(",", fieldValidatorIds.ToArray()), submitButtonSb.ToString());
        }
    }
}
