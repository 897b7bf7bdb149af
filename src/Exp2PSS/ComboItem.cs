namespace Exp2PSS
{
    /// <summary>
    /// Pozycja listy rozwijanej: wyświetlany tekst i związana z nim wartość
    /// </summary>
    public class ComboItem
    {
        string m_Text;
        object m_Value;

        public ComboItem(string A_Text, object A_Value)
        {
            m_Text = A_Text;
            m_Value = A_Value;
        }

        public object Value
        {
            get
            {
                return m_Value;
            }
        }

        public override string ToString()
        {
            return m_Text;
        }
    }
}
