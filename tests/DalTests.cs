/*
 * Runs TerminalDAL's calls end to end against the in-memory procedures and their seed data, and
 * asserts the rows and messages that come back. Within a test the calls share state: a test
 * changes seeded documents, positions or pending parts and then reads them back through the same
 * TerminalDAL, so later asserts depend on the changes made earlier in that test. xUnit builds a
 * new DalTests for each test, so _dal is not shared between tests. The expected numbers follow
 * from the seed values plus those changes, such as a stock of 20 that becomes 18 after two parts
 * are issued.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using PelveRix.DAL;
using Xunit;

namespace PelveRix.Tests
{
    /// <summary>
    /// TerminalDAL's calls against the SQL Server stand-in with the seed data.
    /// </summary>
    public class DalTests
    {
        /// <summary>
        /// These are passed as the mode argument. After an Add call the scanned part's position is
        /// counted up, as the asserts below show; View and Search only find and show a position.
        /// </summary>
        private const int View = (int)ProcessMode.View, Add = (int)ProcessMode.Add, Search = (int)ProcessMode.Search;
        private readonly TerminalDAL _dal = new TerminalDAL();

        /// <summary>
        /// Reads receiving document 101. SingleOrDefault gives null when no row comes back, for
        /// example for a code that is not on the document. It throws if more than one row arrives,
        /// so every use also checks that at most one row is returned.
        /// </summary>
        private DataRow Income(string item, int mode, int skip = 0)
        {
            return _dal.GetItemInfoForSupplyerDocument(101, item, mode, skip).Rows.Cast<DataRow>().SingleOrDefault();
        }

        [Fact]
        public void ReceivingShowsAndSavesAPosition()
        {
            using (Ui.Connect())
            {
                // Only documents that are not complete are listed. Both 101 and 102 start open,
                // and the last assert of this test relies on that.
                Assert.Equal(new[] { 101, 102 }, _dal.GetIncomeDocuments().Rows.Cast<DataRow>().Select(r => (int)r["document_id"]));
                // An empty code with direction 1 starts at the first position of the document,
                // here BP-101, numbered 1 of its 3 positions.
                DataRow first = Income("", View, 1);
                Assert.Equal("BP-101", first["item"]);
                Assert.Equal("Накладка переднего бампера", first["descr"]);
                // While the position has no place of its own, stockplace falls back to the part's
                // main place from the directory. stockplace2 is the position's own place, so it
                // stays empty.
                Assert.Equal("A-01", first["stockplace"]);
                Assert.Equal("", first["stockplace2"]);
                Assert.Equal(5m, first["qnt_stock"]);
                // Stock per place is shown as "place: qnt" with at most two decimals. The places
                // add up, 4 + 1, to the qnt_stock of 5 above.
                Assert.Equal("A-01: 4, B-02: 1", first["qnt_stock_detail"]);
                Assert.Equal("1/3", first["navigation_status"]);

                // For document type 1 the place argument is not matched, so an empty place still
                // finds the position. The value 3.5 checks that fractions survive, and the next
                // call overwrites it with 3.
                _dal.SetQnt(1, 101, "BP-101", "", 3.5m);
                Assert.Equal(3.5m, Income("BP-101", View)["qnt"]);
                _dal.SetQnt(1, 101, "BP-101", "", 3m);
                Assert.Equal(3m, Income("BP-101", View)["qnt"]);
                _dal.SetNotes(1, 101, "BP-101", "Царапина на корпусе");
                _dal.SetStockPlace(1, 101, "BP-101", "X-09");
                DataRow saved = Income("BP-101", View);
                Assert.Equal("Царапина на корпусе", saved["notes"]);
                // Once the position has a place of its own, both columns show that place instead
                // of the directory's main place.
                Assert.Equal("X-09", saved["stockplace"]);
                Assert.Equal("X-09", saved["stockplace2"]);

                // Completing a document takes it out of the open list.
                _dal.IncomeDocumentComplete(1, 101);
                Assert.Equal(new[] { 102 }, _dal.GetIncomeDocuments().Rows.Cast<DataRow>().Select(r => (int)r["document_id"]));
            }
        }

        [Fact]
        public void AddingCountsUpAndMakesNewParts()
        {
            using (Ui.Connect())
            {
                // Codes match ignoring case and surrounding spaces, so "bp-101" counts up the
                // BP-101 position.
                Assert.Equal(3m, Income("bp-101", Add)["qnt"]);
                // HL-606 is in the directory but not on document 101. Add therefore appends a new
                // position with quantity 1 after the three seeded ones, which gives 4/4 and
                // is_new_item false.
                DataRow directoryPart = Income("HL-606", Add);
                Assert.Equal(false, directoryPart["is_new_item"]);
                Assert.Equal(1m, directoryPart["qnt"]);
                Assert.Equal("4/4", directoryPart["navigation_status"]);

                // A code missing from the directory becomes a new part, with is_new_item true.
                // Until it gets a description, its descr is the fixed new-part text. It is the
                // fifth position, so 5/5.
                DataRow unknown = Income("NEW-1", Add);
                Assert.Equal(true, unknown["is_new_item"]);
                Assert.Equal("НОВАЯ ДЕТАЛЬ", unknown["descr"]);
                Assert.Equal("", unknown["new_item_description"]);
                Assert.Equal("5/5", unknown["navigation_status"]);
                // Once a new part has a description, that text is shown as its descr.
                _dal.SetNewItemDescr(1, 101, "NEW-1", "Кронштейн");
                Assert.Equal("Кронштейн", Income("NEW-1", View)["descr"]);
                // View never creates a position, so a code that is not on the document gives no
                // row and Income returns null.
                Assert.Null(Income("HL-999", View));
            }
        }

        [Fact]
        public void NavigationStaysAtTheEndsAndZeroRemovesAPosition()
        {
            using (Ui.Connect())
            {
                // With no code, direction -1 jumps to the last position, SP-505.
                Assert.Equal("SP-505", Income("", View, -1)["item"]);
                // Stepping past either end stays at that end: forward from the last position gives
                // SP-505 again, and back from the first gives BP-101. Only a step inside the range
                // moves, as BP-101 + 1 gives OF-202.
                Assert.Equal("SP-505", Income("SP-505", View, 1)["item"]);
                Assert.Equal("BP-101", Income("BP-101", View, -1)["item"]);
                Assert.Equal("OF-202", Income("BP-101", View, 1)["item"]);
                // A document with no positions gives an empty table rather than an error.
                Assert.Empty(_dal.GetItemInfoForSupplyerDocument(999, "", View, 1).Rows);

                // A quantity of 0 deletes the position, so it can no longer be found and the count
                // drops from 3 to 2. Going back from no code lands on the new last position, 2/2.
                _dal.SetQnt(1, 101, "SP-505", "", 0m);
                Assert.Null(Income("SP-505", View));
                Assert.Equal("2/2", Income("", View, -1)["navigation_status"]);
            }
        }

        [Fact]
        public void InventoryCountsPartsByPlace()
        {
            using (Ui.Connect())
            {
                // The seed has only one open inventory document. Its stock_descr is the warehouse
                // description.
                DataRow document = _dal.GetInventoryDocuments().Rows.Cast<DataRow>().Single();
                Assert.Equal(301, document["document_id"]);
                Assert.Equal("Склад запчастей", document["stock_descr"]);

                // The first Add creates a position for BK-404 at B-02 with 1, and the second
                // counts it up to 2. Positions match by part and place, so the seeded BK-404 at
                // B-01 stays a separate position.
                _dal.GetItemInfoForInventoryDocument(301, "B-02", "BK-404", Add, 0);
                DataRow counted = _dal.GetItemInfoForInventoryDocument(301, "B-02", "BK-404", Add, 0).Rows[0];
                Assert.Equal(2m, counted["qnt"]);
                Assert.Equal("B-02", counted["stockplace"]);
                // Inventory positions are ordered by place and then by part. B-02 therefore comes
                // after B-01 and is position 2 of 2.
                Assert.Equal("2/2", counted["navigation_status"]);
                // There is no BK-404 position at Z-99, so the lookup falls back to the part at any
                // place and finds the B-01 position with 6.
                DataRow anyPlace = _dal.GetItemInfoForInventoryDocument(301, "Z-99", "bk-404", Search, 0).Rows[0];
                Assert.Equal("B-01", anyPlace["stockplace"]);
                Assert.Equal(6m, anyPlace["qnt"]);
                // NEW-2 at A-01 sorts ahead of both B places, which gives 1/3.
                DataRow unknown = _dal.GetItemInfoForInventoryDocument(301, "A-01", "NEW-2", Add, 0).Rows[0];
                Assert.Equal(true, unknown["is_new_item"]);
                Assert.Equal("1/3", unknown["navigation_status"]);

                // With type 3 the place is matched too, so 0 removes only the B-02 position. That
                // leaves NEW-2 at A-01 and BK-404 at B-01, and going back from no code gives the
                // last one, B-01, as 2/2.
                _dal.SetQnt(3, 301, "BK-404", "B-02", 0m);
                Assert.Equal("B-01", _dal.GetItemInfoForInventoryDocument(301, "", "", View, -1).Rows[0]["stockplace"]);
                Assert.Equal("2/2", _dal.GetItemInfoForInventoryDocument(301, "", "", View, -1).Rows[0]["navigation_status"]);
            }
        }

        [Fact]
        public void BarcodesAreTakenByTheIssuingMode()
        {
            using (Ui.Connect())
            {
                // In modes 0 and 1 a document barcode is taken and returns its type, id and
                // description.
                DataRow document = _dal.GetBarCodeInfo(1, "WO-7001").Rows[0];
                Assert.Equal(new object[] { "", 1, 7001, "Заказ-наряд 7001" }, document.ItemArray);
                // In modes 2 and 3 an employee badge gives type 10, the employee's id and name,
                // and a part code gives zeros with the part's description.
                DataRow badge = _dal.GetBarCodeInfo(2, "EMP-001").Rows[0];
                Assert.Equal(new object[] { "", 10, 1, "Иванов И.И." }, badge.ItemArray);
                Assert.Equal(new object[] { "", 0, 0, "Свеча зажигания" }, _dal.GetBarCodeInfo(3, "SP-505").Rows[0].ItemArray);
                // A known code of the wrong kind for the mode gives a non-empty message instead of
                // a row of data.
                Assert.NotEqual("", _dal.GetBarCodeInfo(1, "EMP-001").Rows[0]["error_msg"]);
                Assert.NotEqual("", _dal.GetBarCodeInfo(2, "WO-7001").Rows[0]["error_msg"]);
                // The message for an unknown code names that code.
                Assert.Contains("NOPE", (string)_dal.GetBarCodeInfo(0, "NOPE").Rows[0]["error_msg"]);
            }
        }

        [Fact]
        public void IssuingCountsPendingPartsAndFiltersRequestedOnes()
        {
            using (Ui.Connect())
            {
                string error;
                // The arguments are document type 1, document 7001, row 1, no code, View, employee
                // 1, direction 0, all request types. Row 3 with direction 1 stays at the end, 3/3.
                DataRow first = _dal.GetItemInfoForOutcome(1, 7001, 1, "", View, 1, 0, 0, out error).Rows[0];
                Assert.Equal("", error);
                Assert.Equal("BP-101", first["item"]);
                Assert.Equal("1/3", first["navigation_status"]);
                Assert.Equal("3/3", _dal.GetItemInfoForOutcome(1, 7001, 3, "", View, 1, 1, 0, out error).Rows[0]["navigation_status"]);

                // With request type 1 only the requested positions count. SP-505 is the second of
                // these two, so both row_number and navigation are numbered within the filtered
                // list.
                DataRow requested = _dal.GetItemInfoForOutcome(1, 7001, 2, "", View, 1, 0, 1, out error).Rows[0];
                Assert.Equal("SP-505", requested["item"]);
                Assert.Equal(2, requested["row_number"]);
                Assert.Equal("2/2", requested["navigation_status"]);
                Assert.Equal(1, requested["request_type"]);

                // Row 0 with a code finds the position by code, the third one. Two Add calls leave
                // 2 pending for employee 1.
                _dal.GetItemInfoForOutcome(1, 7001, 0, "SP-505", Add, 1, 0, 0, out error);
                DataRow issued = _dal.GetItemInfoForOutcome(1, 7001, 0, "sp-505", Add, 1, 0, 0, out error).Rows[0];
                Assert.Equal(3, issued["row_number"]);
                Assert.Equal(2m, issued["qnt_to_output"]);
                // Pending parts are kept per issuing employee, so employee 2 sees 0. After
                // clearing employee 1's pending parts, employee 1 sees 0 too.
                Assert.Equal(0m, _dal.GetItemInfoForOutcome(1, 7001, 3, "", View, 2, 0, 0, out error).Rows[0]["qnt_to_output"]);
                _dal.ClearOutcome(1, 7001, 1);
                Assert.Equal(0m, _dal.GetItemInfoForOutcome(1, 7001, 3, "", View, 1, 0, 0, out error).Rows[0]["qnt_to_output"]);

                // A code that is not on the document gives an empty table and a message naming the
                // code.
                Assert.Empty(_dal.GetItemInfoForOutcome(1, 7001, 0, "HL-606", View, 1, 0, 0, out error).Rows);
                Assert.Contains("HL-606", error);
                // Document 8001 has no positions under the requested-only filter, so an error
                // message comes back.
                _dal.GetItemInfoForOutcome(2, 8001, 1, "", View, 1, 0, 1, out error);
                Assert.NotEqual("", error);
            }
        }

        [Fact]
        public void CloseOutcomeNeedsAnotherReceiverAndPendingPartsThenTakesTheStockDown()
        {
            using (Ui.Connect())
            {
                // Nothing is pending yet for employee 1, so closing is refused.
                Assert.NotEqual("", _dal.CloseOutcome(1, 7001, 1, 2));
                string error;
                _dal.GetItemInfoForOutcome(1, 7001, 0, "SP-505", Add, 1, 0, 0, out error);
                _dal.GetItemInfoForOutcome(1, 7001, 0, "SP-505", Add, 1, 0, 0, out error);
                // The receiver must be a different employee from the one issuing, even with parts
                // pending.
                Assert.NotEqual("", _dal.CloseOutcome(1, 7001, 1, 1));

                // Closing takes the 2 pending SP-505 off the stock, 20 down to 18, and off the
                // position's quantity, 4 down to 2. It also removes the pending row, so
                // qnt_to_output is 0 and a second close is refused again.
                Assert.Equal("", _dal.CloseOutcome(1, 7001, 1, 2));
                Assert.Equal(18m, _dal.GetItemInfo("SP-505").Rows[0]["qnt_stock"]);
                DataRow position = _dal.GetItemInfoForOutcome(1, 7001, 3, "", View, 1, 0, 0, out error).Rows[0];
                Assert.Equal(2m, position["qnt"]);
                Assert.Equal(0m, position["qnt_to_output"]);
                Assert.NotEqual("", _dal.CloseOutcome(1, 7001, 1, 2));
            }
        }

        [Fact]
        public void LookUpsFindPartsAndUnknownProceduresFail()
        {
            using (Ui.Connect())
            {
                // The search text matches either the code or the description, ignoring case, and
                // results are ordered by description.
                Assert.Equal(new[] { "AF-303", "OF-202" }, _dal.GetItemList(0, 0, 101, "фильтр").Rows.Cast<DataRow>().Select(r => (string)r["item"]));
                Assert.Equal(6, _dal.GetItemList(0, 0, 101, "").Rows.Count);
                // A null search text is passed on as empty and lists all six parts, the same as
                // "".
                Assert.Equal(6, _dal.GetItemList(0, 0, 101, null).Rows.Count);
                DataRow item = _dal.GetItemInfo("bp-101").Rows[0];
                // The row holds the code as stored, the description, the unit and the total stock
                // summed over places.
                Assert.Equal(new object[] { "BP-101", "Накладка переднего бампера", "шт.", 5m }, item.ItemArray);
                Assert.Empty(_dal.GetItemInfo("NOPE").Rows);

                // An unknown procedure must come out of SqlCommand as SqlException. The call that
                // follows still works, so the failure leaves the connection usable.
                var command = new SqlCommand("sp_missing", MainStaticObject.Connection) { CommandType = CommandType.StoredProcedure };
                Assert.Throws<SqlException>(() => command.ExecuteNonQuery());
                Assert.Equal(2, _dal.GetIncomeDocuments().Rows.Count);
            }
        }
    }
}
