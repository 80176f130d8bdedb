/*
 * Turns the object-validator definition file into browser script. The root collects
 * ObjectValidator entries; each one names a reusable check and lists Validator elements. Rendering
 * passes the resource manager from the root to every entry and from each entry to its validators,
 * so messages are looked up only while the script is produced. The result is one string of class
 * definitions that CustomConfigManager hands to pages.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Resources;
using System.Text;

namespace WebConsole.Common.Util
{
    public class ObjectValidators
    {
        private IResourceManagerAdapter resourceManager;

        [XmlIgnore]
        public IResourceManagerAdapter ResourceManager
        {
            get { return resourceManager; }
            set { resourceManager = value; }
        }

        private List<ObjectValidator> allObjectValidators = new List<ObjectValidator>();

        [XmlElement("ObjectValidator")]
        public ObjectValidator[] AllObjectValidators
        {
            get
            {
                if (allObjectValidators != null)
                {
                    return allObjectValidators.ToArray();
                }

                return new ObjectValidator[0];
            }
            set
            {
                if (value != null)
                {
                    allObjectValidators = new List<ObjectValidator>(value);
                }
                else
                {
                    allObjectValidators = new List<ObjectValidator>();
                }
            }
        }

        /// <summary>
        /// Each entry's script is appended in file order, and every CR LF pair is removed from the
        /// joined text so the result is one line; a root with no entries yields an empty string.
        /// </summary>
        public override string ToString()
        {
            string validator = string.Empty;

            if (AllObjectValidators != null)
            {
                StringBuilder builder = new StringBuilder();

                foreach (ObjectValidator objectValidator in AllObjectValidators)
                {
                    objectValidator.ResourceManager = ResourceManager;
                    builder.Append(objectValidator.ToString());
                }

                validator = builder.ToString().Replace("\r\n", string.Empty);
            }

            return validator;
        }
    }

    public class ObjectValidator
    {
        /// <summary>
        /// Braces are doubled because the text goes through string.Format: {0} is the dot-free name
        /// and {1} the comma-joined validator list, giving a class whose prototype extends
        /// Validators.FieldValidator and sets this.validators in initialize.
        /// </summary>
        private readonly string objectValidatorFormat = "Validators.{0}=Class.create();Validators.{0}.prototype=Object.extend(new Validators.FieldValidator(),{{initialize:function(){{this.validators=[{1}];}}}});";

        private IResourceManagerAdapter resourceManager;

        [XmlIgnore]
        public IResourceManagerAdapter ResourceManager
        {
            get { return resourceManager; }
            set { resourceManager = value; }
        }

        private string name;

        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private List<Validator> allValidators = new List<Validator>();

        [XmlElement("Validator")]
        public Validator[] AllValidators
        {
            get
            {
                if (allValidators != null)
                {
                    return allValidators.ToArray();
                }

                return new Validator[0];
            }
            set
            {
                if (value != null)
                {
                    allValidators = new List<Validator>(value);
                }
                else
                {
                    allValidators = new List<Validator>();
                }
            }
        }

        /// <summary>
        /// Name "Host.Name" with a no-input and a length check renders as
        /// Validators.HostName=Class.create(); with this.validators=[new
        /// Validators.NoInputValidator(...),new Validators.LengthValidator(...)]. Dots are removed
        /// so the name stays one identifier under Validators.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new Exception("ObjectValidator's Name is null or empty.");
            }

            if (AllValidators == null || AllValidators.Length <= 0)
            {
                throw new Exception(string.Format("ObjectValidator : \"{0}\"'s AllValidators is null or Length <= 0.", Name));
            }

            string name = Name.Replace(".", string.Empty);

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < AllValidators.Length; i++)
            {
                if (AllValidators[i] == null)
                {
                    throw new Exception("Validator is null.");
                }

                AllValidators[i].ResourceManager = ResourceManager;

                // Reaching a ComplexValidator returns its script alone: checks already built are
                // discarded, the class wrapper is not applied, and later validators are not
                // rendered.
                if (AllValidators[i] is ComplexValidator)
                {
                    return AllValidators[i].MakeToJavaScript(name);
                }

                builder.Append(AllValidators[i].MakeToJavaScript(name));

                if (i != AllValidators.Length - 1)
                {
                    builder.Append(",");
                }
            }

            return string.Format(objectValidatorFormat, name, builder.ToString());
        }
    }
}
