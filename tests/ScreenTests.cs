using System.Data;
using System.Drawing;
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
                // Document 101 opens on the first of its three parts, so the navigation reads 1/3.
                var form = Ui.Open(new SupplyerInputScan(101));
                var code = Ui.Field<TextBox>(form, "textBoxScanCode");
                Assert.Equal("BP-101", Ui.Text(form, "labelItem"));
                Assert.Equal("1/3", Ui.Text(form, "labelNavigation"));

                // Scanning a part already in the document moves the screen to that part, and
                // OF-202 shows its 6 pieces and place C-01.
                Ui.Scan("OF-202");
                Assert.Equal("6 шт.", Ui.Text(form, "labelQntAndMeasure"));
                Assert.Equal("Место: C-01", Ui.Text(form, "labelStockPlace"));
                // Press gives Enter to the form's handler first and to the box only if the form
                // leaves it unhandled; here it brings BP-101 back with its 3 pieces.
                code.Text = "BP-101";
                Ui.Press(form, Keys.Enter, code);
                Assert.Equal("3 шт.", Ui.Text(form, "labelQntAndMeasure"));
                Ui.Press(form, Keys.Right);
                Assert.Equal("OF-202", Ui.Text(form, "labelItem"));

                // With search mode on, an unknown code is only reported as not found.
                Ui.Click(form, "MenuSearchMode");
                Ui.Scan("NEW-7");
                Assert.Contains("НЕ НАЙДЕНА", Ui.Text(form, "labelItemDescr"));
                Ui.Click(form, "MenuSearchMode");
                // With search mode off again, the same code opens ChangeNewItemDescr, whose answer
                // is already queued. The typed name is shown in upper case, and the part becomes
                // the fourth entry, 4/4.
                Ui.WhenDialog<ChangeNewItemDescr>("Кронштейн");
                Ui.Scan("NEW-7");
                Assert.Equal("КРОНШТЕЙН", Ui.Text(form, "labelItemDescr"));
                Assert.Equal("4/4", Ui.Text(form, "labelNavigation"));

                // The quantity dialog that Ctrl+0 opens is answered in place. 'abc' is refused and
                // leaves DialogResult at None, so the dialog stays open; then '2,5' with a decimal
                // comma is accepted and shown as 2.5.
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

                // The F2 dialog is answered with Feed, the helper for a scan while a dialog is
                // open, and the place read there becomes X-01.
                Ui.WhenModal(dialog => Ui.Feed("X-01"));
                Ui.Press(form, Keys.F2);
                Assert.Equal("Место: X-01", Ui.Text(form, "labelStockPlace"));

                // F1 opens the parts list. The first Enter searches by the typed description, the
                // second picks the result, and the picked code lands in the scan box.
                Ui.WhenModal(list =>
                {
                    Ui.Field<TextBox>(list, "textBoxDescr").Text = "свеча";
                    Ui.Press((Form)list, Keys.Enter);
                    Ui.Press((Form)list, Keys.Enter);
                });
                Ui.Press(form, Keys.F1);
                Assert.Equal("SP-505", code.Text);

                // Print label only shows a message. Complete asks for confirmation, and Yes closes
                // the screen.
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

        [Fact]
        public void MainScreenListsTheOpenDocumentsAndOpensTheirScreens()
        {
            Ui.Run(() =>
            {
                var form = Ui.Open(new MainForm());
                var list = Ui.Field<ListBox>(form, "listBoxDocuments");
                // The income menu fills the list with the two open documents of the seed data.
                Ui.Click(form, "MenuIncome");
                Assert.Equal(2, list.Items.Count);
                // Enter opens the selected document's screen, with its answer queued first.
                // Document 101 is completed through the DAL while its screen is open, so once the
                // screen closes the list holds only 102.
                Ui.WhenModal(screen =>
                {
                    Assert.Equal("101", Ui.Text(Assert.IsType<SupplyerInputScan>(screen), "labelDocumentId"));
                    new TerminalDAL().IncomeDocumentComplete(1, 101);
                    Ui.Press(screen, Keys.Escape);
                });
                Ui.Press(form, Keys.Enter);
                Assert.Equal(102, ((DataRowView)list.Items[0])["document_id"]);
                Assert.Equal(1, list.Items.Count);

                // The ChangeStockPlace dialog is answered before the inventory screen, so the two
                // answers are queued in that order; escaping the dialog still leads to the screen.
                Ui.Click(form, "MenuInventory");
                Ui.WhenModal(dialog => Ui.Press(Assert.IsType<ChangeStockPlace>(dialog), Keys.Escape));
                Ui.WhenModal(screen =>
                {
                    Assert.Equal("Склад запчастей", Ui.Text(Assert.IsType<InventoryInputScan>(screen), "labelStockDescr"));
                    Ui.Press(screen, Keys.Escape);
                });
                Ui.Press(form, Keys.Enter);

                // The outcome menu opens OutcomeDocScan, which is escaped here. Then Escape on the
                // main screen empties the list, and a second Escape closes the screen.
                Ui.WhenModal(dialog => Ui.Press(Assert.IsType<OutcomeDocScan>(dialog), Keys.Escape));
                Ui.Click(form, "MenuOutcome");
                Ui.Press(form, Keys.Escape);
                Assert.Empty(list.Items);
                Ui.Press(form, Keys.Escape);
                Assert.False(form.Visible);
            });
        }

        [Fact]
        public void InventoryCountsPartsAtTheScannedPlace()
        {
            Ui.Run(() =>
            {
                // The place dialog opens while the screen loads, so the scan that answers it is
                // queued before Open.
                Ui.WhenModal(dialog => Ui.Feed("B-02"));
                var form = Ui.Open(new InventoryInputScan(301, "Склад запчастей"));
                Assert.Equal("B-02", Ui.Text(form, "labelStockPlace"));
                // Two scans of the same part count it up to 2 in one entry, and BK-404 is the
                // second of two entries.
                Ui.Scan("BK-404");
                Ui.Scan("BK-404");
                Assert.Equal("2 шт.", Ui.Text(form, "labelQntAndMeasure"));
                Assert.Equal("2/2", Ui.Text(form, "labelNavigation"));

                // In search mode SP-505 is only reported as not found.
                Ui.Click(form, "MenuSearchMode");
                Ui.Scan("SP-505");
                Assert.Contains("НЕ НАЙДЕНА", Ui.Text(form, "labelItemDescr"));
                Ui.Click(form, "MenuSearchMode");

                Ui.WhenDialog<ChangeNewItemDescr>("Кронштейн");
                Ui.Scan("NEW-8");
                Assert.Equal("КРОНШТЕЙН", Ui.Text(form, "labelItemDescr"));
                Assert.Equal("3/3", Ui.Text(form, "labelNavigation"));
                // Setting the new part's quantity to 0 with Ctrl+0 removes its entry, so the
                // screen falls back to BK-404 and 2/2.
                Ui.WhenDialog<ChangeQnt>("0");
                Ui.Press(form, Keys.D0 | Keys.Control);
                Assert.Equal("BK-404", Ui.Text(form, "labelItem"));
                Assert.Equal("2/2", Ui.Text(form, "labelNavigation"));
                // Left reaches the first entry, which shows its own place B-01 and its 6 pieces.
                Ui.Press(form, Keys.Left);
                Assert.Equal("B-01", Ui.Text(form, "labelStockPlace"));
                Assert.Equal("6 шт.", Ui.Text(form, "labelQntAndMeasure"));

                // F2 changes the shown entry's place to A-01. Completing with Yes closes the
                // screen and leaves no inventory document.
                Ui.WhenDialog<ChangeStockPlace>("A-01");
                Ui.Press(form, Keys.F2);
                Assert.Equal("A-01", Ui.Text(form, "labelStockPlace"));
                Ui.WhenMessage("Завершить обработку документа?", DialogResult.Yes);
                Ui.Click(form, "MenuComplete");
                Assert.False(form.Visible);
                Assert.Empty(new TerminalDAL().GetInventoryDocuments().Rows);
            });
        }

        [Fact]
        public void IssuingHandsScannedPartsFromTheIssuerToTheReceiver()
        {
            Ui.Run(() =>
            {
                // Both answers are queued before Open. A part code given to OutcomeDocScan brings
                // a message asking for a document, and pressing OK and then scanning WO-7001 gets
                // past it.
                Ui.WhenModal(dialog =>
                {
                    Assert.IsType<OutcomeDocScan>(dialog);
                    Ui.Feed("BP-101");
                });
                Ui.WhenModal(box =>
                {
                    Assert.Equal("Отсканируйте документ", Ui.MessageText(box));
                    box.DialogResult = DialogResult.OK;
                    Ui.Feed("WO-7001");
                });
                var form = Ui.Open(new OutcomeMainForm());
                Assert.Equal("Заказ-наряд 7001: подбор", Ui.Text(form, "labelModeDescr"));
                Assert.Equal("BP-101", Ui.Text(form, "labelItem"));
                Assert.Equal("1/3", Ui.Text(form, "labelNavigation"));
                // After the first F1 and then Right, SP-505 shows as 2/2, so the list holds two
                // entries where it held three; F1 is then pressed on SP-505.
                Ui.Press(form, Keys.F1);
                Ui.Press(form, Keys.Right);
                Assert.Equal("SP-505", Ui.Text(form, "labelItem"));
                Assert.Equal("2/2", Ui.Text(form, "labelNavigation"));
                Ui.Press(form, Keys.F1);

                // The first employee scan sets the issuer. Part scans then count the issued
                // pieces, and the label is red after SP-505 and light green after BP-101.
                Ui.Scan("EMP-001");
                Assert.Equal("Выдает: Иванов И.И.", Ui.Text(form, "labelFioStock"));
                Ui.Scan("SP-505");
                var issued = Ui.Field<Label>(form, "labelOut");
                Assert.Equal("Выдано: 1 шт.", issued.Text);
                Assert.Equal(Color.Red, issued.ForeColor);
                Ui.Scan("BP-101");
                Assert.Equal(Color.LightGreen, issued.ForeColor);

                // Scanning the issuer again as the receiver is refused with a message. The screen
                // moves to issuing mode with the issued count back at 0.
                Ui.WhenMessage("Получатель должен быть другим сотрудником");
                Ui.Scan("EMP-001");
                Assert.Equal("Заказ-наряд 7001: выдача", Ui.Text(form, "labelModeDescr"));
                Assert.Equal("Выдано: 0 шт.", issued.Text);
                // After SP-505 is scanned again, a different employee as the receiver brings a
                // message naming that employee and closes the screen; SP-505's stock then reads
                // 19.
                Ui.Scan("SP-505");
                Ui.WhenMessage("Петров П.П.");
                Ui.Scan("EMP-002");
                Assert.False(form.Visible);
                Assert.Equal(19m, new TerminalDAL().GetItemInfo("SP-505").Rows[0]["qnt_stock"]);
            });
        }

        [Fact]
        public void PartsDirectoryFindsPartsByDescriptionAndPicksOne()
        {
            Ui.Run(() =>
            {
                // Searching 'фильтр' matches both filter descriptions regardless of case. Enter on
                // the second one picks OF-202 with DialogResult OK.
                var form = Ui.Open(new ItemList { DocumentId = 101 });
                Ui.Field<TextBox>(form, "textBoxDescr").Text = "фильтр";
                Ui.Press(form, Keys.Enter);
                var list = Ui.Field<ListBox>(form, "listBoxItems");
                Assert.Equal(new[] { "Фильтр воздушный", "Фильтр масляный" }, list.Items.Cast<DataRowView>().Select(r => r["descr"]));
                list.SelectedIndex = 1;
                Ui.Press(form, Keys.Enter);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("OF-202", form.Item);

                // Escape cancels and leaves Item empty.
                var closed = Ui.Open(new ItemList { DocumentId = 101 });
                Ui.Press(closed, Keys.Escape);
                Assert.Equal(DialogResult.Cancel, closed.DialogResult);
                Assert.Equal("", closed.Item);
            });
        }
    }
}
