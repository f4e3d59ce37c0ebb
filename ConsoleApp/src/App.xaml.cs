/*
 * Starts the WPF application by registering code-page encodings, then refusing to run a second
 * copy of the same executable file, and otherwise opening MainWindow. A duplicate, or any error
 * during the check, ends the application before a window is created.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Windows;

namespace ConsoleApp
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : System.Windows.Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // Shift_JIS and code page 437 (STDComm, DataUpdateCom) need the code-pages provider.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            try
            {
                //Process多重起動制御
                Process oProcess = Process.GetCurrentProcess();
                // Only processes with the same name are checked, and the current process is
                // skipped by Id.
                foreach (var item in Process.GetProcessesByName(oProcess.ProcessName))
                {
                    if (item.Id != oProcess.Id)
                    {                    
                        // Comparing full executable paths means a same-named program launched from
                        // another folder does not count as a duplicate.
                        if (string.Compare(item.MainModule.FileName, oProcess.MainModule.FileName) == 0)
                        {
                            //多重起動でした。
                            var rMessage = ConsoleApp.Properties.Resources.msg001;
                            var vCaption = ConsoleApp.Properties.Resources.SoftName_000;
                            System.Windows.MessageBox.Show(rMessage, vCaption, MessageBoxButton.OK);
                            Current.Shutdown();
                            return;
                        }
                    }
                }              
                // Set only after the duplicate check passes, so a rejected second instance never
                // opens a window.
                StartupUri = new System.Uri("MainWindow.xaml", UriKind.Relative);
                ShutdownMode = ShutdownMode.OnMainWindowClose;
            }
            catch (Exception)
            {                
                // An exception here, such as MainModule throwing when another process cannot be
                // inspected, ends the application without a message.
                Current.Shutdown();
            }
        }
    }
}
