// Stand-in for the host client's charge-ticket screens (iMedica.Prm.Client.UI.ChargeTicket): the editor of one
// procedure row of a charge ticket, which the add-in only names.
namespace iMedica.Prm.Client.UI.ChargeTicket
{
    public class ControlRelChargeTicketProcedure : iMedica.Prm.Client.UI.BaseControls.PrmDOUserControl { }
}
