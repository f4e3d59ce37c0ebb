/*
 * Holds one module's data as a WPF binding source: the toolkit's source generator turns each
 * [ObservableProperty] field into a public property that raises change notifications. The nullable
 * flags and counts start at false or 0, and the name starts empty. The register info, register
 * list and three tab collections start null until assigned.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BrisaToDataBase;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace WpfBrisaToProSIF.Model
{
    public partial class ProSIFData : ObservableObject
    {
        /// <summary>
        /// 選択チェック。
        /// </summary>
        [ObservableProperty]
        private bool? isSelected = false;

        /// <summary>
        /// ﾊﾟﾗﾒｰﾀ名。
        /// </summary>
        [ObservableProperty]
        private string moduleName = string.Empty;

        /// <summary>
        /// PLCレジスタ開始番号情報。
        /// </summary>
        [ObservableProperty]
        private ItemCommonInfoSIF plcRegisterStarNo;

        /// <summary>
        /// Instrument number of this module.
        /// </summary>
        [ObservableProperty]
        private ushort instrumentNum;

        /// <summary>
        /// 監視レジスタ位置。
        /// </summary>
        [ObservableProperty]
        private List<ItemCommonInfoSIF> settingkmk;

        /// <summary>
        /// 監視項目数量。
        /// </summary>
        [ObservableProperty]
        private ushort? monitorItemRem = 0;

        /// <summary>
        /// 設定レジスタ数量。
        /// </summary>
        [ObservableProperty]
        private ushort? setItemRem = 0;

        /// <summary>
        /// モジュール表示。
        /// </summary>
        [ObservableProperty]
        private bool? moduleVisible = false;

        /// <summary>
        /// Items shown on the monitor tab. Assigning a new collection notifies the view, and item
        /// changes are announced by the collection itself.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<ItemSIFInfoDisplay> monitorTab;

        /// <summary>
        /// Items shown on the setting tab, notified the same way.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<ItemSIFInfoDisplay> settingTab;

        /// <summary>
        /// Items shown on the register tab, notified the same way.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<ItemSIFInfoDisplay> registerTab;
    }
}
