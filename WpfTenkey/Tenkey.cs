/*
 * Shows a WPF keypad dialog that edits one value held in a TenKeyDataInfor, in five display modes:
 * DEC, DEC_Unit32, HEX (four hex digits), HEX_Unit32 (eight hex digits) and TIME (minutes and
 * seconds). The constructor applies the configured UI culture and localized captions, and the
 * Loaded handler styles the controls from the static TenkeyStyleConfig, shows only the controls
 * for the mode, and fills the value and range labels. Key presses are filtered in
 * TextBox_PreviewKeyDown and TextSetDisp_PreviewTextInput, while the on-screen buttons edit
 * whichever box last got focus through the shared selectedTextBox field. cmdOK_Click turns the
 * text into a number, scales DEC values by DecimalPoint and asks dataInfor.CheckRange; on success
 * it stores NewValue, raises SettingChanged and closes with DialogResult true.
 */
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TenKeyLibrary;

namespace WpfTenkey
{
    // MainWindow.xaml 的交互逻辑
    public partial class Tenkey : Window
    {
        #region --- Config Setting ---
            /// <summary>
            /// Holds the culture used for the dialog's resource strings. It is process-wide static
            /// state, so every Tenkey window created afterwards uses the same code.
            /// </summary>
            public static class TenkeyLanguageConfig {
                
                /// <summary>
                /// Sets only the UI culture of the calling thread, which drives the
                /// WpfTenkey.Resources lookups; the thread's CurrentCulture, used by the number
                /// formatting and the fallback parse in cmdOK_Click, is left unchanged. The
                /// CultureInfo constructor throws CultureNotFoundException for an unknown code.
                /// </summary>
                public static void ApplyCulture() { 
                    System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(CurrentCultureCode);
                    System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
                }

                /// <summary>
                /// Set this before constructing a Tenkey, because the constructor applies it.
                /// Besides choosing resources, the Loaded handler tests StartsWith("ja") to drop
                /// the space between value and unit and to change the spacing of the TIME range
                /// text.
                /// </summary>
                public static string CurrentCultureCode { get; set; } = "ja-JP";
            }

            /// <summary>
            /// Static style values that the Loaded handler and the Apply*Style helpers read each
            /// time a window loads, so a change affects only windows loaded after it. The brush
            /// instances are shared by every window that uses them.
            /// </summary>
            public static class TenkeyStyleConfig {
                // Button
                public static FontFamily ButtonFontFamily { get; set; } = new FontFamily("Yu Gothic UI");
                /// <summary>
                /// Font size for every keypad button, including OK, Cancel, CE, Del, sign, point
                /// and convert.
                /// </summary>
                public static double ButtonFontSize { get; set; } = 25;
                public static FontWeight ButtonFontWeight { get; set; } = FontWeights.Normal;
                public static Brush ButtonBackground { get; set; } = new SolidColorBrush(Colors.White);

                // Label
                public static FontFamily LabelFontFamily { get; set; } = new FontFamily("Yu Gothic UI");
                /// <summary>
                /// Used for lbl2, lbl3 and all value and range labels, through ApplyLabelStyle or
                /// direct assignment in Tenkey_Loaded.
                /// </summary>
                public static double LabelFontSize { get; set; } = 18.4;
                public static FontWeight LabelFontWeight { get; set; } = FontWeights.Normal;

                // Label1
                public static FontFamily Lbl1FontFamily { get; set; } = new FontFamily("Yu Gothic UI");
                /// <summary>
                /// Applies only to lbl1, the title label, which Tenkey_Loaded styles separately.
                /// </summary>
                public static double Lbl1FontSize { get; set; } = 14;
                public static FontWeight Lbl1FontWeight { get; set; } = FontWeights.Normal;


                // Window
                public static Brush MainBackground { get; set; } = (Brush)new BrushConverter().ConvertFrom("#DCDCDC");
                /// <summary>
                /// Fill for myRectangle. Like MainBackground it is parsed once from a hex colour
                /// string when the class is first used.
                /// </summary>
                public static Brush RectangleFill { get; set; } = (Brush)new BrushConverter().ConvertFrom("#BAD7A6");
            }

            #endregion
        /// <summary>
        /// The text box that the on-screen buttons act on. Textbox_GotFocus sets it whenever a box
        /// gains focus; it stays null until then, and Button_Click and PreviewKeyDown return early
        /// in that case.
        /// </summary>
        private TextBox selectedTextBox;

        /// <summary>
        /// Subscribers receive the same TenKeyDataInfor, with NewValue filled in, inside the event
        /// arguments.
        /// </summary>
        public delegate void SettingEventHandler(object sender, TenKeyLibrary.TenKey.SettingChangeEventArgs e);
        public event SettingEventHandler SettingChanged;

        /// <summary>
        /// Raised only from cmdOK_Click after the range check passes, so subscribers never see a
        /// rejected value. With no subscribers the call does nothing.
        /// </summary>
        public virtual void OnValueChanged(TenKeyLibrary.TenKey.SettingChangeEventArgs e)
        {
            if (this.SettingChanged != null)
            { SettingChanged(this, e); }
        }

        /// <summary>
        /// Holds the task object passed to the constructor.
        /// </summary>
        private object _handler = null;
        private bool isNegative = false;
        /// <summary>
        /// Set to true just before the OK path closes the window.
        /// </summary>
        bool allowClose = false;

        /// <summary>
        /// Copied from dataInfor in the constructor; every handler branches on it to pick visible
        /// controls, length limits and which keys are accepted.
        /// </summary>
        private TenKeyLibrary.TenKey.EDispMode _dispMpde = TenKeyLibrary.TenKey.EDispMode.DEC;//Label設定項目--DEC
        private TenKeyLibrary.TenKey.TenKeyDataInfor dataInfor;

        private List<TextBox> _lstTexts;

        /// <summary>
        /// Starts true and flips on each successful cmdConvert_Click, so it follows Convert presses
        /// rather than whichever time box the user clicked.
        /// </summary>
        private bool isTextBox1Focused = true;

        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="task"></param>
                  
        public Tenkey(object task, TenKeyLibrary.TenKey.TenKeyDataInfor dataInfor)
        {
            // Must run first, because InitializeLangue writes into lbl1, lbl2, lbl3 and cmdCancel,
            // which exist only after the XAML is loaded.
            InitializeComponent();
            // Applies TenkeyLanguageConfig to the current thread before reading the localized
            // strings, so the captions match CurrentCultureCode.
            InitializeLangue();
            this.dataInfor = dataInfor;
            _handler = task;
            // The layout work is deferred to Loaded, when all named controls are ready to be
            // shown, hidden and focused.
            this.Loaded += Tenkey_Loaded;
            // The display mode is fixed for the life of the window.
            _dispMpde = dataInfor.DispMpde;
        }

        #region --- 入力制限　---
        /// <summary>
        /// First filter in TextBox_PreviewKeyDown: a false result marks the key handled and stops
        /// all further processing. The checks run in order, and the first match decides.
        /// </summary>
        private bool IsValidKey(Key key)
        {
            // Modifier keys and Tab are rejected before anything else, so they never reach the
            // switch in TextBox_PreviewKeyDown and are always swallowed.
            if (key == Key.LeftCtrl || key == Key.RightCtrl || key == Key.LeftShift ||
                key == Key.RightShift || key == Key.LeftAlt || key == Key.RightAlt || key == Key.Tab)
            {
                return false;
            }

            // Top-row and numpad digits pass in every mode; TIME, DEC and HEX lengths are then
            // limited in TextSetDisp_PreviewTextInput.
            if (key >= Key.D0 && key <= Key.D9 || key >= Key.NumPad0 && key <= Key.NumPad9)
            {
                return true;
            }

            // Plus, minus and the point keys pass in every mode; the switch in
            // TextBox_PreviewKeyDown decides per mode whether they do anything.
            if (key == Key.Add || key == Key.Subtract || key == Key.OemPeriod || key == Key.Decimal)
            {
                return true;
            }

            // Because of the grouping, in HEX mode every key not rejected above returns true here,
            // while in HEX_Unit32 only A to F pass. Keys without a case in the PreviewKeyDown
            // switch are still swallowed by its default branch.
            if (this._dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX ||
                (this._dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX_Unit32 && key >= Key.A && key <= Key.F))
            {
                return true;
            }

            // Editing and caret keys are let through so the TextBox can handle them, apart from
            // Delete, which the switch maps to a full clear.
            if (key == Key.Delete || key == Key.Back || key == Key.Left || key == Key.Right)
            {
                return true;
            }

            // Escape and Enter pass here and are turned into Cancel and OK in the switch.
            if (key == Key.Escape || key == Key.Enter)
            {
                return true;
            }

            //default false.
            return false;
        }
        #endregion
        /// <summary>
        /// Records the box the keypad buttons should edit. A sender that is not a TextBox leaves
        /// the field null.
        /// </summary>
        private void Textbox_GotFocus(object sender, RoutedEventArgs e)
        {
            selectedTextBox = sender as TextBox;
        }


