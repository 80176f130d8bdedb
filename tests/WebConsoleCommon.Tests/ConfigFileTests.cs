// Tests of CustomConfigManager: menus built from the menu XML by licence bits, and the validator
// script built from the object- and page-validator XML. The manager is one shared instance that
// caches each file on first use, so every test of it stays in this class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Xunit;

namespace WebConsoleCommon.Tests
{
    public class ConfigFileTests
    {
        /// <summary>
        /// Text source handed to the manager: a fixed key-to-text table, so the expected menus and
        /// scripts can be written out exactly.
        /// </summary>
        private class Texts : ResourceManager, IResourceManagerAdapter
        {
            /// <summary>
            /// MenuItem_Sep1 and MenuItem_NoLabel have no entry here. The separator is then sent
            /// with its key as its name, while NoLabel makes the licence-16 menu throw. Msg_Length
            /// holds an apostrophe and quotes to exercise script escaping.
            /// </summary>
            private readonly Dictionary<string, string> texts = new Dictionary<string, string>
            {
                { "Menu_Computer", "Operations" },
                { "MenuItem_PowerOn", "Power on" },
                { "MenuItem_PowerOn_ShowEnable.Tooltip", "Start it" },
                { "MenuItem_Info", "Info" },
                { "MenuItem_Off", "Off" },
                { "Msg_Required", "Enter a name" },
                { "Msg_Length", "It's \"too\" long" },
                { "Field_Port", "Port" },
            };

            public override string GetString(string name)
            {
                string text;
                // An unknown key gives null, not an exception and not the key itself; the
                // manager's null-name check depends on that.
                return texts.TryGetValue(name, out text) ? text : null;
            }

            /// <summary>
            /// Culture is ignored, so the texts are the same whatever culture the test thread runs
            /// under.
            /// </summary>
            public override string GetString(string name, CultureInfo culture) { return GetString(name); }
            public string GetMessage(string key) { return GetString(key); }
            public object GetObject(string name) { return null; }
        }

        private static readonly Texts texts = new Texts();
        private static readonly ConfigFilePath paths = new ConfigFilePath();

