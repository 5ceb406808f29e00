/*
 * Carries one snapshot of the arm's sensor readings: supply voltage, consumed current,
 * acceleration on three axes, six actuator temperatures and three finger temperatures. Each
 * reading is a float behind a get/set property with no validation. The constructor calls Init,
 * which zeroes all fourteen readings, so a fresh or reset instance reports 0 for every value; a
 * zero therefore cannot be told apart from a reading that was never set. Callers fill the
 * properties after construction, and no reading is derived from or checked against another.
 */
namespace Velribex.DLL.Data.Jaco.Diagnostic
{
	public class CCaptorsInfo
	{
        // Supply Voltage
        [System.Runtime.Serialization.OptionalField]
        private float m_SupplyVoltage;

        // Current Consumed
        [System.Runtime.Serialization.OptionalField]
        private float m_CurrentConsumed;

        // Accelerometers
        [System.Runtime.Serialization.OptionalField]
        private float m_AccelerationX;

        /// <summary>
        /// Like every field here, this one is marked OptionalField, so a formatter reading data
        /// that lacks it does not fail and leaves the field at 0.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private float m_AccelerationY;

        [System.Runtime.Serialization.OptionalField]
        private float m_AccelerationZ;

        // Actuator Temperatures
        [System.Runtime.Serialization.OptionalField]
        private float m_ActuatorTemperature1;

        /// <summary>
        /// Actuators are numbered 1 to 6 by field name only; nothing here ties a number to a
        /// particular joint.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private float m_ActuatorTemperature2;

        [System.Runtime.Serialization.OptionalField]
        private float m_ActuatorTemperature3;

        [System.Runtime.Serialization.OptionalField]
        private float m_ActuatorTemperature4;

        [System.Runtime.Serialization.OptionalField]
        private float m_ActuatorTemperature5;

        [System.Runtime.Serialization.OptionalField]
        private float m_ActuatorTemperature6;

        // Finger Temperatures
        [System.Runtime.Serialization.OptionalField]
        private float m_FingerTemperature1;

        [System.Runtime.Serialization.OptionalField]
        private float m_FingerTemperature2;

        [System.Runtime.Serialization.OptionalField]
        private float m_FingerTemperature3;

        /// <summary>
        /// Constructor
        /// </summary>
		public CCaptorsInfo()
		{
			// The fields are already 0 at this point; Init is called so that construction and a
			// later reset share one path.
			Init();	
 		}

        /// <summary>
        /// Initialisation function for the CCaptorsInfo
        /// </summary>
		public void Init()
		{
            // Writes the fields directly, bypassing the setters; each of the fourteen readings
            // must be listed here, or a reset would leave an old value behind.
            m_SupplyVoltage = 0;
            m_CurrentConsumed = 0;
            m_AccelerationX = 0;
            m_AccelerationY = 0;
            m_AccelerationZ = 0;
            m_ActuatorTemperature1 = 0;
            m_ActuatorTemperature2 = 0;
            m_ActuatorTemperature3 = 0;
            m_ActuatorTemperature4 = 0;
            m_ActuatorTemperature5 = 0;
            m_ActuatorTemperature6 = 0;
            m_FingerTemperature1 = 0;
            m_FingerTemperature2 = 0;
            m_FingerTemperature3 = 0;
		}

        /// <summary>
        /// A plain pass-through: this class neither sets nor checks the units of voltage, current,
        /// acceleration or temperature.
        /// </summary>
        public float SupplyVoltage
        {
            get { return m_SupplyVoltage; }
            set { m_SupplyVoltage = value; }
        }

        public float CurrentConsumed
        {
            get { return m_CurrentConsumed; }
            set { m_CurrentConsumed = value; }
        }

        #region Accelerations
        /// <summary>
        /// The three axes are independent values, and no magnitude or combined vector is derived
        /// from them.
        /// </summary>
        public float AccelerationX
        {
            get { return m_AccelerationX; }
            set { m_AccelerationX = value; }
        }

        public float AccelerationY
        {
            get { return m_AccelerationY; }
            set { m_AccelerationY = value; }
        }

        public float AccelerationZ
        {
            get { return m_AccelerationZ; }
            set { m_AccelerationZ = value; }
        }
        #endregion

        #region ActuatorTemperatures
        public float ActuatorTemperature1
        {
            get { return m_ActuatorTemperature1; }
            set { m_ActuatorTemperature1 = value; }
        }

        public float ActuatorTemperature2
        {
            get { return m_ActuatorTemperature2; }
            set { m_ActuatorTemperature2 = value; }
        }

        public float ActuatorTemperature3
        {
            get { return m_ActuatorTemperature3; }
            set { m_ActuatorTemperature3 = value; }
        }

        public float ActuatorTemperature4
        {
            get { return m_ActuatorTemperature4; }
            set { m_ActuatorTemperature4 = value; }
        }

        public float ActuatorTemperature5
        {
            get { return m_ActuatorTemperature5; }
            set { m_ActuatorTemperature5 = value; }
        }

        public float ActuatorTemperature6
        {
            get { return m_ActuatorTemperature6; }
            set { m_ActuatorTemperature6 = value; }
        }
        #endregion

        #region Finger Temperatures
        /// <summary>
        /// Fingers are numbered 1 to 3 by name only, like the actuators.
        /// </summary>
        public float FingerTemperature1
        {
            get { return m_FingerTemperature1; }
            set { m_FingerTemperature1 = value; }
        }

        public float FingerTemperature2
        {
            get { return m_FingerTemperature2; }
            set { m_FingerTemperature2 = value; }
        }

        public float FingerTemperature3
        {
            get { return m_FingerTemperature3; }
            set { m_FingerTemperature3 = value; }
        }
        #endregion
    }
}
