/*
 * Two-entry header record: entry 0 holds the sensor count minus one, so 2 sensors are stored as 1.
 * Entry 1 holds the solar gain flag as 1 or 0 and reads true only when it is exactly 1.
 */
namespace MagicTT
{
    // PN 0060-6292-02 Sensor record
    class SensorHeader : HexHeaderRecord
    {
        #region Constructors
        public SensorHeader() : 
            base(0)
        {
            InitializeList(2);
        }

        public SensorHeader(ref int address, int sensors, bool solarGainEnabled)
            : base(address)
        {            
            InitializeList(2);
            Sensors = sensors;
            SolarGainEnabled = solarGainEnabled;

            // Advances the caller's running address by this record's length.
            address += (int)GetLength;
        }
        #endregion

        #region Public Get/Set
        public int Sensors
        {
            get
            {
                return dataList[0] + 1;
            }
            set
            {
                dataList[0] = value - 1;
            }
        }

        public bool SolarGainEnabled
        {
            get
            {
                return dataList[1] == 1;
            }
            set
            {
                dataList[1] = value ? 1 : 0;
            }
        }
        #endregion
    }
}
