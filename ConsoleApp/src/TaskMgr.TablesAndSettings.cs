/// <summary>
/// 汎用伝送設置アプリソフト
/// フラグレジスタ参照パラメータ管理クラス
/// </summary>
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Resources;
using CommunityToolkit.Mvvm.ComponentModel;
using ConsoleApp.Properties;
using Microsoft.VisualBasic.FileIO;
using RJCP.IO.Ports;
using VelneRa;
using BrisaToDataBase;
using System.ComponentModel;
using Microsoft.VisualBasic;
using System.Reflection;
using ConsoleApp.ViewModel;
using System.IO;

namespace ConsoleApp
{
    //ASC2のパラメータ定義
    public partial class TaskMgr
    {
        /// <summary>
        /// オプチェック ソフトが書き込んだ最終バージョンを残す
        /// </summary>
        public void VersionHexFileReset()
        {
            try
            {
                // Builds ApplicationData, then three nested folders named by Common constants,
                // ending in the version folder that holds one subfolder per stored version.
                string FolderPath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Common.SHINKOLORBEVIO_FOLDER), Common.ConsoleApp_Vxx_FOLDER), Common.VersionFolder);
                if (!Directory.Exists(FolderPath))
                {
                    // Directory.CreateDirectory also creates any missing parent folders, so the
                    // whole chain under ApplicationData appears in this one call.
                    Directory.CreateDirectory(FolderPath);
                }

