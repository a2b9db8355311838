namespace WG3000_COMM.Basic
{
    /// <summary>
    /// The search dialog's type; the monitor only declares a field of it.
    /// </summary>
    public class dfrmFind : System.Windows.Forms.Form
    {
    }
}
