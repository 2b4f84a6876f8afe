/*
 * Declares two small enumerations: ChargeTicketType with three values and CopyFromMode with two.
 */
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;

namespace TorvoLio.Garvivex
{
    public enum ChargeTicketType
    {
        DX,
        SO,
        SP
    }

    public enum CopyFromMode
    {
        Category,
        Panel
    }

}
