/*
 * Serves the site's global resources (GetGlobalResourceObject("Messages", key) and the like) from
 * this assembly, where Resources/*.resx are embedded as "Resources.<class>"; the site has no
 * App_GlobalResources folder for ASP.NET to compile them from. Registered in web.config
 * (globalization resourceProviderFactoryType). Local resources stay with ASP.NET's own provider.
 */
using System.Globalization;
using System.Resources;
using System.Web.Compilation;

namespace WebConsole.Dpm.Util
{
    public class GlobalResourceProviderFactory : ResourceProviderFactory
    {
        /// <summary>
        /// Mono's System.Web hands the class key over as the resource's base name,
        /// "Resources.&lt;class&gt;".
        /// </summary>
        public override IResourceProvider CreateGlobalResourceProvider(string classKey)
        {
            return new GlobalResourceProvider(classKey);
        }

        public override IResourceProvider CreateLocalResourceProvider(string virtualPath)
        {
            return null;
        }

        private class GlobalResourceProvider : IResourceProvider
        {
            private readonly string baseName;
            private readonly ResourceManager manager;

            public GlobalResourceProvider(string baseName)
            {
                this.baseName = baseName;
                manager = new ResourceManager(baseName, typeof(GlobalResourceProvider).Assembly);
            }

            public object GetObject(string resourceKey, CultureInfo culture)
            {
                return manager.GetObject(resourceKey, culture);
            }

            public IResourceReader ResourceReader
            {
                get { return new ResourceReader(typeof(GlobalResourceProvider).Assembly.GetManifestResourceStream(baseName + ".resources")); }
            }
        }
    }
}
