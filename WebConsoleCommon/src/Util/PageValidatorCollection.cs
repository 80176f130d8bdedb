/*
 * Holds the deserialized validation configuration: shared field collections, plus per-page
 * validators that own forms, which in turn own fields. Every list property returns an empty list
 * or array instead of null, and turns a null assignment into an empty list. PageValidator.ToString
 * is the entry point. It copies its ResourceManager and FieldCollections, which XML never fills,
 * into each Form and concatenates the forms' scripts. The caller must therefore set both
 * properties on the PageValidator before calling ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Resources;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 页面验证器集合
    /// </summary>
    public class PageValidators
    {
        /// <summary>
        /// AllPageValidators only ever hands out array copies, while AllFieldCollections returns
        /// this live list. Adding to AllFieldCollections changes this object; adding to an
        /// AllPageValidators result does not.
        /// </summary>
        private List<FieldCollection> allFieldCollections = new List<FieldCollection>();
        private List<PageValidator> allPageValidators = new List<PageValidator>();

        /// <summary>
        /// 所有字段集合
        /// </summary>
        [XmlElement("FieldCollection")]
        public List<FieldCollection> AllFieldCollections
        {
            get
            {
                if (allFieldCollections != null)
                {
                    return this.allFieldCollections;
                }

                return new List<FieldCollection>();
            }

            set
            {
                if (value != null)
                {
                    this.allFieldCollections = value;
                }
                else
                {
                    this.allFieldCollections = new List<FieldCollection>();
                }
            }
        }

        /// <summary>
        /// 所有页面验证器
        /// </summary>
        [XmlElement("PageValidator")]
        public PageValidator[] AllPageValidators
        {
            get
            {
                if (allPageValidators != null)
                {
                    return this.allPageValidators.ToArray();
                }

                return new PageValidator[0];
            }

            set
            {
                if (value != null)
                {
                    this.allPageValidators = new List<PageValidator>(value);
                }
                else
                {
                    this.allPageValidators = new List<PageValidator>();
                }
            }
        }

        
    }

    /// <summary>
    /// 字段集合
    /// </summary>
    public class FieldCollection
    {
        private string id;
        private List<Field> allFields = new List<Field>();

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
        /// 所有字段
        /// </summary>
        [XmlElement( "Field")]
        public Field[] AllFields
        {
            // The getter returns a ToArray copy, so edits to the returned array are lost unless it
            // is assigned back through the setter.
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
    }

    /// <summary>
    /// 页面验证器
    /// </summary>
    public class PageValidator
    {
        /// <summary>
        /// Both fields sit behind XmlIgnore'd properties, so deserialization leaves them null until
        /// a caller assigns them.
        /// </summary>
        private ResourceManager resourceManager;
        private List<FieldCollection> fieldCollections;

        private string url;

        private List<Form> allForms = new List<Form>();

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
        /// Url地址
        /// </summary>
        [XmlAttribute("Url")]
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        /// <summary>
        /// 所有表单
        /// </summary>
        [XmlElement("Form")]
        public Form[] AllForms
        {
            get
            {
                if (this.allForms != null)
                {
                    return this.allForms.ToArray();
                }

                return new Form[0];
            }

            set
            {
                if (value != null)
                {
                    this.allForms = new List<Form>(value);
                }
                else
                {
                    this.allForms = new List<Form>();
                }
            }
        }

        /// <summary>
        /// 将所有Form中的Field转化为js验证器
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Validation happens before any output is built. An empty Url throws, a page with no
            // Form elements throws, and a null entry among the forms throws as well.
            if (string.IsNullOrEmpty(this.Url))
            {
                throw new Exception("PageValidator's Url is null or empty.");
            }

            if (this.AllForms == null || this.AllForms.Length <= 0)
            {
                throw new Exception(string.Format("PageValidator : \"{0}\"'s AllForms is null or Length <= 0.", this.Url));
            }

            StringBuilder sb = new StringBuilder();
            foreach (Form f in this.AllForms)
            {
                if (f == null)
                {
                    throw new Exception("Form is null.");
                }

                // These references are pushed down because Form.ToString needs FieldCollections to
                // resolve FieldCollectionRef entries and passes ResourceManager on to each Field
                // for message lookup. The forms and their fields keep these references afterwards.
                f.ResourceManager = this.resourceManager;
                f.FieldCollections = this.fieldCollections;

                sb.Append(f.ToString());
            }

            // Only CRLF pairs are removed, such as the one inside each submit-button wrapper,
            // which makes the page script a single line. A lone LF would remain.
            return sb.ToString().Replace("\r\n", string.Empty);
        }
    }
}