        /// <summary>
        /// Copies the four button properties from TenkeyStyleConfig; called for each keypad button
        /// in Tenkey_Loaded.
        /// </summary>
        private void ApplyButtonStyle(Button btn){
            
            btn.FontFamily     = TenkeyStyleConfig.ButtonFontFamily;
            btn.FontSize       = TenkeyStyleConfig.ButtonFontSize;
            btn.FontWeight     = TenkeyStyleConfig.ButtonFontWeight;  
            btn.Background     = TenkeyStyleConfig.ButtonBackground;  
        }

        /// <summary>
        /// Shared by the value and range labels of all five modes, so hidden labels are styled too.
        /// </summary>
        private void ApplyLabelStyle(Label lbl){
            
            lbl.FontFamily = TenkeyStyleConfig.LabelFontFamily;
            lbl.FontSize = TenkeyStyleConfig.LabelFontSize;
            lbl.FontWeight = TenkeyStyleConfig.LabelFontWeight;
            // Uses display-mode text formatting on the label, which draws glyphs aligned to
            // pixels.
            TextOptions.SetTextFormattingMode(lbl, TextFormattingMode.Display);
        }

        /// <summary>
        /// Fills the title, the two caption lines and the Cancel caption from the resources for the
        /// culture just applied.
        /// </summary>
        private void InitializeLangue(){
            TenkeyLanguageConfig.ApplyCulture();

            lbl1.Content = WpfTenkey.Resources.tenKeyTittle;
            lbl2.Content = WpfTenkey.Resources.tenKeyLabelLine1;
            lbl3.Content = WpfTenkey.Resources.tenKeyLabelLine2;
            cmdCancel.Content = WpfTenkey.Resources.tenKeyButtonCancel;
        }
        /// <summary>
        /// Sets the text context, color, font, and for the selected options.
        /// Display the range of the selected option.
        /// Selects all text of the selected options.
        /// </summary>
        private void Tenkey_Loaded(object sender, RoutedEventArgs e)
        {
            // 設定ラべル
            lbl1.FontFamily = TenkeyStyleConfig.Lbl1FontFamily;
            // The title label gets its own font settings; lbl2 and lbl3 share the general label
            // settings.
            lbl1.FontSize = TenkeyStyleConfig.Lbl1FontSize;
            lbl1.FontWeight = TenkeyStyleConfig.Lbl1FontWeight;

            lbl2.FontFamily = TenkeyStyleConfig.LabelFontFamily;
            lbl2.FontSize = TenkeyStyleConfig.LabelFontSize;
            lbl2.FontWeight = TenkeyStyleConfig.LabelFontWeight;

            lbl3.FontFamily = TenkeyStyleConfig.LabelFontFamily;
            lbl3.FontSize = TenkeyStyleConfig.LabelFontSize;
            lbl3.FontWeight = TenkeyStyleConfig.LabelFontWeight;

            // Set window background color
            this.Background = TenkeyStyleConfig.MainBackground;

            // 設定四角形
            myRectangle.Fill = TenkeyStyleConfig.RectangleFill;

            // Every mode's value and range label is styled here, before the switch decides which
            // pair becomes visible.
            this.ApplyLabelStyle(LabelValue_DEC);
            this.ApplyLabelStyle(LabelValue_DEC_UInt32);
            this.ApplyLabelStyle(LabelValue_HEX);
            this.ApplyLabelStyle(LabelValue_HEX_UInt32);
            this.ApplyLabelStyle(LabelValue_TIME);
            
            this.ApplyLabelStyle(LabelRange_DEC);
            this.ApplyLabelStyle(LabelRange_DEC_UInt32);
            this.ApplyLabelStyle(LabelRange_HEX);
            this.ApplyLabelStyle(LabelRange_HEX_UInt32);
            this.ApplyLabelStyle(LabelRange_TIME);

            // All buttons are styled in every mode, whether or not the switch hides them later.
            this.ApplyButtonStyle(cmdA);
            this.ApplyButtonStyle(cmdB);
            this.ApplyButtonStyle(cmdC);
            this.ApplyButtonStyle(cmdD);
            this.ApplyButtonStyle(cmdE);
            this.ApplyButtonStyle(cmdF);
            this.ApplyButtonStyle(cmd0);
            this.ApplyButtonStyle(cmd1);
            this.ApplyButtonStyle(cmd2);
            this.ApplyButtonStyle(cmd3);
            this.ApplyButtonStyle(cmd4);
            this.ApplyButtonStyle(cmd5);
            this.ApplyButtonStyle(cmd6);
            this.ApplyButtonStyle(cmd7);
            this.ApplyButtonStyle(cmd8);
            this.ApplyButtonStyle(cmd9);
            this.ApplyButtonStyle(cmdCancel);
            this.ApplyButtonStyle(cmdCe);
            this.ApplyButtonStyle(cmdDel);
            this.ApplyButtonStyle(cmdConvert);
            this.ApplyButtonStyle(cmdOk);
            this.ApplyButtonStyle(cmdSign);
            this.ApplyButtonStyle(cmdTen);

            // Each case sets the window height, shows the controls for the mode, hides the others,
            // focuses the input box, and writes the value and range labels and the starting text.
            // A mode without a case keeps the XAML defaults.
            switch (_dispMpde)
            {
                case TenKeyLibrary.TenKey.EDispMode.TIME:
                    {

                        // TIME uses two boxes, TextMin and TextSec, separated by lblNiten, instead
                        // of TextSetDisp.
                        this.Height = 475;
                        LabelValue_TIME.Visibility = Visibility.Visible;
                        LabelRange_TIME.Visibility = Visibility.Visible;

                        // Hex letters, point, sign and the single-value box are hidden; the "--"
                        // button and the Convert button replace them.
                        this.cmdA.Visibility = Visibility.Hidden;
                        this.cmdB.Visibility = Visibility.Hidden;
                        this.cmdC.Visibility = Visibility.Hidden;
                        this.cmdD.Visibility = Visibility.Hidden;
                        this.cmdE.Visibility = Visibility.Hidden;
                        this.cmdF.Visibility = Visibility.Hidden;
                        this.cmdTen.Visibility = Visibility.Hidden;
                        this.cmdSign.Visibility = Visibility.Hidden;
                        this.TextSetDisp.Visibility = Visibility.Hidden;

                        this.cmdInftime.Visibility = Visibility.Visible;
                        this.cmdConvert.Visibility = Visibility.Visible;

                        this.TextMin.Visibility = Visibility.Visible;
                        this.TextSec.Visibility = Visibility.Visible;
                        this.lblNiten.Visibility = Visibility.Visible;
                        // Focusing TextMin first makes it the box the keypad edits, so entry
                        // starts with minutes.
                        this.EnsureFocusOnTextBox(TextMin);

                        // A LowLimit of -1 means the value may also be unset, which the range text
                        // shows as a dashed entry before the 00:00 lower bound.
                        if (dataInfor.LowLimit == -1)
                        {
                            // Limits are totals in seconds, split into minutes and seconds: a
                            // HighLimit of 125 gives 125 / 60 = 2 and 125 % 60 = 5, shown as 02:05
                            // through the D2 format.
                            int maxRangeMinute = (int)(dataInfor.HighLimit / 60);
                            int maxRangeSecond = (int)(dataInfor.HighLimit % 60);
                            // Japanese and other cultures differ only in the space after the
                            // comma.
                            if (TenkeyLanguageConfig.CurrentCultureCode.StartsWith("ja"))
                            LabelRange_TIME.Content = $" ----,00:00 {WpfTenkey.Resources.tenKeyLabeTo} {maxRangeMinute:D2}:{maxRangeSecond:D2}";
                            else
                            LabelRange_TIME.Content = $" ----, 00:00 {WpfTenkey.Resources.tenKeyLabeTo} {maxRangeMinute:D2}:{maxRangeSecond:D2}";
                        }
                        else
                        {
                            // Same split for both limits: a LowLimit of 30 and a HighLimit of 3599
                            // give "00:30" and "59:59" around the localized "to" word.
                            int minRangeMinute = (int)(dataInfor.LowLimit / 60);
                            int minRangeSecond = (int)(dataInfor.LowLimit % 60);
                            int maxRangeMinute = (int)(dataInfor.HighLimit / 60);
                            int maxRangeSecond = (int)(dataInfor.HighLimit % 60);

                            LabelRange_TIME.Content = $" {minRangeMinute:D2}:{minRangeSecond:D2} {WpfTenkey.Resources.tenKeyLabeTo} {maxRangeMinute:D2}:{maxRangeSecond:D2}";
                        }

                        // タイプが分秒の場合

                        if (selectedTextBox != null)
                        {
                            // A negative CurrentValue means unset: both boxes show "--", and the
                            // label joins them with no colon, giving "----" before the unit.
                            if (dataInfor.CurrentValue < 0)
                            {
                                TextMin.Text = "--";
                                TextSec.Text = "--";
                                TextMin.SelectAll();
                                LabelValue_TIME.Content = string.Format("{0}{1} {2}", TextMin.Text, TextSec.Text, dataInfor.Unit);

                            }
                            else if (dataInfor.CurrentValue >= 0)
                            {
                                // Seconds are split into two-digit fields: a CurrentValue of 125
                                // gives "02" minutes and "05" seconds, shown in the label as
                                // "02:05".
                                TextMin.Text = string.Format("{0:00}", (int)Math.Floor(dataInfor.CurrentValue / 60));
                                TextSec.Text = string.Format("{0:00}", (int)Math.Floor((dataInfor.CurrentValue) % 60));
                                TextMin.SelectAll();
                                LabelValue_TIME.Content = string.Format("{0}:{1} {2}", TextMin.Text, TextSec.Text, dataInfor.Unit);
                            }
                        }
                        else
                        {
                            // Same filling as the branch above, used when no box has recorded
                            // focus.
                            if (dataInfor.CurrentValue < 0)
                            {
                                TextMin.Text = "--";
                                TextSec.Text = "--";
                                TextMin.SelectAll();
                                LabelValue_TIME.Content = string.Format("{0}{1} {2}", TextMin.Text, TextSec.Text, dataInfor.Unit);
                            }
                            else if (dataInfor.CurrentValue >= 0)
                            {
                                TextMin.Text = string.Format("{0:00}", (int)Math.Floor(dataInfor.CurrentValue / 60));
                                TextSec.Text = string.Format("{0:00}", (int)Math.Floor((dataInfor.CurrentValue) % 60));
                                TextMin.SelectAll();
                                LabelValue_TIME.Content = string.Format("{0}:{1} {2}", TextMin.Text, TextSec.Text, dataInfor.Unit);
                            }
                        }

                        break;
                    }
                case TenKeyLibrary.TenKey.EDispMode.DEC:
                    {

                        // DEC and DEC_Unit32 share the height and button layout; only their labels
                        // and number formatting differ.
                        this.Height = 475;

                        LabelValue_DEC.Visibility = Visibility.Visible;
                        LabelRange_DEC.Visibility = Visibility.Visible;

                        this.cmdA.Visibility = Visibility.Hidden;
                        this.cmdB.Visibility = Visibility.Hidden;
                        this.cmdC.Visibility = Visibility.Hidden;
                        this.cmdD.Visibility = Visibility.Hidden;
                        this.cmdE.Visibility = Visibility.Hidden;
                        this.cmdF.Visibility = Visibility.Hidden;
                        this.cmdInftime.Visibility = Visibility.Hidden;
                        this.cmdConvert.Visibility = Visibility.Hidden;

                        // Point and sign buttons are shown in decimal modes but enabled or
                        // disabled below according to the limits.
                        this.cmdTen.Visibility = Visibility.Visible;
                        this.cmdSign.Visibility = Visibility.Visible;
                        this.TextSetDisp.Visibility = Visibility.Visible;
                        this.EnsureFocusOnTextBox(TextSetDisp);


                        // Limits and current value are formatted by dataInfor itself, so any
                        // decimal places come from its own formatting.
                        string str1 = dataInfor.LowLimitAsString();
                        string str2 = dataInfor.HighLimitAsString();
                        string Range = str1 + " " + WpfTenkey.Resources.tenKeyLabeTo + " " + str2;
                        
                        string fullText;
                        // For Japanese the unit follows the number directly; other cultures put a
                        // space between them.
                        if (TenkeyLanguageConfig.CurrentCultureCode.StartsWith("ja"))
                        {
                            fullText = dataInfor.CurrentValueAsString() + dataInfor.Unit;
                        }
                        else // 对应其他语言的处理
                        {
                            fullText = dataInfor.CurrentValueAsString() + " " + dataInfor.Unit;
                        }

                        LabelValue_DEC.Content = fullText;
                        LabelRange_DEC.Content = Range;
                        // The sign button only works when the lower limit is negative, since a
                        // negative entry could never pass the range check otherwise.
                        this.cmdSign.IsEnabled = dataInfor.LowLimit < 0;
                        // The point button is enabled only when the value has decimal places.
                        this.cmdTen.IsEnabled = dataInfor.DecimalPoint > 0;

                        // The starting text goes into whichever box has focus, normally
                        // TextSetDisp after the focus call above, with all of it selected so the
                        // first key press replaces it.
                        if (selectedTextBox != null)
                        {
                            selectedTextBox.Text = dataInfor.CurrentValueAsString();
                            selectedTextBox.SelectAll();

                        }
                        else
                        {
                            this.TextSetDisp.Text = dataInfor.CurrentValueAsString();
                            this.TextSetDisp.SelectAll();
                        }

                        break;
                    }
                case TenKeyLibrary.TenKey.EDispMode.DEC_Unit32:
                    {
                        // Same layout as DEC, but every number is written with plain ToString in
                        // the thread's current culture rather than dataInfor's formatting.
                        this.Height = 475;

                        LabelRange_DEC_UInt32.Visibility = Visibility.Visible;
                        LabelValue_DEC_UInt32.Visibility = Visibility.Visible;

                        this.cmdA.Visibility = Visibility.Hidden;
                        this.cmdB.Visibility = Visibility.Hidden;
                        this.cmdC.Visibility = Visibility.Hidden;
                        this.cmdD.Visibility = Visibility.Hidden;
                        this.cmdE.Visibility = Visibility.Hidden;
                        this.cmdF.Visibility = Visibility.Hidden;
                        this.cmdInftime.Visibility = Visibility.Hidden;
                        this.cmdConvert.Visibility = Visibility.Hidden;

                        this.cmdTen.Visibility = Visibility.Visible;
                        this.cmdSign.Visibility = Visibility.Visible;
                        this.TextSetDisp.Visibility = Visibility.Visible;
                        this.EnsureFocusOnTextBox(TextSetDisp);


                        // The range shows the raw limits, for example "0 to 4294967295" with the
                        // localized word in the middle.
                        string str1 = dataInfor.LowLimit.ToString();
                        string str2 = dataInfor.HighLimit.ToString();
                        string Range = str1 + " " + WpfTenkey.Resources.tenKeyLabeTo + " " + str2;

                        string fullText;
                        // Same culture-dependent spacing between value and unit as in DEC.
                        if (TenkeyLanguageConfig.CurrentCultureCode.StartsWith("ja"))
                        {
                            fullText = dataInfor.CurrentValue.ToString() + dataInfor.Unit;
                        }
                        else // 对应其他语言的处理
                        {
                            fullText = dataInfor.CurrentValue.ToString() + " " + dataInfor.Unit;
                        }

                        LabelValue_DEC_UInt32.Content = fullText;
                        LabelRange_DEC_UInt32.Content = Range;
                        // Same enabling rules as DEC: sign only when negatives are allowed, point
                        // only when DecimalPoint is above zero.
                        this.cmdSign.IsEnabled = dataInfor.LowLimit < 0;
                        this.cmdTen.IsEnabled = dataInfor.DecimalPoint > 0;

                        // The starting text is the raw CurrentValue, fully selected so typing
                        // replaces it.
                        if (selectedTextBox != null)
                        {
                            selectedTextBox.Text = dataInfor.CurrentValue.ToString();
                            selectedTextBox.SelectAll();
                        }
                        else
                        {
                            this.TextSetDisp.Text = dataInfor.CurrentValue.ToString();
                            this.TextSetDisp.SelectAll();
                        }
                        break;
                    }
                case TenKeyLibrary.TenKey.EDispMode.HEX:
                    {
                        
                        // Hex modes are taller, which leaves room for the A to F button row shown
                        // below.
                        this.Height = 525;

                        this.LabelValue_HEX.Visibility = Visibility.Visible;
                        this.LabelRange_HEX.Visibility = Visibility.Visible;

                        // Letter buttons appear; the point, sign, "--" and Convert buttons and
                        // both time boxes are hidden, since hex input has no sign, fraction or
                        // time parts.
                        this.cmdA.Visibility = Visibility.Visible;
                        this.cmdB.Visibility = Visibility.Visible;
                        this.cmdC.Visibility = Visibility.Visible;
                        this.cmdD.Visibility = Visibility.Visible;
                        this.cmdE.Visibility = Visibility.Visible;
                        this.cmdF.Visibility = Visibility.Visible;
                        this.TextSetDisp.Visibility = Visibility.Visible;

                        this.lblNiten.Visibility = Visibility.Hidden;
                        this.cmdTen.Visibility = Visibility.Hidden;
                        this.cmdSign.Visibility = Visibility.Hidden;
                        this.cmdInftime.Visibility = Visibility.Hidden;
                        this.cmdConvert.Visibility = Visibility.Hidden;

                        this.TextMin.Visibility = Visibility.Hidden;
                        this.TextSec.Visibility = Visibility.Hidden;
                        this.EnsureFocusOnTextBox(TextSetDisp);
                        // Set text

                        string str1 = Convert.ToUInt32(dataInfor.LowLimit).ToString("X4");
                        // Convert.ToUInt32 throws OverflowException when a value is negative or
                        // exceeds uint.MaxValue, so the hex modes work only with limits and values
                        // in that range.
                        string str2 = Convert.ToUInt32(dataInfor.HighLimit).ToString("X4");
                        // X4 gives at least four upper-case hex digits: 255 becomes "00FF" and
                        // 65535 becomes "FFFF"; larger values print more digits.
                        string Value = Convert.ToUInt32(dataInfor.CurrentValue).ToString("X4");
                        string Range = str1 + " " + WpfTenkey.Resources.tenKeyLabeTo + " " + str2;

                        // The value label shows the bare hex digits with no unit.
                        LabelValue_HEX.Content = Value;
                        LabelRange_HEX.Content = Range;

                        // The box starts with the same four-digit text, fully selected, so typing
                        // up to four new digits replaces it.
                        if (selectedTextBox != null)
                        {
                            selectedTextBox.Text = Convert.ToUInt32(dataInfor.CurrentValue).ToString("X4");
                            selectedTextBox.SelectAll();
                        }
                        else
                        {
                            this.TextSetDisp.Text = Convert.ToUInt32(dataInfor.CurrentValue).ToString("X4");
                            this.TextSetDisp.SelectAll();
                        }
                        break;
                    }
                case TenKeyLibrary.TenKey.EDispMode.HEX_Unit32:
                    {
                        // Same layout as HEX; only the digit count changes.
                        this.Height = 525;

                        this.LabelRange_HEX_UInt32.Visibility = Visibility.Visible;
                        this.LabelValue_HEX_UInt32.Visibility = Visibility.Visible;

                        this.cmdA.Visibility = Visibility.Visible;
                        this.cmdB.Visibility = Visibility.Visible;
                        this.cmdC.Visibility = Visibility.Visible;
                        this.cmdD.Visibility = Visibility.Visible;
                        this.cmdE.Visibility = Visibility.Visible;
                        this.cmdF.Visibility = Visibility.Visible;
                        this.TextSetDisp.Visibility = Visibility.Visible;

                        this.lblNiten.Visibility = Visibility.Hidden;
                        this.cmdTen.Visibility = Visibility.Hidden;
                        this.cmdSign.Visibility = Visibility.Hidden;
                        this.cmdInftime.Visibility = Visibility.Hidden;
                        this.cmdConvert.Visibility = Visibility.Hidden;

                        this.TextMin.Visibility = Visibility.Hidden;
                        this.TextSec.Visibility = Visibility.Hidden;
                        this.EnsureFocusOnTextBox(TextSetDisp);

                        // X8 pads to eight digits: 255 becomes "000000FF".
                        string str1 = Convert.ToUInt32(dataInfor.LowLimit).ToString("X8");
                        string str2 = Convert.ToUInt32(dataInfor.HighLimit).ToString("X8");
                        // The range here is joined without surrounding spaces.
                        string Value = Convert.ToUInt32(dataInfor.CurrentValue).ToString("X8");
                        string Range = str1 + WpfTenkey.Resources.tenKeyLabeTo + str2;

                        LabelValue_HEX_UInt32.Content = Value;
                        LabelRange_HEX_UInt32.Content = Range;

                        // The starting eight-digit text fills the box exactly up to the HEX_Unit32
                        // length limit of 8, so it must stay selected for typing to replace it.
                        if (selectedTextBox != null)
                        {
                            selectedTextBox.Text = Convert.ToUInt32(dataInfor.CurrentValue).ToString("X8");
                            selectedTextBox.SelectAll();
                        }
                        else
                        {
                            this.TextSetDisp.Text = Convert.ToUInt32(dataInfor.CurrentValue).ToString("X8");
                            this.TextSetDisp.SelectAll();
                        }

                        break;
                    }
            }
        }
        /// <summary>
        /// Focuses the keyboard on the provided TextBox control.
        /// Selects all text in the TextBox.
        /// </summary>
        /// <param name="textBox"></param>
        private void EnsureFocusOnTextBox(TextBox textBox)
        {
            // Null is ignored. Selecting all after focusing lets the first key press overwrite the
            // whole value.
            if (textBox != null)
            {
                textBox.Focus();
                textBox.SelectAll();
            }
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left button is down, so the
            // button state is checked first.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
        private void txtMin_LostFocus(object sender, RoutedEventArgs e)
        {
            // Checks the minutes box when it loses focus: empty becomes "00", "--" is accepted as
            // unset, and any other text must parse as a whole number from 0 to 99.
            Int16 value = 0;
            bool Parse = false;
            bool hasError = false;

            if (sender.Equals(TextMin))
            {
                // An empty box is treated as zero minutes and given focus back with its text
                // selected.
                if (string.IsNullOrEmpty(TextMin.Text))
                {
                    TextMin.Text = "00";
                    hasError = false;
                    TextMin.SelectAll();
                    TextMin.Focus();
                }
                else
                {
                    // Int16.TryParse accepts an optional sign, so "-5" parses and is then rejected
                    // by the range test below.
                    Parse = Int16.TryParse(TextMin.Text, out value);
                    if (Parse == false)
                    {
                        value = 0;
                        hasError = true;

                    }
                    else
                    {
                        hasError = false;
                    }
                    if (hasError == true)
                    {
                        // if text = "--", value = -1.is valid.
                        if (TextMin.Text == "--")
                        {
                        }
                        else
                        {
                            // Text that is not a number and not "--", such as "1a", gets the
                            // shared error message and is selected for retyping.
                            MessageBox.Show(WpfTenkey.Resources.tenKeyMsg00, dataInfor.Title);
                            TextMin.SelectAll();
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Parsed values outside 0..99 get the same message; "120" fails here, "99"
                        // passes.
                        if (value < 0 || value > 99)
                        {
                            MessageBox.Show(WpfTenkey.Resources.tenKeyMsg00, dataInfor.Title);
                            TextMin.SelectAll();
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same checks as the minutes box, but with an upper bound of 59.
        /// </summary>
        private void txtSec_LostFocus(object sender, RoutedEventArgs e)
        {
            Int16 value = 0;
            bool Parse = false;
            bool hasError = false;
            
            if (sender.Equals(TextSec))
            {
                // An empty seconds box becomes "00" and keeps focus with its text selected.
                if (string.IsNullOrEmpty(TextSec.Text))
                {
                    TextSec.Text = "00";
                    hasError = false;
                    TextSec.SelectAll();
                    TextSec.Focus();
                }
                else
                {
                    // Parsing as Int16 means whole numbers only; "5.5" fails and gets the error
                    // message below.
                    Parse = Int16.TryParse(TextSec.Text, out value);

                    if (Parse == false)
                    {
                        value = 0;
                        hasError = true;

                    }
                    else
                    {
                        hasError = false;
                    }

                    if (hasError == true)
                    {
                        // if text = "--", value = -1.is valid.
                        if (TextSec.Text == "--")
                        {
                        }
                        else
                        {
                            // Non-numeric text other than "--" is reported and selected.
                            MessageBox.Show(WpfTenkey.Resources.tenKeyMsg00, dataInfor.Title);
                            TextSec.SelectAll();
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Seconds must be 0..59, so "60" is rejected and must be entered as a
                        // minute instead.
                        if (value < 0 || value > 59)
                        {
                            MessageBox.Show(WpfTenkey.Resources.tenKeyMsg00, dataInfor.Title);
                            TextSec.SelectAll();
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the time box that last had focus as unset by writing "--"; TextBox_PreviewKeyDown
        /// does the same for the minus key in TIME mode.
        /// </summary>
        private void cmdInftime_Click(object sender, RoutedEventArgs e)
        {
            // Only the two time boxes are handled; when another box has focus the click does
            // nothing.
            if (selectedTextBox == this.TextMin)
            {
                this.TextMin.Focus();
                this.TextMin.Text = "--";
                this.TextMin.SelectAll();
            }
            else if (selectedTextBox == this.TextSec)
            {
                this.TextSec.Focus();
                this.TextSec.Text = "--";
                this.TextSec.SelectAll();
            }
        }
        /// <summary>
        /// Handles the digit and letter keypad buttons: the button's Content becomes the inserted
        /// text, and the mode's maximum length limits how long the focused box may grow.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            
            // No box has had focus yet, so there is nothing to edit.
            if (selectedTextBox == null) return;

            Button clickedButton = (Button)sender;
            string newText = "";

            // Numeric captions are reparsed and printed back, and any other caption, such as "A",
            // is inserted as it stands.
            if (int.TryParse(clickedButton.Content.ToString(), out int buttonNumber))
            {
                newText = buttonNumber.ToString(); 
            }
            else
            {
                newText = clickedButton.Content.ToString(); 
            }

            // Limits per mode: TIME 2, HEX 4, DEC 7, HEX_Unit32 8, DEC_Unit32 10, the same values
            // that TextSetDisp_PreviewTextInput uses for typed input.
            int maxLength = 0; 

            // The two Unit32 modes are set by separate ifs; the chain below does not match them,
            // so their values stay.
            if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX_Unit32)
            {
                maxLength = 8; 
            }

            if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.DEC_Unit32)
            {
                maxLength = 10; 
            }

            // Only one branch of this chain can match, and it overrides the 0 default for TIME,
            // DEC and HEX.
            if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.TIME)
            {
                maxLength = 2;  // Time mode
            }
            else if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.DEC)
            {
                maxLength = 7;  
            }
            else if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX)
            {
                maxLength = 4;  
            }

            



                // A selection is always replaced, even in a full box; otherwise a digit is
                // inserted at the caret only while the text is shorter than the limit. In DEC,
                // "123456" takes one more digit, while "1234567" only moves the caret to the end.
                if (selectedTextBox.SelectionLength > 0 || selectedTextBox.Text.Length < maxLength)
                    {
                        //If there is selected text or if the current text length is less than the maximum length
                        // Get the current insertion position of the cursor
                        int caretPosition = selectedTextBox.CaretIndex;

                        if (selectedTextBox.SelectionLength > 0)
                        {
                            // If there is selected text, replace it with the new button content
                            selectedTextBox.SelectedText = newText;
                        }
                        else
                        {
                            // If there is no selected text, insert the new text at the cursor position
                            selectedTextBox.Text = selectedTextBox.Text.Insert(caretPosition, newText);
                        }

                        // Set the cursor position to the end of the newly inserted text
                        selectedTextBox.CaretIndex = caretPosition + newText.Length;
                    }
                    else
                    {
                        //The current length is already at the maximum, the cursor will remain at the end of the existing text
                        selectedTextBox.CaretIndex = selectedTextBox.Text.Length;
                    }

            // Focus goes back to the box because clicking a button can take it away, and the next
            // key press must still reach the box.
            selectedTextBox.Focus();
        }


        /// <summary>
        /// Deletes the selection if there is one, otherwise the character before the caret, and
        /// keeps the caret where the user expects it. It uses selectedTextBox without a null check.
        /// </summary>
        private void cmdDel_Click(object sender, RoutedEventArgs e)
        {

            // Assigning SelectedText removes the selection, and the stored start becomes the
            // caret, so "12|34|5" with "34" selected gives "125" with the caret after "2".
            if (selectedTextBox.SelectionLength > 0)
            {
                // Store the current index where the cursor is
                int currentCursorPosition = selectedTextBox.SelectionStart;

                // Clear the selected text
                selectedTextBox.SelectedText = string.Empty;

                // Set the cursor position back to the stored index
                selectedTextBox.CaretIndex = currentCursorPosition;

                // Ensure the textBox retains focus
                selectedTextBox.Focus();
            }
            else
            {
                // If no text is selected, delete the character before the cursor
                if (selectedTextBox.Text.Length > 0 && selectedTextBox.CaretIndex > 0)
                {
                    // Rebuilding Text moves the caret, so its old index is saved first: "123" with
                    // the caret at 3 becomes "12" with the caret at 2.
                    int cursorIndex = selectedTextBox.CaretIndex;

                    // Delete the character before the current cursor position
                    selectedTextBox.Text = selectedTextBox.Text.Substring(0, cursorIndex - 1) + selectedTextBox.Text.Substring(cursorIndex);

                    // Move the cursor back one position
                    selectedTextBox.CaretIndex = cursorIndex - 1;

                    // Ensure the textBox retains focus
                    selectedTextBox.Focus();
                }
                else if (selectedTextBox.Text.Length == 0 && selectedTextBox.CaretIndex == 0)
                {
                    // If the text is empty and the cursor is at the start, keep the cursor at the start
                    selectedTextBox.CaretIndex = 0;

                    // Ensure the textBox retains focus
                    selectedTextBox.Focus();
                }
            }

            // Ensure focus is on the TextBox after the delete operation
            selectedTextBox.CaretIndex = selectedTextBox.CaretIndex;
            // Focus is restored on every path, including when the caret is at 0 with text present
            // and nothing is deleted.
            selectedTextBox.Focus();
        }

        /// <summary>
        /// Empties the focused box completely, whatever is selected, and resets the sign flag; the
        /// Delete key calls this too.
        /// </summary>
        private void cmdCe_Click(object sender, RoutedEventArgs e)
        {
            if (selectedTextBox != null)
            {

                if (selectedTextBox.SelectionLength > 0)
                {
                    selectedTextBox.SelectedText = string.Empty;
                }
                // Clear removes all text, so the selection removal above changes nothing in the
                // final result.
                selectedTextBox.Clear();
                // Kept in step with the box: after a clear the value is no longer negative.
                isNegative = false;
                selectedTextBox.CaretIndex = 0;
                selectedTextBox.Focus();
            }
        }

        /// <summary>
        /// Toggles a leading minus on the focused box after removing any selection, then puts the
        /// caret at the end. "12" becomes "-12", "-12" becomes "12", and an empty box becomes "-".
        /// </summary>
        private void cmdSign_Click(object sender, RoutedEventArgs e)
        {
            if (selectedTextBox != null)
            {

                // Check if there is selected text
                if (selectedTextBox.SelectionLength > 0)
                {
                    // Remove the selected text
                    selectedTextBox.SelectedText = string.Empty;
                }

                // Get the current cursor position
                int caretPosition = selectedTextBox.CaretIndex;

                // Toggle the sign of the text
                if (string.IsNullOrEmpty(selectedTextBox.Text))
                {
                    selectedTextBox.Text = "-";
                    isNegative = true;
                }
                else
                {
                    // Only a leading minus is treated as the sign; the first character is dropped
                    // to remove it.
                    if (selectedTextBox.Text.StartsWith("-"))
                    {
                        selectedTextBox.Text = selectedTextBox.Text.Substring(1);
                        isNegative = false;
                    }
                    else
                    {
                        // The minus is always added at the front, whatever the caret position.
                        selectedTextBox.Text = "-" + selectedTextBox.Text;
                        isNegative = true;
                    }
                }

                // Update the caret position after adding or removing the sign
                selectedTextBox.CaretIndex = selectedTextBox.Text.Length;

                selectedTextBox.Focus();
            }
        }
        /// <summary>
        /// Adds a decimal point at the caret, at most once, after removing any selection. The point
        /// and decimal keys in DEC modes call this too.
        /// </summary>
        private void cmdTen_Click(object sender, RoutedEventArgs e)
        {
            
            if (selectedTextBox != null)
            {
                // Check if there is selected text
                if (selectedTextBox.SelectionLength > 0)
                {
                    // Remove the selected text
                    selectedTextBox.SelectedText = string.Empty;
                }

                // Get the current cursor position
                int caretPosition = selectedTextBox.CaretIndex;

                // Check if the dot does not already exist in the text
                if (!string.IsNullOrEmpty(selectedTextBox.Text))
                {
                    // A point is inserted only if none exists: "125" with the caret at 1 becomes
                    // "1.25" with the caret at 2; "1.25" stays unchanged.
                    if (!selectedTextBox.Text.Contains("."))
                    {
                        // Insert the dot at the correct position within the text
                        selectedTextBox.Text = selectedTextBox.Text.Substring(0, caretPosition) + "." + selectedTextBox.Text.Substring(caretPosition);

                        // Update the caret position after adding the dot
                        selectedTextBox.CaretIndex = caretPosition + 1;
                    }
                }
                else
                {
                    // An empty box gets a leading zero, so the first press gives "0." with the
                    // caret after the point.
                    selectedTextBox.Text = "0.";
                    selectedTextBox.CaretIndex = 2;
                }

                selectedTextBox.Focus();
            }
        }

       
        /// <summary>
        /// In TIME mode, checks both boxes and moves editing between minutes and seconds, padding a
        /// one-digit entry to two digits as it leaves the box.
        /// </summary>
        private void cmdConvert_Click(object sender, RoutedEventArgs e)
        {


            // Empty boxes are treated as zero before validation, so an empty pair becomes "00" and
            // "00".
            if (string.IsNullOrEmpty(TextMin.Text))
            {
                TextMin.Text = "00";
                TextSec.Focus();
            }

            if (string.IsNullOrEmpty(TextSec.Text))
            {
                TextSec.Text = "00";
                TextSec.Focus();
            }

            bool isMinValid = false;
            bool isSecValid = false;
            // Parse the value in TextBox1
            short minValue;
            // Minutes are valid as "--" or as a whole number from 0 to 99.
            isMinValid = TextMin.Text == "--" || (short.TryParse(TextMin.Text, out minValue) && minValue >= 0 && minValue <= 99);

            // Parse the value in TextBox2
            short secValue;
            // Seconds are valid as "--" or as a whole number from 0 to 59.
            isSecValid = TextSec.Text == "--" || (short.TryParse(TextSec.Text, out secValue) && secValue >= 0 && secValue <= 59);

            // Check if both values are within valid ranges
            if (!isMinValid || !isSecValid)
            {
                // Display error message in a MessageBox
                MessageBox.Show(WpfTenkey.Resources.tenKeyMsg00, dataInfor.Title);

                // Set focus back to the invalid TextBox and select the text
                if (!isMinValid)
                {
                    // Minutes are checked first, so when both boxes are wrong only TextMin is
                    // selected.
                    TextMin.SelectAll();
                }
                else if (!isSecValid)
                {
                    TextSec.SelectAll();
                }
                return;
            }

            // The direction follows isTextBox1Focused, not the box that actually has focus.
            if (isTextBox1Focused)
            {
                // Move to TextBox2 from TextBox1
                TextMin.SelectAll();
                // Padding applies only to numbers below 10: "5" becomes "05", while "--" fails the
                // parse and stays as it is.
                if (int.TryParse(TextMin.Text, out int minute))
                {
                    if (minute < 10)
                    {
                        TextMin.Text = minute.ToString("D2");
                    }
                }
                TextSec.Focus();
                TextSec.SelectAll();
            }
            else
            {
                // Move back to TextBox1 from TextBox2
                TextSec.SelectAll();
                // Same padding for seconds before focus returns to the minutes box: "7" becomes
                // "07".
                if (int.TryParse(TextSec.Text, out int second))
                {
                    if (second < 10)
                    {
                        TextSec.Text = second.ToString("D2");
                    }
                }
                // Focusing TextMin makes it selectedTextBox again through Textbox_GotFocus, so the
                // keypad buttons follow the switch.
                TextMin.Focus();
                TextMin.SelectAll();
            }

            // Toggle the state of focus
            isTextBox1Focused = !isTextBox1Focused;

        }

        /// <summary>
        /// Main keyboard filter for the input boxes. Keys IsValidKey rejects are swallowed, digits
        /// pass through to normal text input, and the switch maps the other keys to sign, point,
        /// hex letters, clear, cancel and OK.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // With no recorded box the event is left alone and no filtering happens.
            if (selectedTextBox == null) return;

            // Attaches the length limiter to the focused box, so typed digits are checked against
            // the mode's maximum before they are inserted.
            selectedTextBox.PreviewTextInput += TextSetDisp_PreviewTextInput;

            //IME is not currently used, so actively handle change. 
            //It is a process that is dependent on the textbox in a time operation.
            //==============
            if (!IsValidKey(e.Key))
            {
                // Rejected keys are marked handled so the TextBox never sees them.
                e.Handled = true;
                return;
            }
            //==============

            int maxLength = 0;

            //==================

            if (selectedTextBox.Text.Length > maxLength && (e.Key >= Key.D0 && e.Key <= Key.D9 || e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9 || e.Key >= Key.A && e.Key <= Key.F))
            {
                // Any selection is deleted before a digit or hex letter key is processed. Because maxLength is 0,
                // this happens whenever the box has text. It lets a full, selected box be retyped,
                // since the length check in PreviewTextInput then sees the shorter text.
                if (selectedTextBox.SelectionLength > 0)
                {
                    selectedTextBox.SelectedText = "";
                    // The caret is set where the removed selection started.
                    selectedTextBox.CaretIndex = selectedTextBox.SelectionStart + "".Length;
                    selectedTextBox.SelectionLength = 0;
                }
            }
            //==================

            // Handle valid numeric keys and other keys
            if (e.Key >= Key.D0 && e.Key <= Key.D9 || e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
            {
                // Digits are left unhandled so the TextBox inserts them, after
                // TextSetDisp_PreviewTextInput has checked the length.
                e.Handled = false;
                return;
            }

            // Every branch except Back, Left, Right and the modifier group marks the key handled,
            // so the TextBox itself never receives these keys.
            switch (e.Key)
            {
                case Key.Add:
                    // Plus is ignored in TIME and hex modes. In decimal modes it makes the value
                    // positive by removing every minus and moving the caret back one place, not
                    // below 0.
                    if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.TIME || _dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX || _dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX_Unit32)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        // 检查文本中是否有负号
                        if (selectedTextBox.Text.Contains("-"))
                        {
                            // The caret is saved before Text is replaced, because the assignment
                            // resets it.
                            int cursorIndex = selectedTextBox.SelectionStart; // TextBox内部光标的位置信息
                            selectedTextBox.Text = selectedTextBox.Text.Replace("-", "");
                            // 减少光标位置，因为删除了负号
                            cursorIndex--;
                            if (cursorIndex < 0)
                            {
                                cursorIndex = 0; // 确保光标索引不会小于0
                            }
                            selectedTextBox.Select(cursorIndex, 0); // 重置光标位置
                        }
                        e.Handled = true;
                    }
                    break;
                case Key.Subtract:
                    // Minus is ignored in hex modes and means "unset" in TIME mode, where the
                    // focused time box is set to "--".
                    if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX || _dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX_Unit32)
                    {
                        e.Handled = true;
                    }
                    else if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.TIME)
                    {
                        // Same behaviour as the "--" button, which marks the focused time box as
                        // unset.
                        if (selectedTextBox == this.TextMin)
                        {
                            this.TextMin.Focus();
                            this.TextMin.Text = "--";
                            this.TextMin.SelectAll();
                        }
                        else if (selectedTextBox == this.TextSec)
                        {
                            this.TextSec.Focus();
                            this.TextSec.Text = "--";
                            this.TextSec.SelectAll();
                        }
                    }
                    else
                    {
                        //切换正负数
                        if (!selectedTextBox.Text.Contains("-") && dataInfor.LowLimit < 0)
                        {
                            // When negatives are allowed and there is no minus yet, the selection
                            // is removed and a minus is added at the front: "12" with the caret at
                            // 2 becomes "-12" with the caret at 3.
                            int cursorIndex = selectedTextBox.SelectionStart; // TextBox内部光标的位置信息
                            selectedTextBox.Text = selectedTextBox.Text.Remove(selectedTextBox.SelectionStart, selectedTextBox.SelectionLength);
                            selectedTextBox.Text = "-" + selectedTextBox.Text;
                            // 增加光标位置，因为插入了负号
                            cursorIndex++;
                            selectedTextBox.Select(cursorIndex, 0); // 重置光标位置
                        }
                        else
                        {
                            // Otherwise, including when LowLimit is not negative, the selection is
                            // removed along with any minus, and the caret moves back one place but
                            // not below 0.
                            int cursorIndex = selectedTextBox.SelectionStart; // TextBox内部光标的位置信息
                            selectedTextBox.Text = selectedTextBox.Text.Remove(selectedTextBox.SelectionStart, selectedTextBox.SelectionLength);
                            selectedTextBox.Text = selectedTextBox.Text.Replace("-", "");
                            // 减少光标位置，因为删除了负号
                            cursorIndex--;
                            if (cursorIndex < 0)
                            {
                                cursorIndex = 0; // 确保光标索引不会小于0
                            }
                            selectedTextBox.Select(cursorIndex, 0); // 重置光标位置
                        }
                        e.Handled = true;

                    }
                    break;
                case Key.Decimal:
                case Key.OemPeriod:
                    // Point keys are ignored in TIME and hex modes; in decimal modes they go
                    // through the same logic as the point button.
                    if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.TIME || _dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX || _dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX_Unit32)
                    {
                        e.Handled = true;
                    }
                    else
                        this.cmdTen_Click(sender, e);
                    // Marked handled in every mode so the TextBox never inserts its own period.
                    e.Handled = true;
                    break;
                case Key.A:
                case Key.B:
                case Key.C:
                case Key.D:
                case Key.E:
                case Key.F:
                    // Letter keys are written by hand as upper case, so a hex box holds only
                    // digits and A to F.
                    if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX)
                    {
                        string keyText = e.Key.ToString();
                        char keyChar = char.ToUpper(keyText[0]);
                        if (selectedTextBox != null)
                        {
                            // HEX allows four characters; a full box ignores further letters, even
                            // when text is selected.
                            if (selectedTextBox.Text.Length >= 4)
                            {
                                e.Handled = true;
                                return;
                            }

                            if (selectedTextBox.SelectionLength > 0)
                            {
                                selectedTextBox.SelectedText = keyChar.ToString();
                            }
                            else
                            {
                                // Without a selection the letter is appended at the end, not at
                                // the caret, and the caret then moves to the end.
                                selectedTextBox.Text += keyChar.ToString();
                            }
                            selectedTextBox.CaretIndex = selectedTextBox.Text.Length;

                            e.Handled = true;
                        }
                    }
                    else if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX_Unit32)
                    {
                        string keyText = e.Key.ToString();
                        char keyChar = char.ToUpper(keyText[0]);
                        if (selectedTextBox != null)
                        {
                            // HEX_Unit32 applies the same rule with a limit of eight characters.
                            if (selectedTextBox.Text.Length >= 8)
                            {
                                e.Handled = true;
                                return;
                            }

                            if (selectedTextBox.SelectionLength > 0)
                            {
                                selectedTextBox.SelectedText = keyChar.ToString();
                            }
                            else
                            {
                                selectedTextBox.Text += keyChar.ToString();
                            }
                            selectedTextBox.CaretIndex = selectedTextBox.Text.Length;

                            e.Handled = true;
                        }
                    }
                    else
                    {
                        e.Handled = true;
                    }
                    break;
                case Key.Delete:
                    // Delete clears the whole box instead of a single character.
                    cmdCe_Click(sender, e);
                    e.Handled = true;
                    break;
                // Backspace, Left and Right are left unhandled so the TextBox does its own editing
                // and caret movement.
                case Key.Back:
                    break;
                case Key.Left:
                case Key.Right:
                    break;
                // Escape cancels the dialog the same way the Cancel button does.
                case Key.Escape:
                    cmdCancel_Click(sender, e);
                    e.Handled = true;
                    break;
                // Enter confirms through the same path as the OK button.
                case Key.Enter:
                    cmdOK_Click(sender, e);
                    e.Handled = true;
                    break;
                case Key.Tab:
                case Key.LeftShift:
                case Key.RightShift:
                case Key.LeftCtrl:
                case Key.RightCtrl:
                case Key.LeftAlt:
                case Key.RightAlt:
                    break;
                // Any other key that passed IsValidKey, which in HEX mode can be any key not
                // rejected there, is swallowed here.
                default:
                    e.Handled = true;
                    break;
            }

        }

