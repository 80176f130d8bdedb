using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Caltetix.Dpm
{
    /// <summary>
    /// エラーメッセージリソース
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class ErrorMessages
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ErrorMessages() { }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Caltetix.Dpm.ErrorMessages", typeof(ErrorMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string _110 { get { return ResourceManager.GetString("110", resourceCulture); } }
        internal static string _7830 { get { return ResourceManager.GetString("7830", resourceCulture); } }
        internal static string _7831 { get { return ResourceManager.GetString("7831", resourceCulture); } }
        internal static string _7834 { get { return ResourceManager.GetString("7834", resourceCulture); } }
        internal static string _7861 { get { return ResourceManager.GetString("7861", resourceCulture); } }
        internal static string _7862 { get { return ResourceManager.GetString("7862", resourceCulture); } }
        internal static string _7863 { get { return ResourceManager.GetString("7863", resourceCulture); } }
        internal static string _7864 { get { return ResourceManager.GetString("7864", resourceCulture); } }
        internal static string _7865 { get { return ResourceManager.GetString("7865", resourceCulture); } }
        internal static string _7866 { get { return ResourceManager.GetString("7866", resourceCulture); } }
        internal static string _7878 { get { return ResourceManager.GetString("7878", resourceCulture); } }
        internal static string _7879 { get { return ResourceManager.GetString("7879", resourceCulture); } }
        internal static string _7881 { get { return ResourceManager.GetString("7881", resourceCulture); } }
        internal static string _7890 { get { return ResourceManager.GetString("7890", resourceCulture); } }
        internal static string _7891 { get { return ResourceManager.GetString("7891", resourceCulture); } }
        internal static string _7892 { get { return ResourceManager.GetString("7892", resourceCulture); } }
        internal static string _7895 { get { return ResourceManager.GetString("7895", resourceCulture); } }
        internal static string _7896 { get { return ResourceManager.GetString("7896", resourceCulture); } }
        internal static string _7898 { get { return ResourceManager.GetString("7898", resourceCulture); } }
        internal static string _7901 { get { return ResourceManager.GetString("7901", resourceCulture); } }
        internal static string _7902 { get { return ResourceManager.GetString("7902", resourceCulture); } }
        internal static string _7903 { get { return ResourceManager.GetString("7903", resourceCulture); } }
        internal static string _7904 { get { return ResourceManager.GetString("7904", resourceCulture); } }
        internal static string _7905 { get { return ResourceManager.GetString("7905", resourceCulture); } }
        internal static string _7906 { get { return ResourceManager.GetString("7906", resourceCulture); } }
        internal static string _7907 { get { return ResourceManager.GetString("7907", resourceCulture); } }
        internal static string _7908 { get { return ResourceManager.GetString("7908", resourceCulture); } }
        internal static string _7909 { get { return ResourceManager.GetString("7909", resourceCulture); } }
        internal static string _7910 { get { return ResourceManager.GetString("7910", resourceCulture); } }
        internal static string _7911 { get { return ResourceManager.GetString("7911", resourceCulture); } }
        internal static string _7912 { get { return ResourceManager.GetString("7912", resourceCulture); } }
        internal static string _7913 { get { return ResourceManager.GetString("7913", resourceCulture); } }
        internal static string _7914 { get { return ResourceManager.GetString("7914", resourceCulture); } }
        internal static string _7915 { get { return ResourceManager.GetString("7915", resourceCulture); } }
        internal static string _7916 { get { return ResourceManager.GetString("7916", resourceCulture); } }
        internal static string _7918 { get { return ResourceManager.GetString("7918", resourceCulture); } }
        internal static string _7919 { get { return ResourceManager.GetString("7919", resourceCulture); } }
        internal static string _7920 { get { return ResourceManager.GetString("7920", resourceCulture); } }
        internal static string _7921 { get { return ResourceManager.GetString("7921", resourceCulture); } }
        internal static string _7922 { get { return ResourceManager.GetString("7922", resourceCulture); } }
        internal static string _7923 { get { return ResourceManager.GetString("7923", resourceCulture); } }
        internal static string _7924 { get { return ResourceManager.GetString("7924", resourceCulture); } }
        internal static string _7925 { get { return ResourceManager.GetString("7925", resourceCulture); } }
        internal static string _7926 { get { return ResourceManager.GetString("7926", resourceCulture); } }
        internal static string _7927 { get { return ResourceManager.GetString("7927", resourceCulture); } }
        internal static string _7928 { get { return ResourceManager.GetString("7928", resourceCulture); } }
        internal static string _7929 { get { return ResourceManager.GetString("7929", resourceCulture); } }
        internal static string _7930 { get { return ResourceManager.GetString("7930", resourceCulture); } }
        internal static string _7931 { get { return ResourceManager.GetString("7931", resourceCulture); } }
        internal static string _7932 { get { return ResourceManager.GetString("7932", resourceCulture); } }
        internal static string _7933 { get { return ResourceManager.GetString("7933", resourceCulture); } }
        internal static string _7934 { get { return ResourceManager.GetString("7934", resourceCulture); } }
    }
}
