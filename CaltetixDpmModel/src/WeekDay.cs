/*
 * The weekly schedule of a computer or of a download setting: one flag per weekday, a power-on
 * time, a shutdown time and a force-shutdown flag. The protocol layer writes and reads it by its
 * full type name, Caltetix.Dpm.Model.WeekDay, so the name and namespace must stay as they are.
 * The constructor clears every flag and sets both times to empty strings.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Weekday schedule
    /// </summary>
    [System.Serializable]
    public class WeekDay
    {
        private bool isMonday;
        private bool isTuesday;
        private bool isWednesday;
        private bool isThursday;
        private bool isFriday;
        private bool isSaturday;
        private bool isSunday;
        private string poweronTime;
        private string shutdownTime;
        private bool forceShutdown;

        /// <summary>
        /// Constructor
        /// </summary>
        public WeekDay()
        {
            this.isMonday = false;
            this.isTuesday = false;
            this.isWednesday = false;
            this.isThursday = false;
            this.isFriday = false;
            this.isSaturday = false;
            this.isSunday = false;
            this.poweronTime = "";
            this.shutdownTime = "";
            this.forceShutdown = false;
        }

        /// <summary>
        /// Monday is set
        /// </summary>
        public bool IsMonday
        {
            get { return this.isMonday; }
            set { this.isMonday = value; }
        }

        /// <summary>
        /// Tuesday is set
        /// </summary>
        public bool IsTuesday
        {
            get { return this.isTuesday; }
            set { this.isTuesday = value; }
        }

        /// <summary>
        /// Wednesday is set
        /// </summary>
        public bool IsWednesday
        {
            get { return this.isWednesday; }
            set { this.isWednesday = value; }
        }

        /// <summary>
        /// Thursday is set
        /// </summary>
        public bool IsThursday
        {
            get { return this.isThursday; }
            set { this.isThursday = value; }
        }

        /// <summary>
        /// Friday is set
        /// </summary>
        public bool IsFriday
        {
            get { return this.isFriday; }
            set { this.isFriday = value; }
        }

        /// <summary>
        /// Saturday is set
        /// </summary>
        public bool IsSaturday
        {
            get { return this.isSaturday; }
            set { this.isSaturday = value; }
        }

        /// <summary>
        /// Sunday is set
        /// </summary>
        public bool IsSunday
        {
            get { return this.isSunday; }
            set { this.isSunday = value; }
        }

        /// <summary>
        /// Power-on time (text, e.g. "0930")
        /// </summary>
        public string PoweronTime
        {
            get { return this.poweronTime; }
            set { this.poweronTime = value; }
        }

        /// <summary>
        /// Shutdown time (text)
        /// </summary>
        public string ShutdownTime
        {
            get { return this.shutdownTime; }
            set { this.shutdownTime = value; }
        }

        /// <summary>
        /// Force-shutdown flag
        /// </summary>
        public bool ForceShutdown
        {
            get { return this.forceShutdown; }
            set { this.forceShutdown = value; }
        }
    }
}
