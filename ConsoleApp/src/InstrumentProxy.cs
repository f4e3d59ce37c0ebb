/*
 * Exposes one instrument's communication-error status from a shared collection of error items and
 * re-raises its change notifications, so bindings on this proxy update. The constructor subscribes
 * only to matching items already in the collection, and the status getter looks up the first
 * matching item on each read.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace ConsoleApp
{
    public class InstrumentProxy : ObservableObject
    {
        private readonly ObservableCollection<ViewModel.CommunicationError> _comErrorItems;
        public ushort Instrument { get; }

        public InstrumentProxy(ushort instrument, ObservableCollection<ViewModel.CommunicationError> comErrorItems)
        {
            Instrument = instrument;
            _comErrorItems = comErrorItems;

            foreach (var item in _comErrorItems)
            {
                if (item.Instrument == instrument)
                {
                    item.PropertyChanged += OnCommErrChanged;
                }
            }
        }
        private void OnCommErrChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Other property changes on the item are ignored.
            if (e.PropertyName == nameof(ViewModel.CommunicationError.CommErrStat))
            {
                OnPropertyChanged(nameof(CommErrStat));
            }
        }

        /// <summary>
        /// Returns _NoDisplay when the collection holds no item for this instrument.
        /// </summary>
        public CommunicationStatus CommErrStat
            => _comErrorItems.FirstOrDefault(x => x.Instrument == Instrument)?.CommErrStat ?? CommunicationStatus._NoDisplay;
    }
}
