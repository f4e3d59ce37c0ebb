/*
 * Holds six option selections; the toolkit's source generator turns each annotated field into a
 * property, such as Output1Type, that raises change notifications when set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    public partial class OptionType : ObservableObject
    {
        [ObservableProperty]
        public OUTTYPE output1Type;
        [ObservableProperty]
        public OUTTYPE output2Type;
        [ObservableProperty]
        public HEATERTYPE2 heater1Type;
        [ObservableProperty]
        public HEATERTYPE2 heater2Type;
        [ObservableProperty]
        public INPUTTYPE inputType;
        /// <summary>
        /// The generated property is named TrangsmissionType, so bindings must use that spelling.
        /// </summary>
        [ObservableProperty]
        public TRANSMISSION trangsmissionType;
    }
}
