/*
 * Hosts the proSif control in a window bound to a TaskMgr. The constructor sets the control's
 * protocol flag from the communication protocol, refreshes its instrument number list with the
 * collect flag raised, and then hands the control to the TaskMgr. UpdateDataAfterRead later
 * refreshes the control's register monitor.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ConsoleApp
{
    /// <summary>
    /// SIFWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SIFWindow : Window
    {

        public TaskMgr _task;
        public SIFWindow(TaskMgr task)
        {
            FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");

            // InitializeComponent has to run first, because it creates proSif, which every later
            // line uses.
            InitializeComponent();
            _task = task;

            if (_task.Com.Protocol == 0)
            {
                proSif.ViewModel.ProtocolTalvilioFlg = true;
            }
            else
            {
                proSif.ViewModel.ProtocolTalvilioFlg = false;
            }

            //注）機器番号変更で画面更新はしたくないので、静かに更新する
            proSif.ViewModel.ChangeInstrumentNoCollectFlg = true;
            proSif.ViewModel.UpdateInstrumentNoListCmbCommand.Execute(true);

            proSif.ViewModel.ChangeInstrumentNoCollectFlg = false;

            // Runs after both flags are set, so the TaskMgr receives the control in its refreshed
            // state.
            _task.ACS2_INIT_PRO_SIF(proSif);

            this.ResizeMode = System.Windows.ResizeMode.CanMinimize;//最大化ボタン非表示
        }

        private void SIFWindowForm_Closing(object sender, CancelEventArgs e)
        {
        }

        public void UpdateDataAfterRead()
        {
            proSif.ViewModel.UpdateRegisterMonitorCommand.Execute(false);
        }

    }

}