        /// <summary>
        /// Builds a text value for the mode, parses it, scales decimal values by DecimalPoint,
        /// checks the range, then either closes with the result or reports an error. The text and
        /// the number are both passed to CheckRange.
        /// </summary>
        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            double doubleValue;
            bool success;
            string TxtValue = "";

            bool valuechanged = false;
            bool notinputevent = false;

            // An empty TextSetDisp outside TIME mode means "keep the current value", so the stored
            // value is used instead.
            if (string.IsNullOrWhiteSpace(TextSetDisp.Text) && _dispMpde != TenKeyLibrary.TenKey.EDispMode.TIME)
            {
                if (dataInfor.DecimalPoint > 0)
                {
                    // The stored value is a scaled integer: a CurrentValue of 1234 with
                    // DecimalPoint 2 gives "12.34", which the scaling below turns back into 1234.
                    TxtValue = (dataInfor.CurrentValue / Math.Pow(10, dataInfor.DecimalPoint)).ToString();
                }
                else
                {
                    TxtValue = (dataInfor.CurrentValue).ToString();
                }
            }
            else
            {
                // In decimal modes the typed text is used as it stands; culture-aware parsing
                // happens below.
                if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.DEC || _dispMpde == TenKeyLibrary.TenKey.EDispMode.DEC_Unit32)
                {
                    TxtValue = (TextSetDisp.Text);
                }