        /// <summary>
        /// Writes the three XML files into one temp folder, overwriting files from earlier runs. It
        /// then hands their paths to the shared manager before any test asks for a menu or script.
        /// </summary>
        static ConfigFileTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "WebConsoleCommon.Tests");
            Directory.CreateDirectory(dir);
            // One Computer menu on the Resource/ComputerList page. Its items mix enable and
            // disable lists so that each licence bit yields a different set.
            paths.MenuConfigFilePath = Write(dir, "Menu.xml",
                "<PageMenus><PageMenu View=\"Resource\" Page=\"ComputerList\">" +
                "<Menu ID=\"Computer\" ShowEnable=\"1,2,16\" ShowDisable=\"4\">" +
                "<MenuItem ID=\"PowerOn\" ShowEnable=\"1,2\" ShowDisable=\"4\"/>" +
                "<MenuItem ID=\"Sep1\" Seperator=\"true\" ShowEnable=\"1,2,4\"/>" +
                "<MenuItem ID=\"Info\" IsText=\"true\" NoAction=\"true\" ShowEnable=\"1\"/>" +
                "<MenuItem ID=\"Off\" ShowEnable=\"1\" ShowDisable=\"2\"/>" +
                "<MenuItem ID=\"NoLabel\" ShowEnable=\"16\"/>" +
                "</Menu></PageMenu></PageMenus>");
            // The xsi:type picks each validator's kind, and each Message is a text key resolved
            // through Texts.
            paths.ObjectValidatorConfigFilePath = Write(dir, "ObjectValidator.xml",
                "<ObjectValidators xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                "<ObjectValidator Name=\"Computer.Name\">" +
                "<Validator xsi:type=\"NoInputValidator\"><Message>Msg_Required</Message></Validator>" +
                "<Validator xsi:type=\"IntValidator\"><Message>Msg_Length</Message><Min>1</Min></Validator>" +
                "</ObjectValidator></ObjectValidators>");
            // The form pulls in the port field by referring to the Common collection's ID, not by
            // listing the field inline.
            paths.PageValidatorConfigFilePath = Write(dir, "PageValidator.xml",
                "<PageValidators>" +
                "<FieldCollection ID=\"Common\"><Field ID=\"port\" Name=\"Field_Port\"><ValidatorRef>Port</ValidatorRef></Field></FieldCollection>" +
                "<PageValidator Url=\"/Resource/ComputerSetting.aspx\"><Form ID=\"f\"><FieldCollectionRef>Common</FieldCollectionRef>" +
                "<SubmitButton>ok</SubmitButton></Form></PageValidator></PageValidators>");
            CustomConfigManager.Instance.SetConfigFilePath(paths);
        }

        private static string Write(string dir, string name, string xml)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, xml);
            return path;
        }

        // An entry matches when it holds every bit of the licence: enabled by ShowEnable, else
        // greyed by ShowDisable, else left out; a menu that matches neither list is not built.
        [Theory]
        [InlineData(1, "{\"id\":\"Computer\",\"name\":\"Operations\",\"menuitems\":[" +
            "{\"id\":\"Computer-PowerOn\",\"name\":\"Power on\",\"action\":\"javascript:ComputerAction(\\u0027PowerOn\\u0027);\",\"enable\":true,\"tooltip\":\"Start it\",\"type\":0}," +
            "{\"id\":\"Computer-Sep1\",\"name\":\"MenuItem_Sep1\",\"enable\":true,\"isSeperator\":true,\"type\":0}," +
            "{\"id\":\"Computer-Info\",\"name\":\"Info\",\"action\":\"javascript:void(0);\",\"enable\":true,\"isText\":true,\"type\":0}," +
            "{\"id\":\"Computer-Off\",\"name\":\"Off\",\"action\":\"javascript:ComputerAction(\\u0027Off\\u0027);\",\"enable\":true,\"type\":0}]}")]
        [InlineData(2, "{\"id\":\"Computer\",\"name\":\"Operations\",\"menuitems\":[" +
            "{\"id\":\"Computer-PowerOn\",\"name\":\"Power on\",\"action\":\"javascript:ComputerAction(\\u0027PowerOn\\u0027);\",\"enable\":true,\"tooltip\":\"Start it\",\"type\":0}," +
            "{\"id\":\"Computer-Sep1\",\"name\":\"MenuItem_Sep1\",\"enable\":true,\"isSeperator\":true,\"type\":0}," +
            "{\"id\":\"Computer-Off\",\"name\":\"Off\",\"action\":\"javascript:ComputerAction(\\u0027Off\\u0027);\",\"type\":0}]}")]
        [InlineData(4, "{\"id\":\"Computer\",\"name\":\"Operations\",\"menuitems\":[" +
            "{\"id\":\"Computer-PowerOn\",\"name\":\"Power on\",\"action\":\"javascript:ComputerAction(\\u0027PowerOn\\u0027);\",\"type\":0}," +
            "{\"id\":\"Computer-Sep1\",\"name\":\"MenuItem_Sep1\",\"enable\":true,\"isSeperator\":true,\"type\":0}]}")]
        [InlineData(8, "null")]
        public void MenuFollowsTheLicenceBits(int licence, string expectedJson)
        {
            // Licence 2 worked through: the menu's ShowEnable 1,2,16 holds 2, so the menu is
            // built. PowerOn and Sep1 list 2 and stay enabled. Info lists only 1 and is dropped.
            // Off lacks 2 in ShowEnable but has it in ShowDisable, so it is sent without the
            // enable flag. Under licence 4 the greyed PowerOn also loses its tooltip, whose key
            // carries _ShowEnable.
            SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerList", "Computer", licence, texts);

            Assert.Equal(expectedJson, JsonSerializer.Instance.ToJson(menu));
        }

        [Fact]
        public void MenuItemWithoutLabelFailsAndUnknownMenuIsNull()
        {
            // Licence 16 selects NoLabel, whose text key has no entry, so building the item
            // throws; Assert.Throws requires exactly Exception, not a subclass.
            Exception e = Assert.Throws<Exception>(() => CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerList", "Computer", 16, texts));
            Assert.Equal("SSCMenuItem's name is null.", e.Message);
            // A menu ID absent from the page gives null, even for a licence the Computer menu
            // accepts.
            Assert.Null(CustomConfigManager.Instance.CreateMenuByLicense("Resource", "ComputerList", "Other", 1, texts));
        }

        [Fact]
        public void ValidatorScriptsComeFromTheXmlWithEscapedMessages()
        {
            // The dot in Computer.Name is dropped from the class name. IntValidator gets Min 1 and
            // null for the unset maximum. The apostrophe and quotes in the message are
            // backslash-escaped for a single-quoted script string.
            Assert.Equal(
                "Validators.ComputerName=Class.create();Validators.ComputerName.prototype=Object.extend(new Validators.FieldValidator(),{initialize:function(){this.validators=[" +
                "new Validators.NoInputValidator(['Enter a name']),new Validators.IntValidator(1,null,['It\\'s \\\"too\\\" long'])];}});",
                CustomConfigManager.Instance.CreateCommonValidators(texts));

            // Field port with ValidatorRef Port becomes a Validators.Port labelled with the
            // resolved text Port. The button's existing onclick is wrapped so that it runs only
            // after the form validates, and the button variable is cleared at the end.
            Assert.Equal(
                "var portControlValidator=new Validators.Port();portControlValidator.setOptions('port','Port');" +
                "var fFormValidator=new Validators.FormValidatorManager('f');fFormValidator.register([portControlValidator]);" +
                "var ok_SubmitBtn = $('ok');if(ok_SubmitBtn && typeof ok_SubmitBtn.onclick=='function'){var ookOnclick=ok_SubmitBtn.onclick;" +
                "ok_SubmitBtn.onclick=function(){if(fFormValidator.validate()){return ookOnclick();}return false;}}ok_SubmitBtn=null;",
                CustomConfigManager.Instance.CreatePageValidator("/Resource/ComputerSetting.aspx", texts));
            // The same URL in lower case finds nothing: the match is case-sensitive, and a miss
            // gives an empty string rather than null.
            Assert.Equal("", CustomConfigManager.Instance.CreatePageValidator("/resource/computersetting.aspx", texts));
        }
    }
}
