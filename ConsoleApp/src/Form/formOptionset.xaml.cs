/*
 * Lets the user view and change the output type and the two option slots of one connected device,
 * and shows the choice as a model code and option text. LoadOptionData decodes two bit-mask
 * registers of the selected device, plus its Out1Type and Out2Type values, from _task.ItemCommon
 * into radio-button states, and make_inform turns the checked buttons back into the model string.
 * On confirm, Setopset and Settypesub encode the buttons back into those registers and Out1Type,
 * and the task is then asked to re-read the device. The combo box switches devices, with
 * DataLoadingFlg making the handler ignore one programmatic SelectionChanged, and closing only
 * hides the window unless _task._bCloseFlag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Windows.Media.Media3D;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Security.Cryptography;

namespace ConsoleApp.Form
{
    /// <summary>
    /// formOptionset.xaml の相互作用ロジック
    /// </summary>
    public partial class formOptionset : Window
    {
        //--------------------
        //　Publicメンバ変数
        //--------------------
        /// <summary>親画面のタスクプロパティ</summary>   
        public TaskMgr _task;
        //--------------------
        // Privateメンバ変数
        //--------------------
        /// <summary>フォーム表示完了フラグ</summary>   
        private bool _bInitFlag = false;
        /// <summary>キャンセルフラグ</summary>   
        private bool _bCancelFlag = false;
        /// <summary>データ読込中フラグ</summary>   
        private bool DataLoadingFlg = true;
        /// <summary>モデルコード保存用</summary>   
        private string modelText;
        /// <summary>RS485ﾃﾞﾊﾞｲｽ番号</summary>   
        private ushort instrument;

        //--------------------
        //　Publicプロパティ
        //--------------------
        /// <summary>キャンセルフラグ</summary>   
        public bool CancelFlag { get { return _bCancelFlag; } }

        //--------------------
        // Privateメンバ変数
        //--------------------
        /// <summary>プロパティから読取った機器情報保持Temp</summary>   
        private string[] Outputstr = new string[9] { "R", "M", "M", "M", "V", "1", "2", "3", "C" };
        //Option Option機能保持Temp
        StateMgr Optioncheckflag1 = new StateMgr();
        /// <summary>
        /// Optioncheckflag1 holds the EOPUSE register value and Optioncheckflag2 the ESETTYPE value
        /// of the current device; LoadOptionData overwrites both at its start.
        /// </summary>
        StateMgr Optioncheckflag2 = new StateMgr();
        StateMgr OptioncheckOutput = new StateMgr();
        //--------------------
        // コンストラクタ
        //--------------------
        /// <summary>
        /// フォームの初期化
        /// </summary>
        public formOptionset(TaskMgr task,ushort instrumentIndex)
        {
            this.FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");

            InitializeComponent();
            _task = task;
            _bCancelFlag = false;
            // instrument must be set before LoadOptionData, which builds every register key from
            // it.
            instrument = instrumentIndex;
            //Option PV詳細設定内容読込
            LoadOptionData();

            //Onlineｽﾃｰﾀｽ = オフラインの場合は操作ボタン無効
            SetEnable();
            this.ResizeMode = ResizeMode.CanMinimize;

            InstrumentNoCbx.Items.Clear();

            // Distinct and OrderBy give one entry per device number in ascending order, e.g.
            // connections 3, 1, 3 list as 1 then 3; each entry is the resource prefix plus the
            // number, which DeviceCbxSelectionChanged strips off again.
            List<ushort> items = _task.ItemArr.ConnectItemArr.Distinct().OrderBy(x => x).ToList();

            for (int i = 0; i < items.Count(); i++)
            {
                InstrumentNoCbx.Items.Add(Properties.Resources.MainForm_024 + items[i].ToString());
            }

            // The flag stays set while this form's device is selected, so the resulting SelectionChanged does
            // not load a second time.
            DataLoadingFlg = true;
            InstrumentNoCbx.SelectedItem = Properties.Resources.MainForm_024 + instrument.ToString();
            DataLoadingFlg = false;

            // With the license flag the device selector row is shown, every group box moves down
            // 43 units (7 to 50, 86 to 129, 264 to 307) and the window grows by 50 units;
            // Option2Grb always starts at the same top as InfoGrb, and the button margins match in
            // both layouts.
            if (_task.LicenseFlgInfo.License == true)
            {
                borderDevice.Visibility = Visibility.Visible;
                InfoGrb.Margin = new Thickness(5, 50, 0, 0);
                Out1Grb.Margin = new Thickness(5, 129, 0, 0);
                Option1Grb.Margin = new Thickness(5, 307, 0, 0);
                Option2Grb.Margin = new Thickness(435, 50, 0, 0);
                btnChange.Margin = new Thickness(58, 5, 0, 0);
                btnExit.Margin = new Thickness(108, 5, 0, 0);
                this.Height = 578;
            }
            else
            {
                borderDevice.Visibility = Visibility.Collapsed;
                InfoGrb.Margin = new Thickness(5, 7, 0, 0);
                Out1Grb.Margin = new Thickness(5, 86, 0, 0);
                Option1Grb.Margin = new Thickness(5, 264, 0, 0);
                Option2Grb.Margin = new Thickness(435, 7, 0, 0);
                btnChange.Margin = new Thickness(58, 5, 0, 0);
                btnExit.Margin = new Thickness(108, 5, 0, 0);
                this.Height = 528;
            }

        }

        /// <summary>
        /// デバイスNo.につき
        /// </summary>
        /// <param name="instrumentIndex"></param>
        public void UpdateDataWhenChangeInstrumentNo(ushort instrumentIndex)
        {
            // Reloads the buttons for another device without rebuilding the combo box or
            // re-running SetEnable; DeviceCbxSelectionChanged calls it.
            _bCancelFlag = false;
            instrument = instrumentIndex;
            //Option PV詳細設定内容読込
            LoadOptionData();
        }

        /// <summary>
        /// Rebuilds the device list from the current connections, selects instrumentIndex, reloads
        /// the data and reapplies the online state. The handler clears DataLoadingFlg on the first
        /// SelectionChanged it swallows: if a device was selected, resetting to -1 raises that
        /// event, so the selection set below reaches the handler and loads the device there as well
        /// as in the LoadOptionData call that follows.
        /// </summary>
        public void UpdateOptionData(ushort instrumentIndex)
        {
            _bCancelFlag = false;
            DataLoadingFlg = true;

            if (InstrumentNoCbx.Items.Count > 0)
            {
                InstrumentNoCbx.SelectedIndex = -1;
                InstrumentNoCbx.Items.Clear();
            }

            List<ushort> items = _task.ItemArr.ConnectItemArr.Distinct().OrderBy(x => x).ToList();

            for (int i = 0; i < items.Count(); i++)
            {
                InstrumentNoCbx.Items.Add(Properties.Resources.MainForm_024 + items[i].ToString());
            }

            instrument = instrumentIndex;
            InstrumentNoCbx.SelectedItem = Properties.Resources.MainForm_024 + instrument.ToString();
            DataLoadingFlg = false;

            //Option PV詳細設定内容読込
            LoadOptionData();

            //Onlineｽﾃｰﾀｽ = オフラインの場合は操作ボタン無効
            SetEnable();

        }

        /// <summary>
        /// オフラインの場合ボタンを無効にする
        /// </summary>
        private void SetEnable()
        {
            //Onlineｽﾃｰﾀｽ = オフラインの場合は操作ボタン無効
            if ((int)_task.ControlDisplay.OnlineStat == 0)
            {
                // Only the group boxes and the change button are disabled; btnExit stays enabled
                // so the window can still be closed offline.
                InfoGrb.IsEnabled = false;
                Out1Grb.IsEnabled = false;
                Option1Grb.IsEnabled = false;
                Option2Grb.IsEnabled = false;
                btnChange.IsEnabled = false;
            }
            else
            {
                InfoGrb.IsEnabled = true;
                Out1Grb.IsEnabled = true;
                Option1Grb.IsEnabled = true;
                Option2Grb.IsEnabled = true;
                btnChange.IsEnabled = true;
            }
        }

        /// <summary>PV詳細設定内容読込</summary>
        private void LoadOptionData()
        {
            // Each register value is looked up by a key built from instrument and the register
            // address, so a different instrument reads that device's entries.
            string address = Common.GetDicKey(instrument, _task.add_EOPUSE);
            Optioncheckflag1.IntData = (int)_task.ItemCommon[address].Value;
            address = Common.GetDicKey(instrument, _task.add_ESETTYPE);
            Optioncheckflag2.IntData = (int)_task.ItemCommon[address].Value;

            //Option機能ﾘｽﾄ取得
            bool C5; bool W; bool A100; bool TA; bool EV2; bool EV3; bool O2; bool EA; bool P24;
            // EOPUSE bits: 4 C5, 5 W, 6 A100, 8 TA, 10 EV2, 11 EV3, the same bits Setopset writes
            // for these buttons.
            C5 = Optioncheckflag1.BitONCheck(1 << 4);
            W = Optioncheckflag1.BitONCheck(1 << 5);
            A100 = Optioncheckflag1.BitONCheck(1 << 6);
            TA = Optioncheckflag1.BitONCheck(1 << 8);
            EV2 = Optioncheckflag1.BitONCheck(1 << 10);
            EV3 = Optioncheckflag1.BitONCheck(1 << 11);

            // O2, EA and P24 come from ESETTYPE instead, bits 7, 14 and 15, which Settypesub
            // writes.
            O2 = Optioncheckflag2.BitONCheck(1 << 7);
            EA = Optioncheckflag2.BitONCheck(1 << 14);
            P24 = Optioncheckflag2.BitONCheck(1 << 15);

            //Output
            int ci = Convert.ToInt32(Optioncheckflag2.BitData[3]) + 2 * Convert.ToInt32(Optioncheckflag2.BitData[4]) + 4 * Convert.ToInt32(Optioncheckflag2.BitData[5]);

            // ci reads BitData entries 3, 4 and 5 of ESETTYPE as a three-bit number with entry 3
            // lowest: entries 3 and 4 set give 1 + 2 = 3 and select RdbOut05V, entry 5 alone gives
            // 4 and selects RdbOut15V. These are the combinations Settypesub adds with 1 << 3, 1
            // << 4 and 1 << 5; code 7 falls to default and shows RdbOutR.
            switch (ci)
            {
                case 0:
                    RdbOutR.IsChecked = true;
                    break;

                case 1:
                    // Code 1 covers three outputs told apart only by the separate Out1Type value:
                    // 0 RdbOutSSR, 1 RdbOut420, 2 RdbOut020. Any other value checks none of them,
                    // so whichever button was checked before stays checked.
                    long p1 = _task.ItemCommon[Common.GetDicKey(instrument, _task.add_Out1Type)].Value;
                    switch (p1)
                    {
                        case 0:
                            RdbOutSSR.IsChecked = true;
                            break;
                        case 1:
                            RdbOut420.IsChecked = true;
                            break;
                        case 2:
                            RdbOut020.IsChecked = true;
                            break;
                    }
                    break;

                case 2:
                    RdbOut01V.IsChecked = true;
                    break;

                case 3:
                    RdbOut05V.IsChecked = true;
                    break;

                case 4:
                    RdbOut15V.IsChecked = true;
                    break;

                case 5:
                    RdbOut010V.IsChecked = true;
                    break;

                case 6:
                    RdbOpenColector.IsChecked = true;
                    break;

                default:
                    RdbOutR.IsChecked = true;
                    break;
            }
            //Option1
            if (EV3)
            {
                // Option1 takes the first match in the order EV3, O2, EV2, P24, so a device with
                // both EV2 and EV3 bits set shows EV3.
                RdbOption1EV3.IsChecked = true;
            }
            else if (O2)
            {
                // Out2Type values 0, 1 and 2 all map to the one O2 button; any other value leaves
                // the Option1 check as it was.
                long p1 = _task.ItemCommon[Common.GetDicKey(instrument, _task.add_Out2Type)].Value;
                switch (p1)
                {
                    case 0:
                        RdbOption1O2.IsChecked = true;
                        break;
                    case 1:
                        RdbOption1O2.IsChecked = true;
                        break;
                    case 2:
                        RdbOption1O2.IsChecked = true;
                        break;
                }
            }
            else if (EV2)
            {
                RdbOption1EV2.IsChecked = true;
            }
            else if (P24)
            {
                RdbOption1P24.IsChecked = true;
            }
            else
            {
                RdbOption1none.IsChecked = true;
            }
            //Option2
            if (C5 & W)
            {
                // Option2 precedence is C5 with W, W alone, TA, EA, C5 alone, EI, then none. A100
                // only picks the 100A or 20A variant of the W-based buttons; e.g. EOPUSE bits 4, 5
                // and 6 set select RdbOption2CW5100A.
                if (A100)
                {
                    RdbOption2CW5100A.IsChecked = true;
                }
                else
                {
                    RdbOption2CW520A.IsChecked = true;
                }
            }
            else if (W)
            {
                if (A100)
                {
                    RdbOption2W100A.IsChecked = true;
                }
                else
                {
                    RdbOption2W20A.IsChecked = true;
                }
            }
            else if (TA)
            {
                // The TA range is BitData entries 12 and 13 of ESETTYPE with entry 12 weighted 1:
                // 0 RdbOption2TA420, 1 RdbOption2TA01, 3 RdbOption2TA010, matching what Settypesub
                // adds (nothing, 1 << 12, both bits). Code 2 checks nothing and keeps the previous
                // button.
                switch (Convert.ToInt32(Optioncheckflag2.BitData[12]) + 2 * Convert.ToInt32(Optioncheckflag2.BitData[13]))
                {
                    case 0:
                        RdbOption2TA420.IsChecked = true;
                        break;
                    case 1:
                        RdbOption2TA01.IsChecked = true;
                        break;
                    case 2:
                        break;
                    case 3:
                        RdbOption2TA010.IsChecked = true;
                        break;
                    default:
                        RdbOption2TA420.IsChecked = true;
                        break;
                }
            }
            else if (EA)
            {
                RdbOption2EA.IsChecked = true;
            }
            else if (C5)
            {
                RdbOption2C5.IsChecked = true;
            }
            else if ((bool)Optioncheckflag1.BitONCheck(1 << 0) & (bool)Optioncheckflag1.BitONCheck(1 << 1) & (bool)Optioncheckflag1.BitONCheck(1 << 2) & (bool)Optioncheckflag1.BitONCheck(1 << 3))
            {
                // EI needs EOPUSE bits 0 to 3 all set, the pattern Setopset writes only for
                // RdbOption2EI; EA, W and C5 set some of these bits but are tested earlier.
                RdbOption2EI.IsChecked = true;
            }
            else
            {
                RdbOption2none.IsChecked = true;
            }

            // make_inform is called directly because during the first load _bInitFlag is still
            // false and CheckRadioButtonChange skips it. modelText keeps the resulting code so
            // btnOptionChange can tell whether the user changed it; setting _bInitFlag afterwards
            // lets later button changes rebuild the text live.
            make_inform();
            modelText = TxbModel.Text;
            _bInitFlag = true;
        }

        /// <summary>Output1,Output2,Option2ｽｲｯﾁ変更</summary>
        private void RadioButtons_Click(object sender, EventArgs e)
        {
            // Rebuilds the text without the _bInitFlag check that CheckRadioButtonChange applies.
            make_inform();
        }

        private void CheckRadioButtonChange()
        {
            // Skips rebuilding until the first load has finished, so the IsChecked assignments
            // made while decoding that load do not rebuild the text from a half-set group of
            // buttons.
            if (_bInitFlag == true)
            {
                make_inform();
            }
        }


        /// <summary>Optionﾎﾞﾀﾝ押下時</summary>
        private void btnOptionChange(object sender, RoutedEventArgs e)
        {
            string addr;
            //Output1 Out1 Type 保存
            addr = Common.GetDicKey(instrument, _task.add_Out1Type);

            // A different model code means the output family or an option changed: both registers
            // are rewritten, then the task updates its option items and re-reads everything.
            // RdbOutSSR, RdbOut420 and RdbOut020 all give the letter M, so switching among them
            // leaves the code equal; the Out1Type comparisons below catch that case (stored 0, 1,
            // 2) and rewrite only ESETTYPE and Out1Type. If nothing differs, nothing is written.
            if (TxbModel.Text != modelText)
            {
                Setopset();
                Settypesub();
                _task.UpdateItemCommonWhenChangeOption(instrument);
                _task.UpdateItemCommon(instrument, "readall");
            }
            else if (RdbOutSSR.IsChecked == true && _task.ItemCommon[addr].Value != 0)
            {
                Settypesub();
                _task.UpdateItemCommon(instrument, "readall");
            }
            else if (RdbOut020.IsChecked == true && _task.ItemCommon[addr].Value != 2)
            {
                Settypesub();
                _task.UpdateItemCommon(instrument, "readall");
            }
            else if (RdbOut420.IsChecked == true && _task.ItemCommon[addr].Value != 1)
            {
                Settypesub();
                _task.UpdateItemCommon(instrument, "readall");
            }
            // The window is closed in every branch; FormClosing may turn this into hiding.
            this.Close();
        }

        /// <summary>
        /// Builds "ACS2" + output letter + "0M" + "-" + Option1 digit + Option2 character, plus the
        /// readable option list. Example: RdbOut420, RdbOption1EV2 and RdbOption2W20A give
        /// "ACS2M0M-13" and "EV2, W(20A)"; RdbOutR, RdbOption1none and RdbOption2C5 give
        /// "ACS2R0M-09" and just "C5".
        /// </summary>
        private void make_inform()
        {
            String Atype = "";
            String Option = "";

            //Output文面ﾌｫｰﾏｯﾄ
            Atype = "ACS2";


            if (RdbOutR.IsChecked == true)
            {
                Atype += "R";
            }
            else if (RdbOut01V.IsChecked == true)
            {
                Atype += "V";
            }
            else if (RdbOut05V.IsChecked == true)
            {
                Atype += "1";
            }
            else if (RdbOut15V.IsChecked == true)
            {
                Atype += "2";
            }
            else if (RdbOut010V.IsChecked == true)
            {
                Atype += "3";
            }
            else if (RdbOpenColector.IsChecked == true)
            {
                Atype += "C";
            }
            else   //RdbOutSSR,420,020のどれか
            {
                Atype += "M";
            }

            Atype += "0M";

            //Option1
            if (RdbOption1none.IsChecked == true)
            {
                Atype += "-0";
                Option = Option ?? "";
            }
            else if (RdbOption1EV2.IsChecked == true)
            {
                Atype += "-1";
                Option += "EV2";
            }
            else if (RdbOption1EV3.IsChecked == true)
            {
                Atype += "-2";
                Option += "EV3";
            }
            else if (RdbOption1O2.IsChecked == true)
            {
                Atype += "-3";
                Option += "O2(SSR/A)";
            }
            else if (RdbOption1P24.IsChecked == true)
            {
                Atype += "-4";
                Option += "P24";
            }

            // The separator goes in only when both an Option1 and an Option2 entry exist, so
            // neither half leaves a stray comma.
            if (Option != "")
            {
                if (RdbOption2none.IsChecked == false)
                {
                    Option += ", ";
                }
            }
            //Option2
            if (RdbOption2none.IsChecked == true)
            {
                Atype += "0";
                Option = Option ?? "";
            }
            else if (RdbOption2CW520A.IsChecked == true)
            {
                Atype += "1";
                Option += "C5W(20A)";
            }
            else if (RdbOption2CW5100A.IsChecked == true)
            {
                Atype += "2";
                Option += "C5W(100A)";
            }
            else if (RdbOption2W20A.IsChecked == true)
            {
                Atype += "3";
                Option += "W(20A)";
            }
            else if (RdbOption2W100A.IsChecked == true)
            {
                Atype += "4";
                Option += "W(100A)";
            }
            else if (RdbOption2TA420.IsChecked == true)
            {
                Atype += "5";
                Option += "TA(4-20mA)";
            }
            else if (RdbOption2TA01.IsChecked == true)
            {
                Atype += "6";
                Option += "TA(0-1V)";
            }
            else if (RdbOption2TA010.IsChecked == true)
            {
                Atype += "7";
                Option += "TA(0-10V)";
            }
            else if (RdbOption2EA.IsChecked == true)
            {
                Atype += "8";
                Option += "EA";
            }
            else if (RdbOption2C5.IsChecked == true)
            {
                Atype += "9";
                Option += "C5";
            }
            else if (RdbOption2EI.IsChecked == true)
            {
                Atype += "A";
                Option += "EI";
            }

            TxbModel.Text = Atype;
            TxbOption.Text = Option;
        }

        /// <summary>
        /// Builds the EOPUSE value; each branch adds distinct bits, so += acts as a bitwise OR.
        /// Example: RdbOption2W100A with RdbOption1EV3 gives 32 + 64 + 4 + 8 + 2048 = 2156. The
        /// value is stored in _task.ItemCommon for this device, then _task.GetOption is called for
        /// it.
        /// </summary>
        private void Setopset()
        {
            int Check = 0;
            string addr;
            //Option2
            if (RdbOption2EI.IsChecked == true)
            {
                Check += 1;
                Check += (1 << 1);
                Check += (1 << 2);
                Check += (1 << 3);
            }
            else
            {
                if (RdbOption2CW520A.IsChecked == true)
                {
                    Check += (1 << 4);
                    Check += (1 << 5);
                }
                else if (RdbOption2CW5100A.IsChecked == true)
                {
                    Check += (1 << 4);
                    Check += (1 << 5);
                    Check += (1 << 6);
                }
                else if (RdbOption2C5.IsChecked == true)
                {
                    Check += (1 << 4);
                    Check += 1;
                    Check += (1 << 1);
                }
                else
                {
                    if (RdbOption2W20A.IsChecked == true)
                    {
                        Check += (1 << 5);
                        Check += (1 << 2);
                        Check += (1 << 3);
                    }
                    else if (RdbOption2W100A.IsChecked == true)
                    {
                        Check += (1 << 5);
                        Check += (1 << 6);
                        Check += (1 << 2);
                        Check += (1 << 3);
                    }
                    else if (RdbOption2TA420.IsChecked == true || RdbOption2TA01.IsChecked == true || RdbOption2TA010.IsChecked == true)
                    {
                        Check += (1 << 8);
                        Check += 1 << 0;
                        Check += 1 << 1;
                    }
                    else if (RdbOption2EA.IsChecked == true)
                    {
                        Check += (1 << 2);
                        Check += (1 << 3);
                    }
                }
            }
            // Option1 bits go into EOPUSE except for O2, which adds nothing here; only Settypesub
            // stores it, in ESETTYPE.
            if (RdbOption1EV3.IsChecked == true)
            {
                Check += (1 << 11);
            }
            else if (RdbOption1EV2.IsChecked == true)
            {
                Check += (1 << 10);
            }
            else if (RdbOption1P24.IsChecked == true)
            {
                Check += 1 << 15;
            }

            //Option保存
            addr = Common.GetDicKey(instrument, _task.add_EOPUSE);
            _task.ItemCommon[addr].Value = Check;

            _task.GetOption(instrument);
        }

        /// <summary>
        /// Builds the ESETTYPE value from bits 0 and 1 (start value 3), the output code in bits 3
        /// to 5, the TA range in bits 12 and 13, and the O2, EA and P24 flags. Example: RdbOut010V,
        /// RdbOption2TA01 and RdbOption1O2 give 3 + 32 + 8 + 4096 + 128 = 4267. It also writes
        /// Out1Type and then calls _task.GetOption.
        /// </summary>
        private void Settypesub()
        {
            int Check = 3;  //PV1-3 常時ON
            string addr;

            //Output1
            if (RdbOutSSR.IsChecked == true)
            {
                // The three Out1 variants share bit 3 (code 1 in LoadOptionData); which one is
                // meant goes into Out1Type below.
                Check += (1 << 3);
            }
            else if (RdbOut420.IsChecked == true)
            {
                Check += (1 << 3);
            }
            else if (RdbOut020.IsChecked == true)
            {
                Check += (1 << 3);
            }
            else if (RdbOut01V.IsChecked == true)
            {
                Check += (1 << 4);
            }
            else if (RdbOut05V.IsChecked == true)
            {
                Check += (1 << 3);
                Check += (1 << 4);
            }
            else if (RdbOut15V.IsChecked == true)
            {
                Check += (1 << 5);
            }
            else if (RdbOut010V.IsChecked == true)
            {
                Check += (1 << 5);
                Check += (1 << 3);
            }
            else if (RdbOpenColector.IsChecked == true)
            {
                // 32 + 16 are bits 5 and 4, read back as code 6 (RdbOpenColector).
                Check += 32;
                Check += 16;
            }

            // RdbOption2TA420 adds no bit here, which LoadOptionData reads back as TA code 0.
            if (RdbOption2TA01.IsChecked == true)
            {
                Check += (1 << 12);
            }
            else if (RdbOption2TA010.IsChecked == true)
            {
                Check += (1 << 12);
                Check += (1 << 13);
            }

            if (RdbOption2EA.IsChecked == true)
            {
                Check += 1 << 14;
            }
            // P24 is set here as bit 15 and also in EOPUSE by Setopset; LoadOptionData reads it
            // only from this register.
            if (RdbOption1P24.IsChecked == true)
            {
                Check += 1 << 15;
            }
            if (RdbOption1O2.IsChecked == true)
            {
                Check += 1 << 7;
            }

            //属性保存
            addr = Common.GetDicKey(instrument, _task.add_ESETTYPE);
            _task.ItemCommon[addr].Value = Check;

            //出力1
            addr = Common.GetDicKey(instrument, _task.add_Out1Type);
            // Out1Type is written only for the three code-1 outputs; any other output leaves the
            // stored value as it was.
            if (RdbOutSSR.IsChecked == true)
            {
                _task.ItemCommon[addr].Value = 0;
            }
            else if (RdbOut020.IsChecked == true)
            {
                _task.ItemCommon[addr].Value = 2;
            }
            else if (RdbOut420.IsChecked == true)
            {
                _task.ItemCommon[addr].Value = 1;
            }

            _task.GetOption(instrument);
        }

        private void btnOptionExit(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every Checked handler of the output and option radio buttons forwards to
        /// CheckRadioButtonChange.
        /// </summary>
        private void OutRChecked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void OutSSRChecked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Out420Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Out020Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Out01Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Out05Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Out15Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Out010Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void OutOpenChecked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option1noneChecked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option1EV2Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option1EV3Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option1O2Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }
        private void Option1P24Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option2noneChecked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option2CW520AChecked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option2CW5100AChecked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option2W20AChecked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option2W100AChecked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option2TA420Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option2TA01Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option2TA010Checked(object sender, RoutedEventArgs e)
        {
            CheckRadioButtonChange();
        }

        private void Option2EAChecked(object sender, RoutedEventArgs e) => CheckRadioButtonChange();

        private void Option2C5Checked(object sender, RoutedEventArgs e) => CheckRadioButtonChange();

        private void Option2EIChecked(object sender, RoutedEventArgs e) => CheckRadioButtonChange();

        private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unless the task has set _bCloseFlag, closing is cancelled and the window is only
            // collapsed, so the instance and its state stay alive for UpdateOptionData to refresh.
            if (_task._bCloseFlag == false)
            {
                e.Cancel = true;
                this.Visibility = Visibility.Collapsed;
            }

        }

        private void DeviceCbxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the flag here means only the first SelectionChanged after it is set is
            // ignored.
            if (DataLoadingFlg)
            {
                DataLoadingFlg = false;
                return;
            }

            ushort slave_selected;
            // Removing the resource prefix from the item text leaves the number, e.g. prefix + "5"
            // gives device 5. With no selection, as after clearing, the first entry of
            // ConnectItemArr in its stored order is used, not the first listed item.
            string cbx_item = InstrumentNoCbx.SelectedItem?.ToString();
            if (!string.IsNullOrEmpty(cbx_item))
            {
                slave_selected = ushort.Parse(cbx_item.Replace(Properties.Resources.MainForm_024, ""));
            }
            else
            {
                slave_selected = _task.ItemArr.ConnectItemArr[0];
            }

            UpdateDataWhenChangeInstrumentNo(slave_selected);
        }
    }

}
