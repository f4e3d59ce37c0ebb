/*
 * Plain data holders for report output, with no behaviour. DataInforReport carries one report's
 * heading strings. DataForReport carries one row of ProductId, ParaName, ParaSet and Tani strings.
 */
using System.Drawing.Text;
using System.Windows;
using System.Xml.Serialization;

namespace ConsoleApp.Class
{
    public class DataInforReport
    {
        public string CompanyName { get; set; }
        public string Address { get; set; }
        public string Tel { get; set; }
        public string Header { get; set; }
        public string Title { get; set; }
        public string Koumoku { get; set; }
        public string SetData { get;set; }
        public string TaniT { get;set; }
        public string Day { get;set;}
        public string SoName { get;set;}
    }
    public class DataForReport
    {
        public string ProductId { get; set; }
        public string ParaName { get; set; }
        public string ParaSet { get; set; }
        public string Tani { get; set; }
    }

}
