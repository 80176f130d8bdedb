/*
 * The hardware part of a scenario: the image files offered and the ones selected. Both lists
 * are created here.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Scenario hardware information
    /// </summary>
    public class HWInfo : IHWInfo
    {
        private IList<string> imageFileName;
        private IList<string> imageFileSelect;

        /// <summary>
        /// Constructor
        /// </summary>
        public HWInfo()
        {
            this.imageFileName = new List<string>();
            this.imageFileSelect = new List<string>();
        }

        /// <summary>
        /// Image files
        /// </summary>
        public IList<string> ImageFileName
        {
            get { return this.imageFileName; }
            set { this.imageFileName = value; }
        }

        /// <summary>
        /// Selected image files
        /// </summary>
        public IList<string> ImageFileSelect
        {
            get { return this.imageFileSelect; }
            set { this.imageFileSelect = value; }
        }
    }
}
