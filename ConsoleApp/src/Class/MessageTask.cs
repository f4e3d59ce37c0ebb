/*
 * Event argument classes, each carrying one settable value. WinDowCloseEventArgs and
 * ValueChangeEventArgs carry a bool Message, and WaferChangeEventArgs carries an int sensor
 * number.
 */
namespace ConsoleApp.Class
{
    public class WinDowCloseEventArgs
    {
        public WinDowCloseEventArgs(bool message)
        {
            this.Message = message;
        }

        public bool Message { get; set; }
    }
    public class ValueChangeEventArgs
    {
        public ValueChangeEventArgs(bool message)
        {
            this.Message = message;
        }

        public bool Message { get; set; }
    }
    public class WaferChangeEventArgs
    {
        public WaferChangeEventArgs(int sensorNo)
        {
            WaferSensorChangeNo = sensorNo;
        }

        public int WaferSensorChangeNo { get; set; }
    }
}
