using System;
using System.Windows.Forms;

namespace Exp2PSS
{
    /// <summary>
    /// Wspólna obsługa zdarzeń kontrolek
    /// </summary>
    public static class ControlTools
    {
        /// <summary>
        /// Zaznacza cały tekst pola po wejściu do niego
        /// </summary>
        public static void TextBox_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Klawisz Enter przenosi do następnej kontrolki
        /// </summary>
        public static void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control l_Control = (Control)sender;

            if(e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                l_Control.FindForm().SelectNextControl(l_Control, true, true, true, true);
            }
        }
    }
}
