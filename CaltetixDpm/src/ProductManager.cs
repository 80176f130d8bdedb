/*
 * Reads the product manifest named by DpmRepository.ManifestFilePath and keeps it for the web
 * console and LibAPI (version texts, edition checks). The manifest is a text file of
 * "Name: value" lines, as a jar manifest:
 *
 *     Implementation-Title: <window title>
 *     Implementation-Vendor: <vendor>
 *     Implementation-Version: <version>
 *     Version-Name: <version name>
 *     Product-Type: ENTERPRISE_TRIAL
 *
 * Product-Type holds one or more ProductTypeValue names (comma separated) or their number; the
 * edition checks read it. The file is read on first use and again on Reload; a file that cannot
 * be read leaves ManifestInfo null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Caltetix.Dpm
{
    /// <summary>
    /// 製品情報を管理します。
    /// </summary>
    public sealed class ProductManager
    {
        private static readonly ProductManager _instance = new ProductManager();

        private readonly object _lockObj = new object();

        private Manifest _manifest;

        private bool _loaded;

        private ProductManager()
        {
        }

        public static ProductManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// マニフェスト情報 (読めない場合null)
        /// </summary>
        public Manifest ManifestInfo
        {
            get
            {
                lock (_lockObj)
                {
                    if (!_loaded)
                    {
                        Load();
                    }
                    return _manifest;
                }
            }
        }

        /// <summary>
        /// マニフェストファイルを読み直します。
        /// </summary>
        public void Reload()
        {
            lock (_lockObj)
            {
                Load();
            }
        }

        private void Load()
        {
            _loaded = true;
            _manifest = null;
            DpmRepository repository = DpmAPIManager.Configuration;
            if (repository == null || string.IsNullOrEmpty(repository.ManifestFilePath))
            {
                DpmLog.Error.Error("Manifest file path is not configured.");
                return;
            }
            try
            {
                _manifest = Manifest.Read(repository.ManifestFilePath);
            }
            catch (Exception e)
            {
                DpmLog.Error.Error("Failed to read manifest file", e);
            }
        }
    }

    /// <summary>
    /// 製品マニフェスト
    /// </summary>
    public class Manifest
    {
        private const ProductTypeValue TrialEditions
            = ProductTypeValue.ENTERPRISE_TRIAL | ProductTypeValue.SSCNEC_VPCC_VR_TRIAL;

        private const ProductTypeValue EnterpriseEditions
            = ProductTypeValue.ENTERPRISE | ProductTypeValue.ENTERPRISE_DRAVIRIA
            | ProductTypeValue.ENTERPRISE_LE | ProductTypeValue.ENTERPRISE_TRIAL;

        private const ProductTypeValue SSCEditions
            = ProductTypeValue.SSC_VPCC_VR | ProductTypeValue.SSC_VPCC_VH
            | ProductTypeValue.SSC_DALRAREL | ProductTypeValue.SSCNEC_VPCC_VR_TRIAL;

        public string ImplementationTitle { get; private set; }

        public string Vendor { get; private set; }

        public string Version { get; private set; }

        public string VersionName { get; private set; }

        public ProductTypeValue ProductType { get; private set; }

        public bool IsTrialEdtion()
        {
            return (ProductType & TrialEditions) != 0;
        }

        public bool IsEnterpriseEdtion()
        {
            return (ProductType & EnterpriseEditions) != 0;
        }

        public bool IsDraviriaEdtion()
        {
            return (ProductType & ProductTypeValue.ENTERPRISE_DRAVIRIA) != 0;
        }

        public bool IsSSCEdtion()
        {
            return (ProductType & SSCEditions) != 0;
        }

        internal static Manifest Read(string path)
        {
            IDictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in File.ReadAllLines(path))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    values[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }

            Manifest manifest = new Manifest();
            manifest.ImplementationTitle = Get(values, "Implementation-Title");
            manifest.Vendor = Get(values, "Implementation-Vendor");
            manifest.Version = Get(values, "Implementation-Version");
            manifest.VersionName = Get(values, "Version-Name");
            // An unknown Product-Type throws, so the manifest is not taken at all.
            string type = Get(values, "Product-Type");
            manifest.ProductType = string.IsNullOrEmpty(type)
                ? ProductTypeValue.None
                : (ProductTypeValue)Enum.Parse(typeof(ProductTypeValue), type, true);
            return manifest;
        }

        private static string Get(IDictionary<string, string> values, string name)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : string.Empty;
        }
    }
}
