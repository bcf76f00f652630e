/*
 * Implements ITerminalDAL on top of DALHelper: each call builds a SqlCommand named after a stored
 * procedure and adds typed input parameters in a fixed order. Calls that return rows hand the
 * command to the inherited GetData, and the others hand it to ExecuteCommand. The methods share no
 * state, and every call builds and discards its own command. Two outcome calls also add a
 * VarChar(250) output parameter, @error_msg, and turn its value into a string once the command has
 * run.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace PelveRix.DAL
{
    /// <summary>
    /// Holds no fields of its own; all behaviour comes from the per-call commands and the two
    /// inherited helpers.
    /// </summary>
    public class TerminalDAL : DALHelper, ITerminalDAL
    {
        #region IncomeDocuments
        /// <summary>
        /// Sends no parameters, so the result depends only on the procedure and the data behind it.
        /// </summary>
        public DataTable GetIncomeDocuments()
        {
            SqlCommand command= new SqlCommand ("sp_tdxch002_01");    
            return GetData(command);
        }
        /// <summary>
        /// Passes mode, documentType, documentId and descr through unchanged; none of the values is
        /// checked here.
        /// </summary>
        public DataTable GetItemList(int mode, int documentType, int documentId,string descr)
        {
            SqlCommand command = new SqlCommand("sp_tdxch002_02");

            // @mode 
            SqlParameter par = command.Parameters.Add("@mode", SqlDbType.Int);
            // Input is already the default Direction of a new SqlParameter; setting it states that
            // nothing is read back from this parameter.
            par.Direction = ParameterDirection.Input;
            par.Value = mode;

            // @document_type
            par = command.Parameters.Add("@document_type", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentType;

            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;

            // @descr 
            par = command.Parameters.Add("@descr", SqlDbType.NVarChar, 100);
            par.Direction = ParameterDirection.Input;
            par.Value = descr;

            return GetData(command);
        }
        public DataTable GetItemInfoForSupplyerDocument(int documentId, string item, int mode, int skipDirection)
        {
            SqlCommand command = new SqlCommand("sp_tdxch002_03");
            SqlParameter par;
            
            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;
            
            // @item 
            par = command.Parameters.Add("@item", SqlDbType.NVarChar, 20);
            par.Direction = ParameterDirection.Input;
            par.Value = item;

            // @mode 
            par = command.Parameters.Add("@mode", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = mode;

            // @skip_direction 
            par = command.Parameters.Add("@skip_direction", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = skipDirection;

            return GetData(command);
        }
        /// <summary>
        /// Writes a quantity for one item at one stock place of a document. Nothing comes back, so
        /// any result set from the procedure is not seen by the caller.
        /// </summary>
        public void SetQnt(int documentType, int documentId, string item, string stockplace, decimal qnt)
        {
            SqlCommand command = new SqlCommand("sp_tdxch002_04");
            SqlParameter par;

            // @document_type
            par = command.Parameters.Add("@document_type", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentType;

            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;

            // @item 
            par = command.Parameters.Add("@item", SqlDbType.NVarChar, 20);
            par.Direction = ParameterDirection.Input;
            par.Value = item;

            // @stockplace
            par = command.Parameters.Add("@stockplace", SqlDbType.VarChar, 10);
            par.Direction = ParameterDirection.Input;
            par.Value = stockplace;

            // @qnt
            par = command.Parameters.Add("@qnt", SqlDbType.Decimal);
            // decimal(18,2): 3.5 is sent as 3.50. Digits past the second decimal place are not
            // carried.
            par.Precision = 18;
            par.Scale = 2;
            par.Direction = ParameterDirection.Input;
            par.Value = qnt;

            ExecuteCommand(command);
        }
        /// <summary>
        /// Same document and item key as SetQnt, but without a stock place, so the notes are tied
        /// to the item within the document.
        /// </summary>
        public void SetNotes(int documentType, int documentId, string item, string notes)
        {
            SqlCommand command = new SqlCommand("sp_tdxch002_05");
            SqlParameter par;

            // @document_type
            par = command.Parameters.Add("@document_type", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentType;

            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;
            
            // @item 
            par = command.Parameters.Add("@item", SqlDbType.NVarChar, 20);
            par.Direction = ParameterDirection.Input;
            par.Value = item;

            // @notes
            par = command.Parameters.Add("@notes", SqlDbType.VarChar, 1000);
            par.Direction = ParameterDirection.Input;
            par.Value = notes;

            ExecuteCommand(command);
        }
        /// <summary>
        /// Sends the new place as VarChar(20). The same item and place can also be given to SetQnt,
        /// which limits the place to 10 characters.
        /// </summary>
        public void SetStockPlace(int documentType, int documentId, string item, string stockPlace)
        {
            SqlCommand command = new SqlCommand("sp_tdxch002_06");
            SqlParameter par;

            // @document_type
            par = command.Parameters.Add("@document_type", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentType;

            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;

            // @item 
            par = command.Parameters.Add("@item", SqlDbType.NVarChar, 20);
            par.Direction = ParameterDirection.Input;
            par.Value = item;

            // @stockplace
            par = command.Parameters.Add("@stockplace", SqlDbType.VarChar, 20);
            par.Direction = ParameterDirection.Input;
            par.Value = stockPlace;

            ExecuteCommand(command);
        }
        public void SetNewItemDescr(int documentType, int documentId, string item, string newItemDescr)
        {
            // @document_type
            SqlCommand command = new SqlCommand("sp_tdxch002_07");
            SqlParameter par = command.Parameters.Add("@document_type", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentType;

            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;

            // @item 
            par = command.Parameters.Add("@item", SqlDbType.NVarChar, 20);
            par.Direction = ParameterDirection.Input;
            par.Value = item;

            // @new_item_descr
            par = command.Parameters.Add("@new_item_descr", SqlDbType.VarChar, 70);
            par.Direction = ParameterDirection.Input;
            par.Value = newItemDescr;

            ExecuteCommand(command);
        }
        /// <summary>
        /// Sends only the document type and id. The procedure alone decides what completing does,
        /// and no status is returned.
        /// </summary>
        public void IncomeDocumentComplete(int documentType, int documentId)
        {
            SqlCommand command = new SqlCommand("sp_tdxch002_08");
            SqlParameter par;

            // @document_type
            par = command.Parameters.Add("@document_type", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentType;

            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;

            ExecuteCommand(command);
        }
        #endregion
        #region Inventory
        /// <summary>
        /// Like GetIncomeDocuments, this call sends no parameters, and the list depends only on the
        /// procedure.
        /// </summary>
        public DataTable GetInventoryDocuments()
        {
            SqlCommand command = new SqlCommand("sp_tdxch004_01");
            return GetData(command);
        }
        /// <summary>
        /// The parameter order differs from the supplier variant: stockPlace sits between
        /// documentId and item and is sent as NVarChar(20).
        /// </summary>
        public DataTable GetItemInfoForInventoryDocument(int documentId, string stockPlace, string item, int mode, int skipDirection)
        {
            SqlCommand command = new SqlCommand("sp_tdxch004_03");
            SqlParameter par;

            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;

            // @stockplace
            par = command.Parameters.Add("@stockplace", SqlDbType.NVarChar, 20);
            par.Direction = ParameterDirection.Input;
            par.Value = stockPlace;

            // @item 
            par = command.Parameters.Add("@item", SqlDbType.NVarChar, 20);
            par.Direction = ParameterDirection.Input;
            par.Value = item;

            // @mode 
            par = command.Parameters.Add("@mode", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = mode;

            // @skip_direction 
            par = command.Parameters.Add("@skip_direction", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = skipDirection;

            return GetData(command);
        }
        #endregion
        #region General
        public DataTable GetBarCodeInfo(int mode, string barCode)
        {
            SqlCommand command = new SqlCommand("sp_tdxch000_01");

            // @mode 
            SqlParameter par = command.Parameters.Add("@mode", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = mode;

            // @barCode
            par = command.Parameters.Add("@barCode", SqlDbType.NVarChar, 100);
            par.Direction = ParameterDirection.Input;
            par.Value = barCode;
            
            return GetData(command);
        }
        #endregion
        #region Outcome
        /// <summary>
        /// Sends eight input values and returns the rows from GetData. The message from the
        /// procedure is passed back separately through errorMsg.
        /// </summary>
        public DataTable GetItemInfoForOutcome(int documentTypeId, int documentId,int rowNumber, string item, int mode, int empIdOut, int skipDirection, int requestType, out string errorMsg)
        {
            SqlCommand command = new SqlCommand("sp_tdxch003_03");
            SqlParameter par;

            // @document_type_id
            par = command.Parameters.Add("@document_type_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentTypeId;

            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;

            // @row_number
            par = command.Parameters.Add("@row_number", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = rowNumber;
            
            // @item 
            par = command.Parameters.Add("@item", SqlDbType.VarChar,20);
            par.Direction = ParameterDirection.Input;
            par.Value = item;
            
            // @mode 
            par = command.Parameters.Add("@mode", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = mode;
            
            // @emp_id_out 
            par = command.Parameters.Add("@emp_id_out", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = empIdOut;
            
            // @skip_direction 
            par = command.Parameters.Add("@skip_direction", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = skipDirection;

            // @request_type
            par = command.Parameters.Add("@request_type", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = requestType;
            
            // @error_msg
            par = command.Parameters.Add("@error_msg",SqlDbType.VarChar,250);
            par.Direction = ParameterDirection.Output;
            par.Value = "";
            
            // errorMsg is read only after GetData returns, since output values are available only
            // once the command has completed. If the procedure leaves the message NULL, par.Value
            // is DBNull and ToString() yields an empty string, so the caller gets "" rather than
            // null.
            DataTable result = GetData(command);
            errorMsg= par.Value.ToString();
            return result;
        }
        public string CloseOutcome(int documentTypeId, int documentId, int empIdOut, int empIdIn)
        {
            SqlCommand command = new SqlCommand("sp_tdxch003_08");
            SqlParameter par;

            // @document_type_id
            par = command.Parameters.Add("@document_type_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentTypeId;

            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;

            // @emp_id_out 
            par = command.Parameters.Add("@emp_id_out", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = empIdOut;

            // @emp_id_in 
            par = command.Parameters.Add("@emp_id_in", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = empIdIn;

            // @error_msg
            par = command.Parameters.Add("@error_msg", SqlDbType.VarChar, 250);
            par.Direction = ParameterDirection.Output;
            par.Value = "";
            // ExecuteCommand must run before par.Value is read. Until it does, par.Value is still
            // the empty string set just above.
            ExecuteCommand(command);
            return par.Value.ToString();
        }
        /// <summary>
        /// Uses the same document type, id and empIdOut as CloseOutcome, but has no empIdIn and no
        /// output, so no message reaches the caller.
        /// </summary>
        public void ClearOutcome(int documentTypeId, int documentId, int empIdOut)
        {
            SqlCommand command = new SqlCommand("sp_tdxch003_01");
            SqlParameter par;

            // @document_type_id
            par = command.Parameters.Add("@document_type_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentTypeId;

            // @document_id
            par = command.Parameters.Add("@document_id", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = documentId;

            // @emp_id_out 
            par = command.Parameters.Add("@emp_id_out", SqlDbType.Int);
            par.Direction = ParameterDirection.Input;
            par.Value = empIdOut;
           
            ExecuteCommand(command);
        }
        /// <summary>
        /// Looks up an item by its code alone, with no document context. The code is sent as
        /// NVarChar(20), as in most other calls.
        /// </summary>
        public DataTable GetItemInfo(string item)
        {
            SqlCommand command = new SqlCommand("sp_tdxch000_03");
            // @item
            SqlParameter par = command.Parameters.Add("@item", SqlDbType.NVarChar, 20);
            par.Direction = ParameterDirection.Input;
            par.Value = item;

            return GetData(command);
        }

            #endregion
    }
}
