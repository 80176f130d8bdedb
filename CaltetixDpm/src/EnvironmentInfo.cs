/*
 * Holds the update settings from the settings file: an on/off flag and an interval that the setter
 * always clamps to the range 10 to 900.
 */
using System;
using System.Xml.Serialization;

namespace Caltetix.Dpm
{
    [Serializable]
    public class EnvironmentInfo
    {
        private bool _update;
        private int _updateInterval;

        [XmlElement("Update")]
        public bool Update
        {
            get
            {
                return _update;
            }
            set
            {
                _update = value;
            }
        }

        [XmlElement("UpdateInterval")]
        public int UpdateInterval
        {
            get
            {
                return _updateInterval;
            }
            set
            {
                // Clamping also applies during XML deserialization, since the serializer goes
                // through this setter. For example 5 becomes 10, 1000 becomes 900 and 60 stays 60.
                _updateInterval = Select(value, UPDATEINTERVAL_MAX, UPDATEINTERVAL_MIN);
            }
        }

        private static int Select(int value, int max, int min)
        {
            if (value <= max)
            {
                if (value >= min)
                {
                    return value;
                }
                else
                {
                    return min;
                }
            }
            else
            {
                return max;
            }
        }

        /// <summary>
        /// Instance field initializers run before any property is set, so these bounds are in place
        /// for both object initializers and deserialization.
        /// </summary>
        private readonly int UPDATEINTERVAL_MAX = 900;
        private readonly int UPDATEINTERVAL_MIN = 10;
    }
}
