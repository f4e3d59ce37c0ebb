/*
 * A dialog that computes a linear sensor correction from two reference points, each measured
 * before and after correction. Choosing an input type or a decimal point sets DPPlace, bDC and the
 * min/max limits from the TaskMgr tables. Choosing °C or °F rebuilds the input-type list, and
 * LoadingFlg makes sure the limits are recomputed only once, for the restored selection. The
 * output button checks the four entries against those limits and the digit count, then fills the
 * coefficient and offset boxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ConsoleApp
{
    public partial class formSensor : Window
    {
        /// <summary>
        /// Shared task object that supplies the item addresses, the ItemCommon dictionary and the
        /// raw limit tables inpSens_C, inpSens_F and inpSens_DC.
        /// </summary>
        public TaskMgr _task;

        // 現在の単位（Falseは℃）において、Trueは℉
        private bool UnitFFlg;

        /// <summary>
        /// Digits after the decimal point in effect: raw limits are divided by 10^DPPlace, and
        /// entries with more digits than this are rejected.
        /// </summary>
        private int DPPlace;
        /// <summary>
        /// True for input types 16 to 23, whose limits come from inpSens_DC and follow the chosen
        /// decimal point.
        /// </summary>
        private bool bDC;
        /// <summary>
        /// Inclusive upper bound for all four entries, in display units; min below is the matching
        /// lower bound.
        /// </summary>
        private double max;
        private double min;
        private bool minus_flg;
        /// <summary>
        /// Set while UpdateInputListItem refills the list, so the selection changes caused by
        /// clearing it are ignored.
        /// </summary>
        private bool LoadingFlg;
        /// <summary>
        /// Reused record: the constructor fills it first for the input address and then for the
        /// decimal-selection address.
        /// </summary>
        private BrisaToDataBase.ItemCommonInfo item;

        public formSensor(TaskMgr task)
        {
            // 本体の初期化
            this.FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");

            InitializeComponent();

            _task = task;
            this.ResizeMode = ResizeMode.NoResize;

            // 入力センサコンボボックス作成
            ten1Beforetxb.Text = "";
            ten2Beforetxb.Text = "";
            ten1Aftertxb.Text = "";
            ten2Aftertxb.Text = "";
            SensorHouseiTxb.Text = "";
            SensorHouseiKeisuTxb.Text = "";

            item = new BrisaToDataBase.ItemCommonInfo();
            item.Address = _task.add_Input;
            // Each list gets MaxValue+1 entries, one resource string per index, and a missing
            // resource adds an empty entry so indices stay aligned with the limit tables. For
            // example, index 3 looks up "Itemlist_" + Address + "_03", or "F_03" in Fahrenheit.
            var DicKeyStr = Common.GetDicKey(0, item.Address);
            item.MaxValue = _task.ItemCommon[DicKeyStr].MaxValue;
            InputTypeCbx.Items.Clear();
            if (UnitFFlg == true)
            {
                for (int i = 0; i <= item.MaxValue; i++)
                {
                    InputTypeCbx.Items.Add(Properties.Resources.ResourceManager.GetString("Itemlist_" + item.Address.ToString() + "F_" + i.ToString("D2")) ?? "");
                }
            }
            else
            {
                for (int i = 0; i <= item.MaxValue; i++)
                {
                    InputTypeCbx.Items.Add(Properties.Resources.ResourceManager.GetString("Itemlist_" + item.Address.ToString() + "_" + i.ToString("D2")) ?? "");
                }
            }
            InputTypeCbx.SelectedIndex = 0;

            UnitCbx.Items.Clear();
            // Two units: index 0 is °C and any other index is °F, as UnitCbxSelectionChanged reads
            // it.
            for (int i = 0; i <= 1; i++)
            {
                UnitCbx.Items.Add(Properties.Resources.ResourceManager.GetString("formSensorUnit_" + i.ToString("D2")) ?? "");
            }
            UnitCbx.SelectedIndex = 0;
            // 小数表示位コンボボックス作成
            item = new BrisaToDataBase.ItemCommonInfo();
            item.Address = _task.add_DPSelection;
            DicKeyStr = Common.GetDicKey(0, item.Address);
            item.MaxValue = _task.ItemCommon[DicKeyStr].MaxValue;

            PointCbx.Items.Clear();
            for (int i = 0; i <= item.MaxValue; i++)
            {
                PointCbx.Items.Add(Properties.Resources.ResourceManager.GetString("formSensorDP_" + i.ToString("D2")) ?? "");
            }
            PointCbx.SelectedIndex = 0;
        }

        private void InputTypeCbxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 入力タイプ切替時
            if (LoadingFlg == true)
            {
                return;
            }

            int SelIndex = InputTypeCbx.SelectedIndex;
            // A cleared list reports -1, so fall back to the first type to keep the table lookups
            // in range.
            if (SelIndex < 0)
            {
                SelIndex = 0;
                InputTypeCbx.SelectedIndex = 0;
            }

            if (SelIndex >= 16 && SelIndex <= 23) bDC = true; else bDC = false;

            // 1,2,4,9,13,15
            if (SelIndex == 1 || SelIndex == 2 || SelIndex == 4
                || SelIndex == 9 || SelIndex == 13 || SelIndex == 15)
            {
                Pointlbl.IsEnabled = false;
                PointCbx.IsEnabled = false;
                // Setting PointCbx.SelectedIndex runs PointCbxSelectionChanged. bDC is already
                // assigned above, so for these fixed types that handler only updates DPPlace and
                // leaves min/max alone.
                PointCbx.SelectedIndex = 1;
                DPPlace = 1;
            }
            else if (SelIndex >= 16 && SelIndex <= 23)
            {
                Pointlbl.IsEnabled = true;
                PointCbx.IsEnabled = true;
                DPPlace = PointCbx.SelectedIndex;
            }
            else
            {
                Pointlbl.IsEnabled = false;
                PointCbx.IsEnabled = false;
                PointCbx.SelectedIndex = 0;
                DPPlace = 0;
            }

            // True for types 0 to 23 except 5, 6, 7, 11 and 12; types above 23 are never flagged.
            minus_flg = SelIndex <= 23 && !(SelIndex >= 5 && SelIndex <= 7) && SelIndex != 11 && SelIndex != 12;

            if (bDC == true)
            {
                // Types 16 to 23 share the DC limits, scaled by the decimal point; for example, a
                // raw 10000 with DPPlace 2 gives 100.00.
                max = _task.inpSens_DC[1] / Math.Pow(10.0, DPPlace);
                min = _task.inpSens_DC[0] / Math.Pow(10.0, DPPlace);
            }
            else
            {
                // Each non-DC type owns four slots in its unit's table, with min at idx and max at
                // idx+1. For example, type 3 uses slots 12 and 13, and with DPPlace 1 a raw 2000
                // becomes 200.0.
                var idx = SelIndex * 4;

                if (UnitFFlg == true)
                {
                    if (DPPlace > 0)
                    {
                        max = _task.inpSens_F[idx + 1] / Math.Pow(10.0, DPPlace);
                        min = _task.inpSens_F[idx] / Math.Pow(10.0, DPPlace);
                    }
                    else
                    {
                        max = _task.inpSens_F[idx + 1];
                        min = _task.inpSens_F[idx];
                    }
                }
                else
                {
                    if (DPPlace > 0)
                    {
                        max = _task.inpSens_C[idx + 1] / Math.Pow(10.0, DPPlace);
                        min = _task.inpSens_C[idx] / Math.Pow(10.0, DPPlace);
                    }
                    else
                    {
                        max = _task.inpSens_C[idx + 1];
                        min = _task.inpSens_C[idx];
                    }
                }
            }
        }

        private void PointCbxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 小数点位置変更時
            DPPlace = PointCbx.SelectedIndex;
            // -1でないかを判定する
            if (DPPlace < 0) DPPlace = 0;
            // A DC input's limits follow the decimal point picked.
            if (bDC == true)
            {
                max = _task.inpSens_DC[1] / Math.Pow(10.0, DPPlace);
                min = _task.inpSens_DC[0] / Math.Pow(10.0, DPPlace);
            }
        }

        private void NumericOnly(object sender, TextCompositionEventArgs e)
        {
            // 数値のみ入力可能
            var r = new System.Text.RegularExpressions.Regex("^-?[0-9]*(?:\\.[0-9]*)?$");  // 正規表現
            // Only the newly typed text is checked, not the whole box. Single keystrokes such as
            // "5", "." or "-" pass on their own, while letters are blocked.
            if (!r.IsMatch(e.Text.ToString()))
            {
                e.Handled = true;
                return;
            }
        }

        private void btnSensorCancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Resets the four reference entries and both results; only boxes coloured red are turned
        /// back to black.
        /// </summary>
        private void btnSensorClear(object sender, RoutedEventArgs e)
        {
            // 入力前補正 補正量クリア
            if (ten1Beforetxb.Foreground == Brushes.Red) ten1Beforetxb.Foreground = Brushes.Black;
            if (ten2Beforetxb.Foreground == Brushes.Red) ten2Beforetxb.Foreground = Brushes.Black;
            // 入力後補正 補正量クリア
            if (ten1Aftertxb.Foreground == Brushes.Red) ten1Aftertxb.Foreground = Brushes.Black;
            if (ten2Aftertxb.Foreground == Brushes.Red) ten2Aftertxb.Foreground = Brushes.Black;

            ten1Beforetxb.Text = "";
            ten2Beforetxb.Text = "";

            ten1Aftertxb.Text = "";
            ten2Aftertxb.Text = "";

            // センサ補正 補正量クリア
            SensorHouseiTxb.Text = "";
            SensorHouseiKeisuTxb.Text = "";
        }

        private void btnSensorOutput(object sender, RoutedEventArgs e)
        {
            // A local flag, set when any entry has more decimal digits than DPPlace; it is
            // separate from the minus_flg field.
            bool minus_flg = false;
            // 入力前補正 補正量クリア
            ten1Beforetxb.Foreground = Brushes.Black;
            ten2Beforetxb.Foreground = Brushes.Black;
            // 入力後補正 補正量クリア
            ten1Aftertxb.Foreground = Brushes.Black;
            ten2Aftertxb.Foreground = Brushes.Black;

            // Text が空ならエラー
            if (string.IsNullOrWhiteSpace(ten1Beforetxb.Text) || string.IsNullOrWhiteSpace(ten2Beforetxb.Text) ||
                string.IsNullOrWhiteSpace(ten1Aftertxb.Text) || string.IsNullOrWhiteSpace(ten2Aftertxb.Text))
            {
                // Results are blanked on this error path and the later ones, so old coefficients
                // are not left beside the new entries.
                MessageBox.Show(Properties.Resources.formSensor_19, Properties.Resources.msg000);
                SensorHouseiKeisuTxb.Text = "";
                SensorHouseiTxb.Text = "";
                return;
            }

            // The digit check applies only when DPPlace > 0. CheckPoint returns -1 for text
            // without a point, so whole numbers always pass.
            if (DPPlace > 0)
            {
                if (CheckPoint(ten1Beforetxb.Text) > DPPlace)
                {
                    minus_flg = true;
                    ten1Beforetxb.Foreground = Brushes.Red;
                    SensorHouseiKeisuTxb.Text = ""; SensorHouseiTxb.Text = "";
                }
                if (CheckPoint(ten2Beforetxb.Text) > DPPlace)
                {
                    minus_flg = true;
                    ten2Beforetxb.Foreground = Brushes.Red;
                    SensorHouseiKeisuTxb.Text = ""; SensorHouseiTxb.Text = "";
                }
                if (CheckPoint(ten1Aftertxb.Text) > DPPlace)
                {
                    minus_flg = true;
                    ten1Aftertxb.Foreground = Brushes.Red;
                    SensorHouseiKeisuTxb.Text = ""; SensorHouseiTxb.Text = "";
                }
                if (CheckPoint(ten2Aftertxb.Text) > DPPlace)
                {
                    minus_flg = true;
                    ten2Aftertxb.Foreground = Brushes.Red;
                    SensorHouseiKeisuTxb.Text = ""; SensorHouseiTxb.Text = "";
                }
            }

            double xb;
            double xa;
            double yb;
            double ya;
            // The ten1 boxes hold the first reference point and the ten2 boxes the second: xb/xa
            // are the before/after values of point 1, and yb/ya those of point 2.
            if (!double.TryParse(ten1Beforetxb.Text, out xb) || !double.TryParse(ten2Beforetxb.Text, out yb) ||
                !double.TryParse(ten1Aftertxb.Text, out xa) || !double.TryParse(ten2Aftertxb.Text, out ya))
            {
                MessageBox.Show(Properties.Resources.msg_errorvalue01, Properties.Resources.msg000);
                return;
            }

            // Out-of-range entries are marked red before the digit error returns, so every
            // offending box shows at once.
            if (xb < min || xb > max) ten1Beforetxb.Foreground = Brushes.Red;
            if (xa < min || xa > max) ten1Aftertxb.Foreground = Brushes.Red;
            if (yb < min || yb > max) ten2Beforetxb.Foreground = Brushes.Red;
            if (ya < min || ya > max) ten2Aftertxb.Foreground = Brushes.Red;

            if (minus_flg == true)
            {
                MessageBox.Show(Properties.Resources.msg_errorvalue01, Properties.Resources.msg000);
                return;
            }

            if (xb < min || xa < min || yb < min || ya < min ||
                xb > max || xa > max || yb > max || ya > max)
            {
                MessageBox.Show(Properties.Resources.msg_errorvalue01, Properties.Resources.msg000);
                SensorHouseiKeisuTxb.Text = "";
                SensorHouseiTxb.Text = "";
                return;
            }

            // Equal before-values would make the slope below divide by zero.
            if (xb == yb)
            {
                ten1Beforetxb.Foreground = Brushes.Red;
                ten2Beforetxb.Foreground = Brushes.Red;
                MessageBox.Show(Properties.Resources.formSensor_16, Properties.Resources.msg000);
                SensorHouseiKeisuTxb.Text = "";
                SensorHouseiTxb.Text = "";
                return;
            }

            // 補正係数と補正量を求める
            double FactorVal = Math.Round((ya - xa) / (yb - xb), 3);
            // The slope is rounded to 3 places and the offset to DPPlace places, so after =
            // FactorVal*before + TermmVal. For example, before 10 and 110 with after 12 and 111,
            // and DPPlace 1, give (111-12)/(110-10) = 0.99 and 12 - 0.99*10 = 2.1.
            SensorHouseiKeisuTxb.Text = FactorVal.ToString();
            double TermmVal = Math.Round(xa - FactorVal * xb, DPPlace);
            // 補正量が0に近い場合は0として扱う
            if (Math.Abs(TermmVal) < 0.00001) TermmVal = 0;
            SensorHouseiTxb.Text = TermmVal.ToString();
        }

        private short CheckPoint(string txt)
        {
            // 小数点以下の桁数を返す
            int Poi = txt.LastIndexOf('.');    // 小数点
            if (Poi < 0)
            {
                return -1;
            }
            else
            {
                // Counts the characters after the last point; for example, "12.345" has its point
                // at index 2 of 6 characters, giving 3.
                return (short)(txt.Length - 1 - Poi);
            }
        }

        private void UnitCbxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var PreUnitFFlg = UnitFFlg;
            if (UnitCbx.SelectedIndex == 0) UnitFFlg = false; else UnitFFlg = true;
            // The list is rebuilt only when the unit actually changes, and the same input-type
            // index is kept.
            if (PreUnitFFlg != UnitFFlg)
            {
                int SelIndex = InputTypeCbx.SelectedIndex;
                UpdateInputListItem(SelIndex);
            }
        }

        private void UpdateInputListItem(int inputIndex)
        {
            item = new BrisaToDataBase.ItemCommonInfo();
            item.Address = _task.add_Input;
            var DicKeyStr = Common.GetDicKey(0, item.Address);
            item.MaxValue = _task.ItemCommon[DicKeyStr].MaxValue;
            // Clearing drops the selection to -1 and raises a selection change, which LoadingFlg
            // makes the handler skip.
            LoadingFlg = true;
            InputTypeCbx.Items.Clear();
            if (UnitFFlg == true)
            {
                for (int i = 0; i <= item.MaxValue; i++)
                {
                    InputTypeCbx.Items.Add(Properties.Resources.ResourceManager.GetString("Itemlist_" + item.Address.ToString() + "F_" + i.ToString("D2")) ?? "");
                }
            }
            else
            {
                for (int i = 0; i <= item.MaxValue; i++)
                {
                    InputTypeCbx.Items.Add(Properties.Resources.ResourceManager.GetString("Itemlist_" + item.Address.ToString() + "_" + i.ToString("D2")) ?? "");
                }
            }
            LoadingFlg = false;
            // The selection is restored after LoadingFlg is cleared, so this change runs
            // InputTypeCbxSelectionChanged and recomputes the limits from the new unit's table.
            InputTypeCbx.SelectedIndex = inputIndex;
        }
    }
}