                if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX || _dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX_Unit32)
                {
                    // Surrounding blanks are trimmed and letters made upper case before parsing,
                    // and the normalised text is written back to the box.
                    string hexString = TextSetDisp.Text.Trim().ToUpper();
                    // A valid hex string becomes its decimal form: "ff" turns into 255 and
                    // TxtValue "255". Invalid text only shows the message here.
                    if (uint.TryParse(hexString, NumberStyles.HexNumber, null, out uint validHexValue))
                    {
                        TxtValue = validHexValue.ToString();
                        TextSetDisp.Text = hexString;
                    }
                    else
                    {
                        MessageBox.Show(WpfTenkey.Resources.tenKeyMsg00, dataInfor.Title);
                    }
                }
                else if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.TIME)
                {
                    // The two time boxes become one total in seconds; "--" in both means unset,
                    // and "--" in only one counts as zero.
                    string MinValue = TextMin.Text;
                    string SecValue = TextSec.Text;
                    double HourDisp = 0;
                    double MinDisp = 0;

                    // 检查是否两个文本框都被设置为"--"
                    if (MinValue == "--" && SecValue == "--")
                    {
                        // -1 is the same marker for unset that the Loaded handler shows as "--".
                        TxtValue = "-1";  // 设置 TxtValue 为 "-1"
                    }
                    else
                    {
                        // 解析和验证分钟和秒钟的值
                        if (MinValue != "--" && double.TryParse(MinValue, out HourDisp))
                        {
                            // Minutes above 99 or below 0 stop the OK without closing.
                            if (HourDisp < 0 || HourDisp > 99)
                            {
                                MessageBox.Show(WpfTenkey.Resources.tenKeyMsg00, dataInfor.Title);
                                TextMin.SelectAll();
                                return;  // 验证失败
                            }
                        }
                        else if (MinValue == "--")
                        {
                            // A single "--" counts as zero minutes, so "--" and "30" give 30
                            // seconds.
                            HourDisp = 0;
                        }

                        if (SecValue != "--" && double.TryParse(SecValue, out MinDisp))
                        {
                            if (MinDisp < 0 || MinDisp > 59)
                            {
                                MessageBox.Show(WpfTenkey.Resources.tenKeyMsg00, dataInfor.Title);
                                TextSec.SelectAll();
                                return;  // 验证失败
                            }
                        }
                        else if (SecValue == "--")
                        {
                            // A single "--" in seconds counts as zero; with the minutes this gives
                            // minutes * 60 + seconds, so "02" and "05" give 125.
                            MinDisp = 0;
                        }

                        // 计算总秒数并赋值给 TxtValue
                        TxtValue = ((HourDisp * 60) + MinDisp).ToString();
                    }
                }

            }

            // The point key always inserts a period, so the invariant culture is tried first.
            // CurrentCulture is used when that fails.
            success = double.TryParse(TxtValue, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue) || double.TryParse(TxtValue, out doubleValue);

            // On a failed parse the value falls back to 0 and the message is shown, but execution
            // continues to the range check.
            if (success == false)
            {
                doubleValue = 0;

                MessageBox.Show(WpfTenkey.Resources.tenKeyMsg00, dataInfor.Title);
            }
            else
            {
                // The comparison is textual: "12.34" differs from a stored 1234, while "1234"
                // typed for a stored 1234 is equal.
                valuechanged = TxtValue != dataInfor.CurrentValue.ToString();
                // With decimal places the text always needs scaling, so this flag covers the equal
                // case. When DecimalPoint is 0 the factor is 1, so skipping the scaling for an
                // unchanged value loses nothing.
                notinputevent = dataInfor.DecimalPoint > 0 && TxtValue == dataInfor.CurrentValue.ToString();
                if (valuechanged || notinputevent)
                {
                    // Only decimal modes are scaled; hex and TIME values are already whole
                    // numbers.
                    if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.DEC || _dispMpde == TenKeyLibrary.TenKey.EDispMode.DEC_Unit32)
                    {
                        // The decimal text becomes the stored scaled integer: 12.34 with
                        // DecimalPoint 2 becomes 1234, and 1.5 with DecimalPoint 1 becomes 15.
                        doubleValue = doubleValue * Math.Pow(10, dataInfor.DecimalPoint);
                        //Round to whole numbers only if decimals are 2 or more
                        if (dataInfor.DecimalPoint >= 2)
                        {
                            // Rounding removes the small error binary doubles can leave in a
                            // product such as 12.34 * 100, so the stored value comes out as 1234;
                            // one decimal place is not rounded.
                            doubleValue = Math.Round(doubleValue);
                        }
                    }
                }
            }

            // The range check gets both the text and the scaled number; only a value that passes
            // is stored and published.
            if (dataInfor.CheckRange(TxtValue, doubleValue))
            {
                // NewValue is written into the shared dataInfor before the event is raised, so
                // subscribers read it from the arguments.
                TenKeyLibrary.TenKey.SettingChangeEventArgs key = new TenKeyLibrary.TenKey.SettingChangeEventArgs();
                dataInfor.NewValue = doubleValue;
                key.dataInfor = dataInfor;
                key.ResultOk = true;
                OnValueChanged(key);
                allowClose = true;
                // Setting DialogResult is allowed only on a window shown with ShowDialog, and
                // otherwise throws InvalidOperationException.
                DialogResult = true;
                this.Close();
            }
            else
            {
                // On failure the dialog stays open and the last focused box is selected for
                // another try.
                MessageBox.Show(WpfTenkey.Resources.tenKeyMsg00, dataInfor.Title);
                selectedTextBox.Focus();
                selectedTextBox.SelectAll();
            }
        }
        /// <summary>
        /// Closes without raising SettingChanged, so dataInfor.NewValue is left unchanged by this
        /// dialog.
        /// </summary>
        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false ends a ShowDialog call with a false result.
            DialogResult = false;

            this.Close();
        }

        /// <summary>
        /// Blocks typed text once the focused box has reached the mode's maximum length;
        /// PreviewKeyDown deletes a selection first, so a fully selected box can still be retyped.
        /// </summary>
        private void TextSetDisp_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The limits are written inline below: HEX_Unit32 8, DEC_Unit32 10, TIME 2, DEC 7, HEX
            // 4.
            int maxLength = 0;     
            // The two Unit32 checks are separate ifs; the chain below does not match them.
            if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX_Unit32)
            {
                if (selectedTextBox.Text.Length >= 8)
                {
                    e.Handled = true;
                }
            }
            if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.DEC_Unit32)
            {
                if (selectedTextBox.Text.Length >= 10)
                {
                    e.Handled = true;
                }
            }
            // A time box takes at most two characters, which matches the 0..99 and 0..59 ranges
            // checked on LostFocus and Convert.
            if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.TIME)
            {
                if (selectedTextBox.Text.Length >= 2)
                {
                    e.Handled = true;
                }
            }
            else if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.DEC)
            {
                if (selectedTextBox.Text.Length >= 7)
                {
                    e.Handled = true;
                }
            }
            else if (_dispMpde == TenKeyLibrary.TenKey.EDispMode.HEX)
            {
                if (selectedTextBox.Text.Length >= 4)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Double-clicking selects the whole text of the recorded box so the next entry replaces
        /// it.
        /// </summary>
        private void TextBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            selectedTextBox.SelectAll();
        }
    }
}
