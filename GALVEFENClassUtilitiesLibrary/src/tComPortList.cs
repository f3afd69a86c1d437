using System;
using System.IO.Ports;

namespace GALVEFEN.Class_Utilities_Library
{
    public class tComPortList
    {
        public string strLastPortUsed;
        public string strPortUsed;
        public int iSelectedComPort = 0;
        
        string[] strPorts;   // string array for all com ports on the pc

        #region SERIAL PORT INFORMATION
        public SerialPort DevicePort;
        #endregion
        #region CONSTRUCTOR
        public tComPortList()
        {
        }
        #endregion
        #region PROPERTIES
        // if there are no serial ports available or the serial ports are null then this will get 0 if not it will be passed the number
        public decimal decNumSerialPortsAvailable
        {
            get
            {
                // Counts the array cached by the last strComPorts read, so it is 0 until
                // strComPorts is read and misses ports added since.
                int iNumPorts = strPorts == null ? 0 : strPorts.Length;
                return iNumPorts;
            }
        }

        // array that will have a list of all the Serial Ports
        public string[] strComPorts
        {
            get
            {
                // Enumerates ports on every read and refreshes the cached array.
                strPorts = SerialPort.GetPortNames();
                return strPorts;
            }
        }

        //we want to make sure we return this as a string to the GUI
        //less confusing this way especially if the array is zero based
        public string strSelectedComPort
        {
            get
            {

                // Reading this writes 1 back into iSelectedComPort when it is 0, so the default
                // sticks; other values pass through unchanged.
                if (iSelectedComPort == 0)
                {
                    iSelectedComPort = 1;
                }

                string strSelectedComPort = Convert.ToString(iSelectedComPort);
                


                return strSelectedComPort;
            }
        }

#endregion
       
   }
}
