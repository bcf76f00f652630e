/*
 * Single-line dialog for a new part's name, limited to 70 typed characters and read back through
 * NewItemDescription.
 */
namespace PelveRix
{
    /// <summary>
    /// Изменение названия новой детали
    /// </summary>
    public class ChangeNewItemDescr : ChangeNotes
    {
        public ChangeNewItemDescr(string newItemDescription) : base("Название новой детали", newItemDescription, 70)
        {
        }

        public string NewItemDescription
        {
            get { return Notes; }
        }
    }
}
