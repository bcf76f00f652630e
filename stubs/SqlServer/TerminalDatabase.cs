// Stand-in for the terminal database on SQL Server: its stored procedures, run over tables
// that are loaded from the seed file (a DataSet XML) at start and kept in memory.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SqlServer
{
    public sealed class TerminalDatabase
    {
        private const string NewItemText = "НОВАЯ ДЕТАЛЬ";
        private readonly DataSet _data = new DataSet("terminal");

        public TerminalDatabase(string seedPath)
        {
            Define("warehouse", "descr");
            Define("items", "item", "descr", "measure_descr", "main_place");
            Define("stock", "item", "place", "qnt:decimal");
            Define("employees", "emp_id:int", "fio", "badge");
            Define("documents", "document_id:int", "document_type:int", "descr", "complete:bool");
            Define("positions", "document_id:int", "item", "stockplace", "qnt:decimal", "notes", "new_item_description", "is_new_item:bool");
            Define("outcome_documents", "document_type_id:int", "document_id:int", "descr", "barcode");
            Define("outcome_positions", "document_type_id:int", "document_id:int", "item", "qnt:decimal", "request_type:int");
            Define("pending", "document_type_id:int", "document_id:int", "item", "emp_id_out:int", "qnt:decimal");
            _data.ReadXml(seedPath, XmlReadMode.IgnoreSchema);
            foreach (DataTable table in _data.Tables)
            foreach (DataRow row in table.Rows)
            foreach (DataColumn column in table.Columns)
                if (row[column] is DBNull) row[column] = column.DefaultValue;
            _data.AcceptChanges();
        }

        private DataTable this[string table]
        {
            get { return _data.Tables[table]; }
        }

        /// <summary>
        /// Runs a stored procedure: the parameters by name without '@' (null for a .NET null);
        /// output parameters are filled into outputs. Returns the result set, or null for none.
        /// </summary>
        public DataTable Call(string procedure, IDictionary<string, object> parameters, IDictionary<string, object> outputs)
        {
            Func<string, string> text = name => parameters.TryGetValue(name, out object value) ? (string)value ?? "" : "";
            Func<string, int> number = name => parameters.TryGetValue(name, out object value) && value != null ? Convert.ToInt32(value) : 0;
            lock (_data)
            {
                switch (procedure.ToLowerInvariant())
                {
                    case "sp_tdxch000_01":
                        return BarCodeInfo(number("mode"), text("barCode").Trim());
                    case "sp_tdxch000_03":
                        return ItemInfo(text("item").Trim());
                    case "sp_tdxch002_01":
                        return Documents(1, "document_id:int", "descr");
                    case "sp_tdxch004_01":
                        return Documents(3, "document_id:int", "descr", "stock_descr");
                    case "sp_tdxch002_02":
                        return ItemList(text("descr").Trim());
                    case "sp_tdxch002_03":
                        return IncomePosition(number("document_id"), text("item").Trim(), number("mode"), number("skip_direction"));
                    case "sp_tdxch004_03":
                        return InventoryPosition(number("document_id"), text("stockplace").Trim(), text("item").Trim(), number("mode"), number("skip_direction"));
                    case "sp_tdxch002_04":
                        SetQnt(number("document_type"), number("document_id"), text("item").Trim(), text("stockplace").Trim(), parameters["qnt"] == null ? 0 : (decimal)parameters["qnt"]);
                        return null;
                    case "sp_tdxch002_05":
                        SetField(number("document_id"), text("item").Trim(), "notes", text("notes"));
                        return null;
                    case "sp_tdxch002_06":
                        SetField(number("document_id"), text("item").Trim(), "stockplace", text("stockplace").Trim());
                        return null;
                    case "sp_tdxch002_07":
                        SetField(number("document_id"), text("item").Trim(), "new_item_description", text("new_item_descr").Trim());
                        return null;
                    case "sp_tdxch002_08":
                        foreach (DataRow document in Select("documents", "document_id", number("document_id"))) document["complete"] = true;
                        return null;
                    case "sp_tdxch003_01":
                        foreach (DataRow row in Pending(number("document_type_id"), number("document_id"), number("emp_id_out"))) row.Delete();
                        this["pending"].AcceptChanges();
                        return null;
                    case "sp_tdxch003_03":
                        return OutcomePosition(number("document_type_id"), number("document_id"), number("row_number"), text("item").Trim(),
                            number("mode"), number("emp_id_out"), number("skip_direction"), number("request_type"), outputs);
                    case "sp_tdxch003_08":
                        outputs["error_msg"] = CloseOutcome(number("document_type_id"), number("document_id"), number("emp_id_out"), number("emp_id_in"));
                        return null;
                    default:
                        // Unlike SQL Server, which reports an unknown procedure as a server error
                        // that SqlClient raises as SqlException, this stub throws
                        // MissingMethodException, though with the same message text.
                        throw new MissingMethodException("Could not find stored procedure '" + procedure + "'.");
                }
            }
        }

        #region Tables

        /// <summary>
        /// A table with columns given as "name" (nvarchar) or "name:int|decimal|bool".
        /// </summary>
        private static DataTable NewTable(string name, params string[] columns)
        {
            var table = new DataTable(name);
            foreach (string column in columns)
            {
                string[] parts = column.Split(':');
                Type type = parts.Length == 1 ? typeof(string)
                    : parts[1] == "int" ? typeof(int) : parts[1] == "decimal" ? typeof(decimal) : typeof(bool);
                table.Columns.Add(parts[0], type).DefaultValue = type == typeof(string) ? "" : type == typeof(int) ? 0 : type == typeof(decimal) ? (object)0m : false;
            }
            return table;
        }

        private void Define(string name, params string[] columns)
        {
            _data.Tables.Add(NewTable(name, columns));
        }

        private static bool Same(object a, string b)
        {
            return string.Equals(a.ToString().Trim(), b, StringComparison.OrdinalIgnoreCase);
        }

        private List<DataRow> Select(string table, string column, object value)
        {
            return this[table].Rows.Cast<DataRow>().Where(row => value is string ? Same(row[column], (string)value) : row[column].Equals(value)).ToList();
        }

        private DataRow Find(string table, string column, string value)
        {
            return value.Length == 0 ? null : Select(table, column, value).FirstOrDefault();
        }

        private string Warehouse
        {
            get { return this["warehouse"].Rows.Count == 0 ? "" : this["warehouse"].Rows[0]["descr"].ToString(); }
        }

        #endregion

        #region Parts

        private decimal StockQnt(string item)
        {
            return Select("stock", "item", item).Sum(row => (decimal)row["qnt"]);
        }

        private string StockDetail(string item)
        {
            return string.Join(", ", Select("stock", "item", item).Select(row => row["place"] + ": " + ((decimal)row["qnt"]).ToString("0.##")));
        }

        /// <summary>
        /// The directory's description, or a new part's own name, or the new part text.
        /// </summary>
        private string Describe(DataRow position)
        {
            DataRow item = Find("items", "item", position["item"].ToString());
            if (item != null) return item["descr"].ToString();
            string name = position["new_item_description"].ToString();
            return name.Length != 0 ? name : NewItemText;
        }

        private string Measure(string code)
        {
            DataRow item = Find("items", "item", code);
            return item == null ? "шт." : item["measure_descr"].ToString();
        }

        private DataTable ItemInfo(string code)
        {
            DataTable result = NewTable("result", "item", "descr", "measure_descr", "qnt_stock:decimal");
            DataRow item = Find("items", "item", code);
            if (item != null) result.Rows.Add(item["item"], item["descr"], item["measure_descr"], StockQnt(code));
            return result;
        }

        private DataTable ItemList(string descr)
        {
            DataTable result = NewTable("result", "item", "descr");
            foreach (DataRow item in this["items"].Rows.Cast<DataRow>()
                         .Where(row => row["item"].ToString().IndexOf(descr, StringComparison.OrdinalIgnoreCase) >= 0
                                       || row["descr"].ToString().IndexOf(descr, StringComparison.OrdinalIgnoreCase) >= 0)
                         .OrderBy(row => row["descr"].ToString(), StringComparer.OrdinalIgnoreCase))
                result.Rows.Add(item["item"], item["descr"]);
            return result;
        }

        private DataTable BarCodeInfo(int mode, string code)
        {
            DataTable result = NewTable("result", "error_msg", "document_type_id:int", "document_id:int", "document_descr");
            DataRow document = Find("outcome_documents", "barcode", code);
            DataRow employee = Find("employees", "badge", code);
            DataRow item = Find("items", "item", code);
            DataRow row = result.NewRow();
            foreach (DataColumn column in result.Columns) row[column] = DBNull.Value;
            row["error_msg"] = "";
            if ((mode == 0 || mode == 1) && document != null)
                row.ItemArray = new[] { "", document["document_type_id"], document["document_id"], document["descr"] };
            else if ((mode == 2 || mode == 3) && employee != null)
                row.ItemArray = new[] { "", 10, employee["emp_id"], employee["fio"] };
            else if ((mode == 2 || mode == 3) && item != null)
                row.ItemArray = new object[] { "", 0, 0, item["descr"] };
            else if (document == null && employee == null && item == null)
                row["error_msg"] = "Код " + code + " не найден";
            else if (mode == 0 || mode == 1)
                row["error_msg"] = "Отсканируйте документ";
            else if (mode == 2 || mode == 3)
                row["error_msg"] = "Отсканируйте пропуск или деталь";
            else
                row["error_msg"] = "Сканирование сейчас не ожидается";
            result.Rows.Add(row);
            return result;
        }

        #endregion

        #region Receiving and inventory

        private DataTable Documents(int documentType, params string[] columns)
        {
            DataTable result = NewTable("result", columns);
            foreach (DataRow document in Select("documents", "document_type", documentType).Where(row => !(bool)row["complete"]))
                result.Rows.Add(columns.Length == 2
                    ? new[] { document["document_id"], document["descr"] }
                    : new[] { document["document_id"], document["descr"], Warehouse });
            return result;
        }

        private List<DataRow> Positions(int documentId)
        {
            return Select("positions", "document_id", documentId);
        }

        /// <summary>
        /// Counts one more of the part at the place: its position, or a new one with 1; a code
        /// that isn't in the directory becomes a new part.
        /// </summary>
        private DataRow CountOne(int documentId, List<DataRow> positions, string code, string place)
        {
            DataRow position = positions.FirstOrDefault(row => Same(row["item"], code) && (place == null || Same(row["stockplace"], place)));
            if (position != null)
            {
                position["qnt"] = (decimal)position["qnt"] + 1;
                return position;
            }
            DataRow item = Find("items", "item", code);
            position = this["positions"].NewRow();
            position["document_id"] = documentId;
            position["item"] = item == null ? code : item["item"];
            position["stockplace"] = place ?? "";
            position["qnt"] = 1m;
            position["is_new_item"] = item == null;
            this["positions"].Rows.Add(position);
            positions.Add(position);
            return position;
        }

        /// <summary>
        /// The position at index moved by one in the direction; with no index, the first (1) or
        /// the last (-1); at either end it stays. Direction 0 with no index gives none.
        /// </summary>
        private static DataRow Move(List<DataRow> positions, int index, int skipDirection)
        {
            if (positions.Count == 0 || (index < 0 && skipDirection == 0)) return null;
            if (index < 0) return positions[skipDirection > 0 ? 0 : positions.Count - 1];
            return positions[Math.Max(0, Math.Min(positions.Count - 1, index + skipDirection))];
        }

        /// <summary>
        /// "k/N": the position's number among the positions and their count.
        /// </summary>
        private static string Navigation(List<DataRow> positions, DataRow position)
        {
            return (positions.IndexOf(position) + 1) + "/" + positions.Count;
        }

        private DataTable IncomePosition(int documentId, string code, int mode, int skipDirection)
        {
            DataTable result = NewTable("result", "is_new_item:bool", "item", "descr", "stock_descr", "qnt_stock:decimal", "measure_descr",
                "stockplace", "qnt_stock_detail", "qnt:decimal", "notes", "navigation_status", "stockplace2", "new_item_description");
            List<DataRow> positions = Positions(documentId);
            DataRow position = mode == 1 && code.Length != 0
                ? CountOne(documentId, positions, code, null)
                : Move(positions, code.Length == 0 ? -1 : positions.FindIndex(row => Same(row["item"], code)), skipDirection);
            if (position == null) return result;
            string item = position["item"].ToString();
            DataRow directory = Find("items", "item", item);
            string place = position["stockplace"].ToString();
            result.Rows.Add(position["is_new_item"], item, Describe(position), Warehouse, StockQnt(item), Measure(item),
                place.Length != 0 || directory == null ? place : directory["main_place"], StockDetail(item), position["qnt"],
                position["notes"], Navigation(positions, position), place, position["new_item_description"]);
            return result;
        }

        private DataTable InventoryPosition(int documentId, string place, string code, int mode, int skipDirection)
        {
            DataTable result = NewTable("result", "is_new_item:bool", "item", "descr", "stockplace", "qnt:decimal", "measure_descr",
                "navigation_status", "new_item_description");
            List<DataRow> positions = Positions(documentId);
            DataRow position = null;
            if (mode == 1 && code.Length != 0) position = CountOne(documentId, positions, code, place);
            positions = positions.OrderBy(row => row["stockplace"].ToString(), StringComparer.OrdinalIgnoreCase)
                .ThenBy(row => row["item"].ToString(), StringComparer.OrdinalIgnoreCase).ToList();
            if (position == null)
            {
                int index = positions.FindIndex(row => Same(row["item"], code) && Same(row["stockplace"], place));
                if (index < 0) index = positions.FindIndex(row => Same(row["item"], code));
                position = Move(positions, code.Length == 0 ? -1 : index, skipDirection);
            }
            if (position == null) return result;
            string item = position["item"].ToString();
            result.Rows.Add(position["is_new_item"], item, Describe(position), position["stockplace"], position["qnt"], Measure(item),
                Navigation(positions, position), position["new_item_description"]);
            return result;
        }

        /// <summary>
        /// Sets the quantity of the part's position (inventory: at the place); 0 removes it.
        /// </summary>
        private void SetQnt(int documentType, int documentId, string code, string place, decimal qnt)
        {
            foreach (DataRow position in Positions(documentId).Where(row => Same(row["item"], code) && (documentType != 3 || Same(row["stockplace"], place))))
            {
                if (qnt == 0) position.Delete();
                else position["qnt"] = qnt;
            }
            this["positions"].AcceptChanges();
        }

        private void SetField(int documentId, string code, string column, string value)
        {
            foreach (DataRow position in Positions(documentId).Where(row => Same(row["item"], code))) position[column] = value;
        }

        #endregion

        #region Issuing

        private List<DataRow> Pending(int documentTypeId, int documentId, int empIdOut)
        {
            return this["pending"].Rows.Cast<DataRow>().Where(row => (int)row["document_type_id"] == documentTypeId
                && (int)row["document_id"] == documentId && (int)row["emp_id_out"] == empIdOut).ToList();
        }

        private DataTable OutcomePosition(int documentTypeId, int documentId, int rowNumber, string code, int mode, int empIdOut,
            int skipDirection, int requestType, IDictionary<string, object> outputs)
        {
            DataTable result = NewTable("result", "row_number:int", "item", "descr", "navigation_status", "stock_descr", "qnt_stock_detail",
                "qnt:decimal", "measure_descr", "request_type:int", "qnt_to_output:decimal");
            List<DataRow> positions = this["outcome_positions"].Rows.Cast<DataRow>().Where(row => (int)row["document_type_id"] == documentTypeId
                && (int)row["document_id"] == documentId && (requestType != 1 || (int)row["request_type"] == 1)).ToList();
            outputs["error_msg"] = "";
            if (positions.Count == 0)
            {
                outputs["error_msg"] = "В документе нет позиций";
                return result;
            }
            int index = rowNumber > 0 || code.Length == 0
                ? Math.Min(Math.Max(rowNumber, 1), positions.Count) - 1
                : positions.FindIndex(row => Same(row["item"], code));
            if (index < 0)
            {
                outputs["error_msg"] = "Детали " + code + " нет в документе";
                return result;
            }
            DataRow position = Move(positions, index, skipDirection);
            string item = position["item"].ToString();
            DataRow pending = Pending(documentTypeId, documentId, empIdOut).FirstOrDefault(row => Same(row["item"], item));
            if (mode == 1)
            {
                if (pending == null) pending = this["pending"].Rows.Add(documentTypeId, documentId, item, empIdOut, 0m);
                pending["qnt"] = (decimal)pending["qnt"] + 1;
            }
            result.Rows.Add(positions.IndexOf(position) + 1, item, Describe(position), Navigation(positions, position),
                Warehouse, StockDetail(item), position["qnt"], Measure(item), position["request_type"], pending == null ? 0m : pending["qnt"]);
            return result;
        }

        /// <summary>
        /// Hands the pending parts over: off the stock (place by place) and off the positions.
        /// </summary>
        private string CloseOutcome(int documentTypeId, int documentId, int empIdOut, int empIdIn)
        {
            if (empIdIn == empIdOut) return "Получатель должен быть другим сотрудником";
            List<DataRow> pending = Pending(documentTypeId, documentId, empIdOut).Where(row => (decimal)row["qnt"] > 0).ToList();
            if (pending.Count == 0) return "Нет выданных деталей";
            foreach (DataRow row in pending)
            {
                string item = row["item"].ToString();
                decimal rest = (decimal)row["qnt"];
                List<DataRow> stock = Select("stock", "item", item);
                foreach (DataRow place in stock)
                {
                    decimal taken = place == stock.Last() ? rest : Math.Min(rest, Math.Max(0, (decimal)place["qnt"]));
                    place["qnt"] = (decimal)place["qnt"] - taken;
                    rest -= taken;
                }
                foreach (DataRow position in this["outcome_positions"].Rows.Cast<DataRow>().Where(position => (int)position["document_type_id"] == documentTypeId
                             && (int)position["document_id"] == documentId && Same(position["item"], item)))
                    position["qnt"] = Math.Max(0, (decimal)position["qnt"] - (decimal)row["qnt"]);
                row.Delete();
            }
            this["pending"].AcceptChanges();
            return "";
        }

        #endregion
    }
}