                // Both the version string and the hex file name must be set. Otherwise only the
                // base version folder is made and nothing is copied.
                if (UpdateVerNoStr != null && UpdateVerHexFile != null)
                {
                    //バージョン番号名のフォルダが存在しない場合は新規で作る。
                    string FolderPath2 = Path.Combine(FolderPath, UpdateVerNoStr);
                    // Each version string gets its own subfolder, so hex files from different
                    // versions sit side by side. For example, version "1.02" is stored under the
                    // version folder in a "1.02" subfolder.
                    if (!Directory.Exists(FolderPath2))
                    {
                        Directory.CreateDirectory(FolderPath2);
                    }

                    //Exeフォルダ下のソフトの機種番号のhexデータを対象
                    if (UpdateVerHexFile != null)
                    {
                        // The source is the exe folder, then "ACS2 Software", then the version
                        // string, then the hex file. If that file is missing, File.Copy throws and
                        // the empty catch below drops the error silently.
                        string SourcePath4 = Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACS2 Software"), UpdateVerNoStr), UpdateVerHexFile);
                        string copyPath4 = Path.Combine(FolderPath2, UpdateVerHexFile);
                        // Overwrite is true, so running this again for the same version replaces
                        // the stored copy instead of failing.
                        File.Copy(SourcePath4, copyPath4, true);
                    }
                }
            }

            catch (Exception)
            { }
        }

        /// <summary>
        /// バージョンファイル格納パス作成・アプリのとなりのバージョンファイル取得
        /// </summary>
        public void CreateVersionDatFile()
        {
            // Uses the same ApplicationData base as VersionHexFileReset but one level shallower.
            // The .dat file lives directly in the second constant folder, not in the version
            // folder.
            var FolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Common.SHINKOLORBEVIO_FOLDER);
            // Sets the shared fields VersionDatPath and VersionDatFilePath, which
            // VersionDataFileReset reads. This method must therefore run before
            // VersionDataFileReset is called on its own.
            VersionDatPath = Path.Combine(FolderPath, Common.ConsoleApp_Vxx_FOLDER);
            VersionDatFilePath = Path.Combine(VersionDatPath, "VersionInforACS2.dat");

            // Only a missing file triggers the copy from the app folder. An existing copy in
            // ApplicationData is kept as it is.
            if (!File.Exists(VersionDatFilePath))
            {
                VersionDataFileReset();
            }
        }

        /// <summary>
        /// Appフォルダからバージョンファイルを持ってくる
        /// </summary>
        public void VersionDataFileReset()
        {
            // Depends on VersionDatPath and VersionDatFilePath from CreateVersionDatFile. If they
            // are still null, Path.Combine or File.Copy throws and the catch shows the exception.
            try
            {
                string FolderPath = VersionDatPath;
                if (!File.Exists(FolderPath))
                {
                    // CreateDirectory leaves an existing folder unchanged, so reaching this line
                    // when the folder already exists does no harm.
                    Directory.CreateDirectory(FolderPath);
                }

                string SourcePath3 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VersionInforACS2.dat");
                string copyPath3 = VersionDatFilePath;
                // Overwrite is true, so calling this directly resets the ApplicationData copy to
                // the one shipped next to the exe and discards any changes in it.
                File.Copy(SourcePath3, copyPath3, true);
            }
            catch (Exception ex)
            {
                // Unlike VersionHexFileReset, a failure here is reported to the user with the full
                // exception text, including the stack trace.
                System.Windows.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// SIFコモンパラメータクラス作成
        /// </summary>
        public void MakeItemCommonInfoSIF()
        {
            // Any parse error, for example a non-numeric Max field, jumps to the empty catch.
            // Reading then stops at that row, ItemCommon_SIF keeps only the earlier rows, and
            // SIFModuleCount and SIFkmkCount keep their previous values.
            try
            {
                // The file is read from the exe folder. If it is missing, the app shows a message
                // and exits instead of running without SIF data.
                if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACS2_SIF.dat")))
                {
                    // i is both the dictionary key and the running row count, so keys follow row
                    // order from 0. For example, the third row is stored under key 2.
                    int i = 0;
                    using (TextFieldParser parser = new TextFieldParser(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACS2_SIF.dat")))
                    {
                        // Fields are split on commas only. TextFieldParser still handles quoted
                        // fields that contain commas.
                        parser.Delimiters = new string[] { "," };
                        // After the loop, the row stored under key 3 (the fourth row) supplies its
                        // Max value as SIFModuleCount. A file with fewer than four rows throws
                        // there and ends in the catch.
                        while (!parser.EndOfData)
                        {
                            // 1行読み込み、フィールドに分割する
                            string[] fields = parser.ReadFields();

                            //SIFコモンパラメータクラスをインスタンス化
                            ItemCommonInfoSIF item = new ItemCommonInfoSIF();

                            // Expected row layout is address, max, min, default, unit, data type.
                            // A row with fewer than six fields throws IndexOutOfRangeException.
                            item.Address = fields[0];                               //アドレス
                            // The product name comes from stripping "_SIF.dat" from the file name
                            // literal, which always gives "ACS2".
                            item.Product = "ACS2_SIF.dat".Replace("_SIF.dat", "");  //製品名
                            // ushort.Parse rejects negative values and values above 65535, so Max
                            // and Min must fit in 16 bits unsigned.
                            item.MaxValue = ushort.Parse(fields[1]);                //Max値
                            item.MinValue = ushort.Parse(fields[2]);                //Min値
                            // DefaultValue is parsed as uint, so it may exceed the ushort Max
                            // value. MakeDataSIFForMultiDevices truncates it for one address.
                            item.DefaultValue = uint.Parse(fields[3]);              //初期表示
                            item.Unit = fields[4];                                  //単位
                            item.DataType = ushort.Parse(fields[5]);                //データタイプ
                            // Value starts at the default. MakeDataSIFForMultiDevices copies this
                            // template value into every module.
                            item.Value = item.DefaultValue;                         //値 

                            // Dictionary.Add throws on an existing key. Calling this method a
                            // second time without clearing ItemCommon_SIF therefore fails on the
                            // first row and leaves through the catch.
                            ItemCommon_SIF.Add((ushort)i, item);
                            // After the last row, i equals the number of rows read, and that
                            // number becomes SIFkmkCount.
                            i++;
                        }
                    }

                    //追加機種の接続DAT内のSIF通信モジュールの数には2ずつ追加する
                    this.SIFModuleCount = ItemCommon_SIF[3].MaxValue;

                    //SIFキーの総数
                    SIFkmkCount = (ushort)i;
                }
                else
                {
                    // The message and title come from the resource file. Environment.Exit(0) then
                    // ends the process at once with exit code 0.
                    System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg014, ConsoleApp.Properties.Resources.msg000);
                    Environment.Exit(0);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// SIF表示アイテムクラス作成
        /// </summary>
        public void MakeItemSIF_Display()
        {
            int i = 0;

            // As with the other SIF loader, any exception is swallowed, and the rows read before
            // the bad one remain in ItemCommon_SIFDisplay.
            try
            {
                if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACS2_SIF_DisplayItem.dat")))
                {
                    // Expected row layout is nine comma-separated fields. Fields 5 to 7 are flag
                    // texts, and field 8 is the category code.
                    using (TextFieldParser parser = new TextFieldParser(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACS2_SIF_DisplayItem.dat")))
                    {
                        parser.Delimiters = new string[] { "," };
                        while (!parser.EndOfData)
                        {
                            // 1行読み込み、フィールドに分割する
                            string[] fields = parser.ReadFields();

                            //SIF表示アイテムクラスのインスタンス化
                            ItemSIFInfoDisplay item = new ItemSIFInfoDisplay();

                            // IndexKmk is both this dictionary's key and the three-digit suffix of
                            // the item's name resource in GetInfoForItemSIF_Display.
                            item.IndexKmk = ushort.Parse(fields[0]);                            //キー順
                            item.PlcRegister = uint.Parse(fields[1]);                           //PLCレジスタ
                            item.RwType = fields[2];                                            //R/W
                            item.IndexReadWrite = ushort.Parse(fields[3]);                      //読み取り/書き込み
                            item.BitIndex = ushort.Parse(fields[4]);                            //ビット位置

                            // Only "0" means not selected. Any other text, such as "1" or "2",
                            // counts as selected.
                            if (fields[5] == "0")                                               //選択
                                item.ItemSelected = false;
                            else
                                item.ItemSelected = true;

                            // The default-selection flag uses the same rule: only "0" is false.
                            if (fields[6] == "0")                                               //選択
                                item.ItemSelected_Default = false;
                            else
                                item.ItemSelected_Default = true;

                            // The visibility flag is inverted. Only "1" hides the item, and any
                            // other text, including "0", shows it.
                            if (fields[7] == "1")                                               //表示/非表示
                                item.ItemVisible = false;
                            else
                                item.ItemVisible = true;

                            // Category code used in GetInfoForItemSIF_Display: 0 is system, 1 is
                            // monitor, and any other value is setting.
                            item.DataType = ushort.Parse(fields[8]);                            //カテゴリ

                            // Rows are keyed by IndexKmk, not by row order. A repeated index
                            // throws and stops reading through the catch.
                            ItemCommon_SIFDisplay.Add((ushort)item.IndexKmk, item);
                            i++;
                        }
                    }

                }
                else
                {
                    // A missing display file ends the app the same way a missing SIF parameter
                    // file does.
                    System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg014, ConsoleApp.Properties.Resources.msg000);
                    Environment.Exit(0);

                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// SIF通信モジュール全機器のデータを扱うディクショナリをMakeItemSIF_All()で使用
        /// </summary>
        public void MakeDataSIFForMultiDevices()
        {
            // Must run after MakeItemCommonInfoSIF, which fills ItemCommon_SIF and SIFModuleCount.
            // With SIFModuleCount 2 and 10 keys, this adds 20 entries, one copy of every key per
            // module.
            ItemCommonInfoSIF sifInfo;

            //0:機種1, 1:機種2
            for (ushort inst = 0; inst < SIFModuleCount; inst++)
            {
                //SIFキーの数
                foreach (ItemCommonInfoSIF sif in ItemCommon_SIF.Values.ToList())
                {
                    //SIFコモンパラメータクラスのインスタンス化
                    sifInfo = new ItemCommonInfoSIF();

                    // For this one address, the template value is reset to its default cut to 16
                    // bits. For example, a default of 70000 becomes 4464 (70000 − 65536). Because
                    // the template itself changes, every module copy gets the cut value.
                    if (sif.Address == "012CH")
                    {
                        sif.Value = (uint)(ushort)sif.DefaultValue;
                    }


                    // Fields are copied one by one, so each module gets its own object. A later
                    // change to one module's value does not touch the template or the other
                    // modules.
                    sifInfo.Product = sif.Product;
                    // Instrument holds the 0-based module index from the outer loop, not an
                    // instrument number from the connection list.
                    sifInfo.Instrument = inst;
                    sifInfo.Address = sif.Address;
                    sifInfo.Name = sif.Name;
                    sifInfo.Value = sif.Value;
                    sifInfo.MaxValue = sif.MaxValue;
                    sifInfo.MinValue = sif.MinValue;
                    sifInfo.DefaultValue = sif.DefaultValue;
                    sifInfo.Unit = sif.Unit;
                    sifInfo.DataType = sif.DataType;

                    // Dictionary.Add throws on a repeated module and address key, and this method
                    // has no catch. Calling it twice without clearing ItemCommon_SIFAllModule
                    // throws to the caller.
                    var Key = Common.GetDicKeySIF(inst, sifInfo.Address);

                    //KEY：機種<<アドレス,SIFコモンパラメータ追加
                    this.ItemCommon_SIFAllModule.Add(Key, sifInfo);
                }
            }
        }

        /// <summary>
        /// SIF表示アイテムの名称設定・カテゴリ別キーリスト作成
        /// </summary>
        public void GetInfoForItemSIF_Display()
        {
            // Only the three counters are reset here. The three key lists keep whatever they
            // already hold.
            SystemKmkNo = 0;
            MonitorKmkNo = 0;
            SettingKmkNo = 0;
            ushort indexKmk;
            // Item names come from the app's resource file, so they follow the current UI culture
            // of the resources.
            ResourceManager resourceManager = ConsoleApp.Properties.Resources.ResourceManager;

            try
            {
                foreach (ItemSIFInfoDisplay item in ItemCommon_SIFDisplay.Values.ToList())
                {
                    // IndexKmk is read through .Value. A null index throws
                    // InvalidOperationException, and the empty catch stops the loop at that item.
                    indexKmk = item.IndexKmk.Value;
                    // The resource key is the index padded to three digits. For example, index 7
                    // reads "SIFItemDisplay_007". GetString returns null when the key is missing,
                    // and that null becomes the name.
                    item.ItemName = resourceManager.GetString("SIFItemDisplay_" + indexKmk.ToString("000"));

                    //カテゴリ 0:システム, 1:モニタ, その他:設定
                    switch (item.DataType)
                    {
                        // Each item lands in exactly one of the three lists. So after a call from
                        // reset counters, the counters add up to the number of items processed.
                        case 0:
                            _listSIFSystem.Add(item.IndexKmk.Value);
                            SystemKmkNo++;
                            break;
                        case 1:
                            _listSIFMonitor.Add(item.IndexKmk.Value);
                            MonitorKmkNo++;
                            break;
                        default:
                            _listSIFSetting.Add(item.IndexKmk.Value);
                            SettingKmkNo++;
                            break;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 表示アイテムのプロパティ変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This handler is attached in MakeItemCommon to every ItemCommonInfo. A sender of any
            // other type, or an event with no property name, is ignored.
            ItemCommonInfo item = sender as ItemCommonInfo;
            if (e.PropertyName == null || item == null)
                return;

            // RequestToProduct is read as bit flags. Bit 0 marks a pending request, and bit 1
            // picks which path runs.
            if (e.PropertyName.Equals("RequestToProduct"))
            {
                // If bit 0 is clear, nothing happens and the flag is not reset.
                if ((item.RequestToProduct & 1) != 0)
                {
                    if ((item.RequestToProduct & 2) != 0)
                    {
                        // With bit 1 set, the item's current raw value and format go straight to
                        // SettingProcValue. No range check is done here.
                        SettingProcValue(item.Instrument, item.Address, item.Value, item.ValueType, item.DecimalPoint, item.Unit);
                    }
                    else
                    {
                        // With bit 1 clear, the entered value is parsed through MakeValueSet and
                        // checked against MinValue and MaxValue before anything is written.
                        double value;
                        if (MakeValueSet(item, out value))
                        {
                            //範囲外の値
                            if (value > item.MaxValue || value < item.MinValue)
                            {
                                // An out-of-range value shows a message, and the display text goes
                                // back to the text of the stored Value. For example, with Min 0
                                // and Max 100, an input of 150 is rejected and the old text is
                                // shown again.
                                System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg_invalidvalue, ConsoleApp.Properties.Resources.msg000);
                                item.DisplayValue = MakeText(item.Instrument, item.Address, item.Value, item.ValueType, item.DecimalPoint, item.ReadWriteProperty);
                            }
                            else if (value != item.Value)
                            {
                                // A write is sent only when the parsed value differs from the
                                // stored one. The cast to long drops any fraction, so 12.7 is
                                // written as 12.
                                OneItemCommonChange(item.Instrument, item.Address, (long)value);
                            }
                        }
                        else
                        {
                            // Input that cannot be parsed gets its own message, and the display
                            // text is restored the same way.
                            System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg_errorvalue, ConsoleApp.Properties.Resources.msg000);
                            item.DisplayValue = MakeText(item.Instrument, item.Address, item.Value, item.ValueType, item.DecimalPoint, item.ReadWriteProperty);
                        }
                    }
                    // Setting the flag to 0 ends the request. If the setter raises PropertyChanged
                    // again, the handler sees bit 0 clear and does nothing.
                    item.RequestToProduct = 0;
                }
            }
            else if (e.PropertyName.Equals("Value") || e.PropertyName.Equals("DecimalPoint") || e.PropertyName.Equals("Itemlist"))
            {
                // A change to Value, DecimalPoint or Itemlist rebuilds the display text.
                // DisplayValue itself is not one of these names, so setting it does not call back
                // into this branch.
                item.DisplayValue = MakeText(item.Instrument, item.Address, item.Value, item.ValueType, item.DecimalPoint, item.ReadWriteProperty);

                // Flag-related follow-up runs only while online. Offline, only the text is
                // refreshed.
                if (ControlDisplay.OnlineStat == OnlineStatus._Online)
                {
                    switch (item.Address)
                    {
                        //フラグ
                        case "03ECH":
                        // A change at one of these three flag addresses recomputes the status
                        // flags for this instrument. It then also refreshes the text of the same
                        // instrument's 03E8H item.
                        case "03EDH":
                        case "03F5H":
                            UpdateStatusFlag(new List<ushort>() { item.Instrument });
                            ItemCommonInfo flagItem = ItemCommon[Common.GetDicKey(item.Instrument, "03E8H")];
                            flagItem.DisplayValue = MakeText(flagItem.Instrument, flagItem.Address, flagItem.Value, flagItem.ValueType, flagItem.DecimalPoint, flagItem.ReadWriteProperty);
                            break;
                        // These two addresses also recompute the status flags, then run StepCheck
                        // for the instrument.
                        case "03F1H":
                        case "03F2H":
                            UpdateStatusFlag(new List<ushort>() { item.Instrument });
                            StepCheck(item.Instrument);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 上位ワード・下位ワードを結合した値の表示文字列作成
        /// </summary>
        /// <param name="item"></param>
        /// <param name="szKey"></param>
        public void MakeDataTextHighLow(ItemCommonInfo item, string szKey)
        {
            // Shows the high and low 16-bit words as one unsigned 32-bit number, using the
            // low-word item at szKey.
            ushort lowValue = 0;

            //上位ワードのアドレスは1つ前
            int highAddress = API.ConvHexToInt(API.Left(ItemCommon[szKey].Address, 4));
            // The high word sits at the address just below. The first four characters drop the
            // trailing "H". For example, "0041H" is 65, which becomes 64.
            highAddress--;
            // The padded hex text is cut to its last four characters and "H" is added, giving
            // "0040H" in the example. The key always has four digits, matching the stored
            // addresses.
            string highAddressText = API.Right("0000" + API.ToHex((uint)highAddress, 4), 4) + "H";
            string highKey = Common.GetDicKey(ItemCommon[szKey].Instrument, highAddressText);

            lowValue = (ushort)ItemCommon[szKey].Value;
            // Each word is cast to ushort first, so only the low 16 bits of each Value count. For
            // example, high 1 and low 500 give 65536 + 500 = 66036.
            uint value = (ushort)ItemCommon[highKey].Value * 65536u + lowValue;

            // Offline, a read-only item shows blank text, even though the combined value was
            // already computed.
            if (ControlDisplay.OnlineStat == OnlineStatus._Offline && ItemCommon[szKey].ReadWriteProperty == 1)
            {
                ItemCommon[szKey].DisplayValue = "";
                return;
            }
            ItemCommon[szKey].DisplayValue = value.ToString();
        }

        /// <summary>
        /// 通信設定を通信ライブラリに反映
        /// </summary>
        public void LoadComSet(short protocol, string Port, string Speed, RJCP.IO.Ports.Parity Parity, string Databit, RJCP.IO.Ports.StopBits Stopbit, short Timeout, short Sendwait)
        {
            // Each setting is assigned only when it differs, so an unchanged value does not go
            // through its setter again.
            try
            {
                if (ACSCom.SelectProtocol != protocol)
                    ACSCom.SelectProtocol = protocol;
                if (ACSCom.Parity != Parity)
                    ACSCom.Parity = Parity;
                if (ACSCom.BaudRate != Speed)
                    ACSCom.BaudRate = Speed;
                if (ACSCom.DataBit != Databit)
                    ACSCom.DataBit = Databit;
                if (ACSCom.StopBit != Stopbit)
                    ACSCom.StopBit = Stopbit;

                // Timeout and send wait are assigned every time, without a comparison.
                ACSCom.TimeOut = Timeout;
                ACSCom.Sendwait = Sendwait;

                // A port change closes the current port before the new name is set.
                if (ACSCom.Port != Port)
                {
                    ACSCom.PortClose();
                    ACSCom.Port = Port;
                }
                // The port is closed whether or not it changed, and ComPortHandle is set true only
                // on this path and on the recovery path.
                ACSCom.PortClose();
                ComPortHandle = true;
            }
            catch (Exception)
            {
                // Recovery runs only when the Visual Basic Err number is 8012: the port is opened
                // and closed once. Any other exception leaves ComPortHandle as it was. An
                // exception thrown inside the recovery escapes this method.
                if (Information.Err().Number == 8012)
                {
                    ComPortHandle = false;
                    ACSCom.PortOpen();
                    ACSCom.PortClose();
                    ComPortHandle = true;
                }
            }
        }

        /// <summary>
        /// プロトコルに応じたコマンドコード設定
        /// </summary>
        public void Protocol_Update()
        {
            // Protocols 2 and 3 use standard Modbus function codes as two-digit hex text: 03 to
            // read, 06 to write one register, and 10 to write several. Datanum "0001" and Bytenum
            // "02" describe a single 16-bit register.
            switch (Com.Protocol)
            {
                //Modbus
                case 2:
                case 3:
                    Protocol.SubCode = "";
                    Protocol.ReadCode = "03";
                    Protocol.WriteCode = "06";
                    Protocol.BlkReadCode = "03";
                    Protocol.BlkWriteCode = "10";
                    Protocol.Datanum = "0001";
                    Protocol.Bytenum = "02";
                    break;

                //独自プロトコル
                case 0:
                // Any other protocol value, including 1, uses one-character codes built from byte
                // values. Datanum and Bytenum stay empty because that frame does not use them.
                default:
                    Protocol.SubCode = API.ConvByteToString(0x20);
                    Protocol.ReadCode = API.ConvByteToString(0x20);
                    Protocol.WriteCode = API.ConvByteToString(0x50);
                    Protocol.BlkReadCode = API.ConvByteToString(0x24);
                    Protocol.BlkWriteCode = API.ConvByteToString(0x54);
                    Protocol.Datanum = "";
                    Protocol.Bytenum = "";
                    break;
            }
        }

        /// <summary>
        /// 通信設定をXMLパラメータに反映
        /// </summary>
        /// <param name="writeFile">trueの場合ファイルに書き込む</param>
        public void ComDevicetoXML(bool writeFile)
        {
            // Copies the settings in Com and ItemArr into SystemXML.Paramater. XMLtoComDevice
            // reads the same fields back.
            SystemXML.Paramater.CommPort = Com.Port;

            // Only protocol 3 is saved as "Modbus RTU". Every other value, including 2, is saved
            // under the other name, which XMLtoComDevice reads back as 0.
            switch (Com.Protocol)
            {
                case 3:
                    SystemXML.Paramater.CommProtocol = "Modbus RTU";
                    break;
                case 0:
                default:
                    SystemXML.Paramater.CommProtocol = "Talvilio";
                    break;
            }

            // At least one connected instrument is needed: ConnectItemArr[0] throws on an empty
            // list.
            SystemXML.Paramater.MaxConnect = ItemArr.ConnectItemArr.Count();
            SystemXML.Paramater.CommNo = ItemArr.ConnectItemArr[0];
            SystemXML.Paramater.CommSpeed = Com.Speed;
            // ToList stores a separate list, so later changes to ConnectItemArr do not change the
            // saved parameters.
            SystemXML.Paramater.InstrumentNoList = ItemArr.ConnectItemArr.ToList();

            // Only the six combinations of 7 or 8 data bits with none, even or odd parity are
            // mapped. Any other pair, such as Mark parity, keeps the previous CommDatabitParity
            // text.
            if (Com.Parity == RJCP.IO.Ports.Parity.None && Com.Databit == "8")
                SystemXML.Paramater.CommDatabitParity = "8 none";
            else if (Com.Parity == RJCP.IO.Ports.Parity.Even && Com.Databit == "8")
                SystemXML.Paramater.CommDatabitParity = "8 even";
            else if (Com.Parity == RJCP.IO.Ports.Parity.Odd && Com.Databit == "8")
                SystemXML.Paramater.CommDatabitParity = "8 odd";
            else if (Com.Parity == RJCP.IO.Ports.Parity.None && Com.Databit == "7")
                SystemXML.Paramater.CommDatabitParity = "7 none";
            else if (Com.Parity == RJCP.IO.Ports.Parity.Even && Com.Databit == "7")
                SystemXML.Paramater.CommDatabitParity = "7 even";
            else if (Com.Parity == RJCP.IO.Ports.Parity.Odd && Com.Databit == "7")
                SystemXML.Paramater.CommDatabitParity = "7 odd";

            // Only One and Two are mapped. Any other StopBits value keeps the previous CommStopbit
            // text.
            if (Com.Stopbit == RJCP.IO.Ports.StopBits.One)
                SystemXML.Paramater.CommStopbit = "1";
            if (Com.Stopbit == RJCP.IO.Ports.StopBits.Two)
                SystemXML.Paramater.CommStopbit = "2";

            // When writeFile is false, only the in-memory parameters change, and a later
            // SystemXML.Write saves them.
            if (writeFile)
                SystemXML.Write();
        }

        /// <summary>
        /// XMLパラメータから通信設定と接続機器を読み込む（ComDevicetoXMLの逆）
        /// </summary>
        public void XMLtoComDevice()
        {
            Com.Port = SystemXML.Paramater.CommPort;
            Com.Speed = SystemXML.Paramater.CommSpeed;
            // "Modbus RTU" is protocol 3; everything else was saved from protocol 0.
            Com.Protocol = (short)(SystemXML.Paramater.CommProtocol == "Modbus RTU" ? 3 : 0);

            // Expects "bits parity", such as "8 none". Text without a space throws
            // IndexOutOfRangeException on the parity part.
            string[] databitParity = SystemXML.Paramater.CommDatabitParity.Split(' ');
            Com.Databit = databitParity[0];
            // Any parity word other than "none" or "even" becomes Odd.
            if (databitParity[1] == "none")
                Com.Parity = RJCP.IO.Ports.Parity.None;
            else if (databitParity[1] == "even")
                Com.Parity = RJCP.IO.Ports.Parity.Even;
            else
                Com.Parity = RJCP.IO.Ports.Parity.Odd;

            // Any stop-bit text other than "2" becomes One.
            Com.Stopbit = SystemXML.Paramater.CommStopbit == "2" ? RJCP.IO.Ports.StopBits.Two : RJCP.IO.Ports.StopBits.One;
            // Timeout and send wait are not saved in the XML, so loading always sets them to 100
            // and 0.
            Com.TimeOut = 100;
            Com.Sendwait = 0;

            // An empty list falls back to the communication number, since ConnectItemArr[0] is read
            // unguarded. The fallback is kept in the parameters too, which
            // UpdateDataAfterConnectSelectChange indexes in step with the connected lists.
            ConnectNo = (ushort)SystemXML.Paramater.CommNo;
            if (SystemXML.Paramater.InstrumentNoList.Count == 0)
                SystemXML.Paramater.InstrumentNoList = new List<ushort> { ConnectNo };
            // ToList makes the display list a separate copy, so later edits to one list do not
            // reach the other.
            if (SystemXML.Paramater.InstrumentDisplayNoList.Count == 0)
                SystemXML.Paramater.InstrumentDisplayNoList = SystemXML.Paramater.InstrumentNoList.ToList();
            // Entries are appended and neither list is cleared here. Calling this twice doubles
            // every instrument number.
            foreach (ushort no in SystemXML.Paramater.InstrumentNoList)
                ItemArr.ConnectItemArr.Add(no);
            foreach (ushort no in SystemXML.Paramater.InstrumentDisplayNoList)
                DisplaySelectItemArr.ConnectItemArr.Add(no);
        }

        /// <summary>
        /// モニタ終了処理
        /// </summary>
        public async void Monitor_end()
        {
            // Being async void, the caller cannot await this method, and any exception must be
            // caught inside it.
            try
            {
                // Settings are written before regular reading stops, so they are saved even if
                // stopping fails.
                SystemXML.Write();
                // The form close and the port close below run only after regular reading has
                // ended.
                await TaskRegularReadingEnd();

                if (_formSubDispUPDown != null)
                {
                    // The sub-form reference is not cleared, so a later call closes the same form
                    // again.
                    _formSubDispUPDown.Close();
                }

                if (DataUpdateCom != null)
                {
                    // The port is closed and the reference set to null, so a later call skips this
                    // step.
                    DataUpdateCom.PortClose();
                    DataUpdateCom = null;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// BASEファイルから基本パラメータディクショナリ作成
        /// </summary>
        public void MakeBaseDictionary()
        {
            // Unlike the SIF loaders, there is no try here. A parse error or a bad R/W code throws
            // straight to the caller.
            if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACS2.dat")))
            {
                string baseKey;
                int i = 0;
                // Expected row layout is fifteen comma-separated fields, from the address through
                // the unit check flag.
                using (TextFieldParser parser = new TextFieldParser(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACS2.dat")))
                {
                    parser.Delimiters = new string[] { "," };
                    while (!parser.EndOfData)
                    {
                        // 1行読み込み、フィールドに分割する
                        string[] fields = parser.ReadFields();

                        ItemCommonBaseInfo item = new ItemCommonBaseInfo();
                        item.Address = fields[0];                                   //アドレス
                        // The key is built from the product "ACS2" and the address. A repeated
                        // address in the file throws on Add.
                        baseKey = Common.GetBaseDicKey("ACS2.dat".Replace(".dat", ""), item.Address);
                        item.Product = "ACS2.dat".Replace(".dat", "");              //製品名
                        item.IndexCheck = ushort.Parse(fields[1]);
                        item.GroupNumber = ushort.Parse(fields[2]);
                        item.BranchNumber = ushort.Parse(fields[3]);
                        item.RowNumber = ushort.Parse(fields[4]);
                        item.CollumNumber = ushort.Parse(fields[5]);

                        //R/W属性
                        ushort readWrite;
                        // Maps the R/W text to a code: "RW" is 0, "R" is 1, "W" is 2. Any other
                        // text, including lowercase or blank, throws and stops the load.
                        switch (fields[6])
                        {
                            case "RW":
                                readWrite = 0;
                                break;
                            case "R":
                                readWrite = 1;
                                break;
                            case "W":
                                readWrite = 2;
                                break;
                            default:
                                throw new ArgumentException("Invalid value");
                        }
                        item.ReadWriteProperty = readWrite;

                        item.DataType = ushort.Parse(fields[7]);
                        item.RangCheck = ushort.Parse(fields[8]);
                        // Min, Max and Default are parsed as long, so unlike the SIF files they
                        // may be negative.
                        item.MinValue = long.Parse(fields[9]);
                        item.MaxValue = long.Parse(fields[10]);
                        item.DefaultDataCheck = ushort.Parse(fields[11]);
                        item.DefaultValue = long.Parse(fields[12]);
                        item.DecimalPointCheck = ushort.Parse(fields[13]);
                        item.UnitCheck = ushort.Parse(fields[14]);

                        // The insertion order here is the order in which MakeItemCommon builds
                        // each instrument's items.
                        ItemCommonBase.Add(baseKey, item);
                        i++;
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg014, ConsoleApp.Properties.Resources.msg000);
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 全機種分の表示アイテムクラス作成
        /// </summary>
        public void MakeItemCommon()
        {
            int count = 0;

            // Needs MakeBaseDictionary to have filled ItemCommonBase. For each of the 96
            // instrument numbers 0 to 95, every base row gets its own item, so 50 rows give 4800
            // items.
            try
            {
                // Sets the add_* address fields that GetOption later uses to find the option
                // words.
                GetAddress("ACS2");

                //機種番号 0～95
                for (int instrument = 0; instrument < 96; instrument++)
                {
                    foreach (KeyValuePair<string, ItemCommonBaseInfo> keyValue in ItemCommonBase)
                    {
                        ItemCommonBaseInfo baseInfo = keyValue.Value;
                        ItemCommonInfo item = new ItemCommonInfo();
                        Item_AddrInstruNo addrInstruNo = new Item_AddrInstruNo();

                        item.Instrument = (ushort)instrument;
                        // The key combines instrument and address, so the same address exists once
                        // per instrument.
                        string dicKey = Common.GetDicKey(item.Instrument, baseInfo.Address);
                        item.Product = baseInfo.Product;
                        item.Address = baseInfo.Address;
                        // An IndexCheck of 0 hides the item. Any other value shows it.
                        item.Visible = baseInfo.IndexCheck != 0;
                        item.GroupNumber = baseInfo.GroupNumber;
                        // _listGroup collects each distinct group number once, in the order it is
                        // first seen.
                        if (!_listGroup.Contains(item.GroupNumber))
                        {
                            _listGroup.Add(item.GroupNumber);
                        }
                        item.BranchNumber = baseInfo.BranchNumber;
                        item.RowNumber = baseInfo.RowNumber;
                        item.CollumNumber = baseInfo.CollumNumber;
                        item.ReadWriteProperty = baseInfo.ReadWriteProperty;
                        item.MinValue = baseInfo.MinValue;
                        item.MaxValue = baseInfo.MaxValue;
                        item.Enable = true;
                        item.DefaultValue = baseInfo.DefaultValue;
                        // DecimalPoint is fixed to 1 and Unit to empty here. The base
                        // DecimalPointCheck and UnitCheck values are not read.
                        item.DecimalPoint = 1;
                        item.Unit = "";
                        // Name and explanation resources are keyed by address, such as
                        // "Name_0020H". A missing resource leaves them null.
                        item.Name = ConsoleApp.Properties.Resources.ResourceManager.GetString("Name_" + item.Address);
                        item.Explanation = ConsoleApp.Properties.Resources.ResourceManager.GetString("Explanation_" + item.Address);
                        item.Value = baseInfo.DefaultValue;
                        item.ValueType = baseInfo.DataType;
                        item.Itemlist = new List<string>();

                        //選択肢タイプの場合は選択肢リストを作成
                        if (item.ValueType == 4)
                        {
                            // Items of choice type 4 get MaxValue + 1 labels. For example, Max 3
                            // loads "Itemlist_0020H_00" through "_03". Missing labels become "",
                            // so each list index still matches its value.
                            for (int n = 0; n <= baseInfo.MaxValue; n++)
                            {
                                item.Itemlist.Add(ConsoleApp.Properties.Resources.ResourceManager.GetString("Itemlist_" + baseInfo.Address + "_" + n.ToString("D2")) ?? "");
                            }
                        }
                        // The handler is attached after Value and Itemlist are set, so those first
                        // assignments do not trigger it.
                        item.PropertyChanged += Item_PropertyChanged;

                        ItemCommon.Add(dicKey, item);
                        // The initial display text is built from the default value through the
                        // same MakeText call the handler uses.
                        ItemCommon[dicKey].DisplayValue = MakeText(ItemCommon[dicKey].Instrument, ItemCommon[dicKey].Address, ItemCommon[dicKey].Value, ItemCommon[dicKey].ValueType, ItemCommon[dicKey].DecimalPoint, ItemCommon[dicKey].ReadWriteProperty);

                        addrInstruNo.InstrumentNo = item.Instrument;
                        addrInstruNo.AddressNo = item.Address;
                        // This map goes from a screen position to an instrument and address. Two
                        // base rows with the same position for one instrument throw and end the
                        // build.
                        string insKey = Common.GetDicKey_InsGroupBranchRowCol(item.Instrument, item.GroupNumber, item.BranchNumber, item.RowNumber, item.CollumNumber);
                        InstruAddNo_InsGrBrRowCol.Add(insKey, addrInstruNo);

                        //グループ・ブランチ・行・列の対応は機種1で作成
                        if (instrument == 0)
                        {
                            // Group, branch, row and column maps are built from instrument 0 only,
                            // since every instrument shares the same layout. The ContainsKey
                            // checks keep the first entry for each key.
                            string grBrKey = Common.GetDicKey_GrBr(item.GroupNumber, item.BranchNumber);
                            if (!GroupBranchDic.ContainsKey(grBrKey))
                            {
                                GroupBranchDic.Add(grBrKey, item.GroupNumber);
                            }

                            // Maps each group, branch and row key to its group and branch key.
                            string grBrRowKey = Common.GetDicKey_GrBrRow(item.GroupNumber, item.BranchNumber, item.RowNumber);
                            if (!GroupBranchRowDic.ContainsKey(grBrRowKey))
                            {
                                GroupBranchRowDic.Add(grBrRowKey, grBrKey);
                            }

                            // Maps each group, branch and column key to its group and branch key.
                            string grBrColKey = Common.GetDicKey_GrBrCol(item.GroupNumber, item.BranchNumber, item.CollumNumber);
                            if (!GroupBranchColDic.ContainsKey(grBrColKey))
                            {
                                GroupBranchColDic.Add(grBrColKey, grBrKey);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure stops the build. Items and maps added before the failing row stay in
                // the dictionaries.
                System.Windows.MessageBox.Show("count1 = {0}", count.ToString());
            }
        }

        /// <summary>
        /// 表示アイテムクラスのparamaterから、_Productに対応するアドレスを取得
        /// ※現在 _Product ="ACS2"が対象しか使われていません
        /// </summary>
        /// <param name="product"></param>
        public void GetAddress(string product)
        {

            //ACS2
            if (product == "ACS2")
            {
                // Only "ACS2" sets these fields. Any other product leaves them as they were.
                // GetOption reads add_EOPUSE, add_ESETTYPE and add_EventOutput2 from this set.
                add_Input = "0020H";
                add_UpScale = "0022H";
                add_DnScale = "0023H";
                add_TempUnitSelection = "0021H";
                add_TimeUnitSelection = "0091H";
                add_SVRateFallTimeUnitSelection = "00C2H";
                add_SVRateFallSelection = "00C1H";
                add_DPSelection = "0024H";
                add_PDPSelection = "00B7H";
                add_IDDPSelection = "00B8H";
                add_UpOUT1 = "0033H";
                add_DnOUT1 = "0034H";
                add_UpOUT2 = "003AH";
                add_DnOUT2 = "003BH";
                add_ControlPIDType = "00B0H";
                add_TransmissionType = "00A8H";
                add_UpTransmission = "00A9H";
                add_DnTransmission = "00AAH";
                add_UpExRate = "00ADH";
                add_DnExRate = "00AEH";
                add_AutoManualSelection = "00D1H";
                add_ControlONOFF = "00D0H";
                add_programMode = "0090H";
                add_programRun = "00D3H";
                add_programAdv = "00D4H";
                add_programHold = "00D5H";
                add_EventInput1 = "00A0H";
                add_EventInput2 = "00A1H";
                add_EventInput3 = "00A2H";
                add_EventInput4 = "00A3H";
                add_EOPUSE = "F102H";
                add_ESETTYPE = "F103H";
                // These three flag addresses are the same ones Item_PropertyChanged watches to
                // recompute status flags.
                add_Flag1 = "03ECH";
                add_Flag2 = "03EDH";
                add_Flag3 = "03F5H";
                add_EventOutput1 = "0050H";
                add_EventOutput2 = "0059H";
                add_EventOutput3 = "0062H";
                add_keyOperration = "03FDH";
            }

        }

        /// <summary>
        /// オプションセットアプリに関する設定ファイル
        /// </summary>
        /// <param name="instrument"></param>
        public void GetOption(ushort instrument)
        {
            // Needs MakeItemCommon to have built this instrument's items and OCK to hold an entry
            // for it. Otherwise the lookups throw.
            string dicKey;
            // StateMgr gives bit-level access to an integer through IntData and BitData, one
            // helper for each option word.
            StateMgr Bit00 = new StateMgr();
            StateMgr Bit01 = new StateMgr();

            dicKey = Common.GetDicKey(instrument, add_EOPUSE);
            // The first option word is cast from long to int and then split into bits.
            Bit00.IntData = (int)ItemCommon[dicKey].Value;



            // Bits 0 to 3 give contact inputs 1 to 4, and bit 4 gives RS-485.
            OCK[instrument].Opchk.Ei1 = Bit00.BitData[0];                  //接点入力1　有無
            OCK[instrument].Opchk.Ei2 = Bit00.BitData[1];                  //接点入力2　有無
            OCK[instrument].Opchk.Ei3 = Bit00.BitData[2];                  //接点入力3　有無
            OCK[instrument].Opchk.Ei4 = Bit00.BitData[3];                  //接点入力4　有無
            OCK[instrument].Opchk.Rs_485 = Bit00.BitData[4];              //RS(485))の有無
            OCK[instrument].Opchk.Ct1 = Bit00.BitData[5];                   //CT1有無
            OCK[instrument].Opchk.Ct2 = Bit00.BitData[5];                   //CT2有無
            // Bit 6 picks the CT rating for both heater channels together: clear means 20 A, set
            // means 100 A.
            if (Bit00.BitData[6] == false)
            {
                OCK[instrument].Optype.Heater1Type = HEATERTYPE2._20A;     //ヒータ断線1　CT選択
                OCK[instrument].Optype.Heater2Type = HEATERTYPE2._20A;     //ヒータ断線2　CT選択
            }
            else
            {
                OCK[instrument].Optype.Heater1Type = HEATERTYPE2._100A;     //ヒータ断線1　CT選択
                OCK[instrument].Optype.Heater2Type = HEATERTYPE2._100A;     //ヒータ断線2　CT選択
            }
            // Bit 8 gives transmission output.
            OCK[instrument].Opchk.Transmit_output = Bit00.BitData[8];      //伝達出力　有無
            // Event output 1 is always marked present, whatever the bits say.
            OCK[instrument].Opchk.Ev1 = true;
            OCK[instrument].Opchk.Ev2 = Bit00.BitData[10];                  //イベント出力2　有無
            OCK[instrument].Opchk.Ev3 = Bit00.BitData[11];                  //イベント出力3　有無
            // Event output 3 implies event output 2. For example, with bit 10 clear and bit 11
            // set, both become true.
            if (OCK[instrument].Opchk.Ev3)
                OCK[instrument].Opchk.Ev2 = true;

            dicKey = Common.GetDicKey(instrument, add_ESETTYPE);
            // The second option word decides the output types and the external contact option.
            Bit01.IntData = (int)ItemCommon[dicKey].Value;

            //ソフトでは出力１は必ず有り
            OCK[instrument].Opchk.O1 = true;
            // The value taken by GetBitsValue(3, 5) picks output 1's type. Codes 0 and any
            // unlisted value mean relay, and codes 2 to 6 map to fixed types.
            int itemp = Bit01.GetBitsValue(3, 5);
            long temp;
            switch (itemp)
            {
                case 0:
                    OCK[instrument].Optype.Output1Type = OUTTYPE._Relay;         //出力1　機器の種類
                    break;
                case 1:
                    // For code 1, a present event output 2 whose value is 20 forces relay.
                    // Otherwise the 0030H value picks SSR (0), 4–20 mA (1) or 0–20 mA (2).
                    if (OCK[instrument].Opchk.Ev2 && ItemCommon[Common.GetDicKey(instrument, add_EventOutput2)].Value == (long)20)
                    {
                        OCK[instrument].Optype.Output1Type = OUTTYPE._Relay;
                        break;
                    }

                    temp = ItemCommon[Common.GetDicKey(instrument, "0030H")].Value;
                    // A 0030H value other than 0, 1 or 2 leaves Output1Type as it was.
                    switch (temp)
                    {
                        case (long)0:
                            OCK[instrument].Optype.Output1Type = OUTTYPE._SSR;
                            break;
                        case (long)1:
                            OCK[instrument].Optype.Output1Type = OUTTYPE._mA420;
                            break;
                        case (long)2:
                            OCK[instrument].Optype.Output1Type = OUTTYPE._mA020A;
                            break;
                    }
                    break;
                case 2:
                    OCK[instrument].Optype.Output1Type = OUTTYPE._DC01V;
                    break;
                case 3:
                    OCK[instrument].Optype.Output1Type = OUTTYPE._DC05V;
                    break;
                case 4:
                    OCK[instrument].Optype.Output1Type = OUTTYPE._DC15V;
                    break;
                case 5:
                    OCK[instrument].Optype.Output1Type = OUTTYPE._DC010V;
                    break;
                case 6:
                    OCK[instrument].Optype.Output1Type = OUTTYPE._OpenCollector;
                    break;

                default:
                    OCK[instrument].Optype.Output1Type = OUTTYPE._Relay;
                    break;
            }

            // This key is used only in the else branch below, for output 2's relay check.
            string szKey = Common.GetDicKey(instrument, add_EventOutput2);
            // With bit 7 set, the 0036H value picks output 2's type: 0, 1 and 2 map as for output
            // 1. Any other value leaves the type as it was.
            if (Bit01.BitData[7])
            {
                temp = ItemCommon[Common.GetDicKey(instrument, "0036H")].Value;
                switch (temp)
                {
                    case 0:
                        OCK[instrument].Optype.Output2Type = OUTTYPE._SSR;
                        break;
                    case 1:
                        OCK[instrument].Optype.Output2Type = OUTTYPE._mA420;
                        break;
                    case 2:
                        OCK[instrument].Optype.Output2Type = OUTTYPE._mA020A;
                        break;
                }
            }
            else
            {
                // With bit 7 clear, output 2 is a relay only when event output 2 is present and
                // its value is 21. Otherwise output 2 is marked absent.
                if (OCK[instrument].Opchk.Ev2 && ItemCommon[szKey].Value == (long)21)
                {
                    OCK[instrument].Optype.Output2Type = OUTTYPE._Relay;
                }
                else
                {
                    OCK[instrument].Optype.Output2Type = OUTTYPE._No;
                }
            }
            // Bit 14 gives external contact.
            OCK[instrument].Opchk.Ext_cont = Bit01.BitData[14];            //外部接点　有無
        }

    }

}
