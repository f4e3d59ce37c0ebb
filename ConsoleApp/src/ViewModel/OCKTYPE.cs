/*
 * Bundles an instrument number, a communication-error flag and several settings objects into one
 * observable record whose generated properties notify bindings when set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{

    public partial class OCKTYPE : ObservableObject
    {
        /// <summary>
        /// Assign through Instrument, not the field, so that PropertyChanged is raised.
        /// </summary>
        [ObservableProperty]
        public ushort instrument;
        [ObservableProperty]
        public PARASET uds;
        [ObservableProperty]
        public OptionCheck opchk;
        [ObservableProperty]
        public OptionType optype;
        [ObservableProperty]
        public StatusMonitor statusMon;
        [ObservableProperty]
        public EPID pid;
        [ObservableProperty]
        public bool comunicationError;
    }
}
