using System.Data;
using System.Linq;
using System.Windows.Forms;
using PelveRix.DAL;
using Xunit;

namespace PelveRix.Tests
{
    /// <summary>
    /// Each screen's job through its real form, driven by keys, menu items and scans.
    /// </summary>
    public class ScreenTests
    {
        [Fact]
        public void SupplierReceivingAddsPartsAndSavesTheirData()
        {
            Ui.Run(() =>
            {
                var form = Ui.Open(new SupplyerInputScan(101));
                var code = Ui.Field<TextBox>(form, "textBoxScanCode");
                Assert.Equal("BP-101", Ui.Text(form, "labelItem"));
                Assert.Equal("1/3", Ui.Text(form, "labelNavigation"));

                Ui.Scan("OF-202");
                Assert.Equal("6 шт.", Ui.Text(form, "labelQntAndMeasure"));
                Assert.Equal("Место: C-01", Ui.Text(form, "labelStockPlace"));
                code.Text = "BP-101";
                Ui.Press(form, Keys.Enter, code);
                Assert.Equal("3 шт.", Ui.Text(form, "labelQntAndMeasure"));
                Ui.Press(form, Keys.Right);
                Assert.Equal("OF-202", Ui.Text(form, "labelItem"));

                Ui.WhenDialog<ChangeNewItemDescr>("Кронштейн");
                Ui.Scan("NEW-7");
                Assert.Equal("КРОНШТЕЙН", Ui.Text(form, "labelItemDescr"));
                Assert.Equal("4/4", Ui.Text(form, "labelNavigation"));

                Ui.WhenModal(dialog =>
                {
                    Ui.Field<TextBox>(dialog, "textBoxValue").Text = "abc";
                    Ui.Press(dialog, Keys.Enter);
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                    Ui.Field<TextBox>(dialog, "textBoxValue").Text = "2,5";
                    Ui.Press(dialog, Keys.Enter);
                });
                Ui.Press(form, Keys.D0 | Keys.Control);
                Assert.Equal("2.5 шт.", Ui.Text(form, "labelQntAndMeasure"));

                Ui.WhenModal(dialog => Ui.Feed("X-01"));
                Ui.Press(form, Keys.F2);
                Assert.Equal("Место: X-01", Ui.Text(form, "labelStockPlace"));

                Ui.WhenModal(list =>
                {
                    Ui.Field<TextBox>(list, "textBoxDescr").Text = "свеча";
                    Ui.Press((Form)list, Keys.Enter);
                    Ui.Press((Form)list, Keys.Enter);
                });
                Ui.Press(form, Keys.F1);
                Assert.Equal("SP-505", code.Text);

                Ui.WhenMessage("Временно заблокировано.");
                Ui.Click(form, "MenuPrintLabel");
                Ui.WhenMessage("Завершить обработку документа?", DialogResult.Yes);
                Ui.Click(form, "MenuComplete");
                Assert.False(form.Visible);

                var dal = new TerminalDAL();
                DataRow saved = dal.GetItemInfoForSupplyerDocument(101, "NEW-7", 0, 0).Rows[0];
                Assert.Equal(2.5m, saved["qnt"]);
                Assert.Equal("X-01", saved["stockplace2"]);
                Assert.DoesNotContain(101, dal.GetIncomeDocuments().Rows.Cast<DataRow>().Select(r => (int)r["document_id"]));
            });
        }
    }
}
