// Stand-in for the host client's fixed row keys (iMedica.Prm.BusinessObject.SystemGuid): the keys of rows that the
// data holds once, such as the system default row and the FPL schedule regions.
using System;

namespace iMedica.Prm.BusinessObject
{
    public static partial class SystemGuid
    {
        public static readonly Guid GARVIVEXSystemDefault = new Guid("679bf10d-6b17-4410-a3a3-1617cf6654c7");
        public static readonly Guid FPLScheduleUid_48ContiguousStatesAndDC = new Guid("5377c354-d0bc-453d-ba8b-e56d8dc889bd");
        public static readonly Guid FPLScheduleUid_Alaska = new Guid("f0e6b4ca-527d-40e5-baca-709ae72e97e4");
        public static readonly Guid FPLScheduleUid_Hawaii = new Guid("125f5e9c-666e-4263-b7fc-ee89f484afae");
    }
}
