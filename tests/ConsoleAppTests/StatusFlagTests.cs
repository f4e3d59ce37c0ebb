/*
 * Checks that a status flag added through the view model follows its item's Value bit by bit, and
 * stops following it once the list is cleared.
 */
using BrisaToDataBase;
using ConsoleApp.ViewModel;
using Xunit;

namespace ConsoleAppTests
{
    public class StatusFlagTests
    {
        [Fact]
        public void FlagsFollowTheirValueUntilTheListIsCleared()
        {
            var vm = new StatusFlagViewModel();
            var flag = new ItemCommonInfo { Address = "03ECH" };
            vm.AddStatusFlgCommand.Execute(new StatusFlag { Flag = flag });

            // 0x0005 sets bits 0 and 2, so only those two entries of BitState turn true.
            flag.Value = 0x0005;
            Assert.True(vm.StatusFlagItems[0].BitState[0]);
            Assert.False(vm.StatusFlagItems[0].BitState[1]);
            Assert.True(vm.StatusFlagItems[0].BitState[2]);

            // A cleared list no longer follows the flags it held.
            vm.ClearStatusFlgCommand.Execute(null);
            flag.Value = 0x0001;
            Assert.Empty(vm.StatusFlagItems);
        }
    }
}
