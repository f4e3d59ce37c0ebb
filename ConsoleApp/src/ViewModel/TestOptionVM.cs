/*
 * Holds two groups of bindable values: numeric, text and flag settings, and a set of separate
 * on/off flags. Each field marked ObservableProperty gets a generated property with its first
 * letter capitalised (sensor becomes Sensor). That property raises PropertyChanged when it is
 * assigned a different value. Nothing here reads or checks these values.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    public partial class PARASET : ObservableObject
    {
        /// <summary>
        /// The classes must stay partial so the toolkit's generator can add the properties. Code
        /// that binds or assigns should use the generated properties, because writing these public
        /// fields directly raises no change notification.
        /// </summary>
        [ObservableProperty] public ushort sensor;
        [ObservableProperty] public long dnRate;
        [ObservableProperty] public long upRate;
        [ObservableProperty] public long dnShow;
        [ObservableProperty] public long upShow;
        [ObservableProperty] public long dnScale;
        [ObservableProperty] public long upScale;
        [ObservableProperty] public long inSpan;
        [ObservableProperty] public long inScaleSpan;
        [ObservableProperty] public ushort digit;
        /// <summary>
        /// unit is the only reference-type field, so it is null until assigned.
        /// </summary>
        [ObservableProperty] public string unit;
        [ObservableProperty] public bool isDCInput;
        [ObservableProperty] public ushort decimalPoint;
        [ObservableProperty] public bool isCorFInput;
        [ObservableProperty] public ushort tempUnitSelection;
    }

    public partial class OptionCheck : ObservableObject
    {
        /// <summary>
        /// Each flag starts as false and is stored on its own, and nothing here ties one flag to
        /// another. rs_485 and ext_cont keep their underscores in the generated names, for example
        /// Rs_485.
        /// </summary>
        [ObservableProperty] public bool pwr;
        [ObservableProperty] public bool ev1;
        [ObservableProperty] public bool ev2;
        [ObservableProperty] public bool ev3;
        [ObservableProperty] public bool o2;
        [ObservableProperty] public bool p24;
        [ObservableProperty] public bool o1;
        [ObservableProperty] public bool tc;
        [ObservableProperty] public bool rtd;
        [ObservableProperty] public bool dc;
        [ObservableProperty] public bool ct1;
        [ObservableProperty] public bool ct2;
        [ObservableProperty] public bool rs_485;
        [ObservableProperty] public bool ei1;
        [ObservableProperty] public bool ei2;
        [ObservableProperty] public bool ei3;
        [ObservableProperty] public bool ei4;
        [ObservableProperty] public bool ext_cont;
        [ObservableProperty] public bool transmit_output;
    }
}
