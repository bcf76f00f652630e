using System.Globalization;

namespace PelveRix
{
    /// <summary>
    /// Изменение количества детали
    /// </summary>
    public class ChangeQnt : ChangeNotes
    {
        public ChangeQnt(decimal qnt) : base("Количество", qnt.ToString("0.##"), 10)
        {
        }

        /// <summary>
        /// Введенное количество
        /// </summary>
        public decimal Qnt { get; private set; }

        /// <summary>
        /// Не число - диалог остается открытым
        /// </summary>
        protected override bool Accept()
        {
            decimal qnt;
            if (!decimal.TryParse(Notes.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out qnt)) return false;
            Qnt = qnt;
            return true;
        }
    }
}
