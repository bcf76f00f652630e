/*
 * Declares the data calls a terminal client makes, grouped into income documents, inventory,
 * barcode lookup and outcome. Row-returning calls give back a DataTable, and write calls return
 * nothing. The outcome calls report a message as a string, either through an out parameter or as
 * the return value. Documents are addressed by an int type and an int id, and items and stock
 * places by string codes.
 */
using System.Data;

namespace PelveRix.DAL
{
    public interface ITerminalDAL
    {
        #region IncomeDocuments
        DataTable GetIncomeDocuments();
        DataTable GetItemList(int mode, int documentType, int documentId, string descr);
        DataTable GetItemInfoForSupplyerDocument(int documentId, string item, int mode, int skipDirection);
        void SetQnt(int documentType, int documentId, string item, string stockplace, decimal qnt);
        void SetNotes(int documentType, int documentId, string item, string notes);
        void SetStockPlace(int documentType, int documentId, string item, string stockPlace);
        void SetNewItemDescr(int documentType, int documentId, string item, string newItemDescr);
        void IncomeDocumentComplete(int documentType, int documentId);
        #endregion
        #region Inventory
        DataTable GetInventoryDocuments();
        DataTable GetItemInfoForInventoryDocument(int documentId, string stockPlace,string item, int mode, int skipDirection);
        #endregion
        #region General
        DataTable GetBarCodeInfo(int mode, string barCode);
        #endregion
        #region Outcome
        /// <summary>
        /// The language requires errorMsg to be assigned on every return, even when the returned
        /// table has rows.
        /// </summary>
        DataTable GetItemInfoForOutcome(int documentTypeId,int documentId,int rowNumber, string item,int mode,int empIdOut,int skipDirection,int requestType,out string errorMsg);
        string CloseOutcome(int documentTypeId,int documentId, int empIdOut, int empIdIn);
        void ClearOutcome(int documentTypeId,int documentId,int empIdOut);
        DataTable GetItemInfo(string item);
        #endregion
    }
}
