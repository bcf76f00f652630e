namespace PelveRix
{
    /// <summary>
    /// Изменение места хранения; введенное место читается через Notes
    /// </summary>
    public class ChangeStockPlace : ChangeNotes
    {
        public ChangeStockPlace(string stockPlace) : base("Место хранения", stockPlace, 20)
        {
        }
    }
}
