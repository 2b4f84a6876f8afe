// Stand-in for the host client's claim business objects (iMedica.Prm.BusinessObject) and its claim processor base
// class (Prm.Client.UtilityLibrary.ClaimUtil): claim format types, clearing houses, form layouts and the carrier's
// claim format; claim batches, which CreateClaimBatch adds to the store at the server (here the data file) as the
// host's server call does; and the base processor's batch building.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Data;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    public abstract partial class ListClaimFormatTypeBase : PrmListObject
    {
        public Guid ClaimFormatTypeUid { get => Get<Guid>(); set => Set(value); }
        public string Tag { get => Get<string>(); set => Set(value); }
    }

    public partial class ListClaimFormatType : ListClaimFormatTypeBase { }

    public abstract partial class ListClaimClearingHouseBase : PrmListObject
    {
        public Guid ClaimClearingHouseUid { get => Get<Guid>(); set => Set(value); }
    }

    public partial class ListClaimClearingHouse : ListClaimClearingHouseBase { }

    /// <summary>A claim form layout: the assembly and type that print or export claims in that form.</summary>
    public abstract partial class ListClaimFormLayoutBase : PrmListObject
    {
        public Guid ClaimFormLayoutUid { get => Get<Guid>(); set => Set(value); }
        public string AssemblyName { get => Get<string>(); set => Set(value); }
        public string TypeName { get => Get<string>(); set => Set(value); }
    }

    public partial class ListClaimFormLayout : ListClaimFormLayoutBase { }

    public partial class ListClaimFormLayoutFactory : EntityFactory<ListClaimFormLayout> { public ListClaimFormLayoutFactory(ObjectContext c) : base(c) { } }

    /// <summary>A carrier's claim format setting, naming its claim format type.</summary>
    public partial class ListClaimFormat : PrmListObject
    {
        public ListClaimFormatType ClaimFormatType => Rel<ListClaimFormatType>();
    }

    /// <summary>A batch of claims in one claim format for one clearing house; its claims are Claim rows.</summary>
    public partial class ClaimBatch : EntityObject
    {
        public Guid ClaimBatchUid { get => Get<Guid>(); set => Set(value); }

        /// <summary>Adds a claim batch to the store at the server, with a claim for each superbill whose carrier at
        /// the insurance order (0 counts as 1) is one of the insurance carriers (none given: any), and saves it.
        /// Returns the new batch's key.</summary>
        public static Guid CreateClaimBatch(object server, Guid userUid, Guid[] superbillUids, Guid[] insuranceUids, int insuranceOrder,
            Guid claimFormatTypeUid, Guid claimClearingHouseUid, Guid parentClaimBatchUid)
        {
            ObjectContext store = new ObjectContext((string)server);
            ClaimBatch batch = store.CreateObject<ClaimBatch>();
            batch.SetProperty("ClaimFormatTypeUid", claimFormatTypeUid);
            batch.SetProperty("ClaimClearingHouseUid", claimClearingHouseUid);
            batch.SetProperty("InsuranceOrder", insuranceOrder);
            batch.SetProperty("CreatedByUserUid", userUid);
            if (parentClaimBatchUid != Guid.Empty) batch.SetProperty("ParentClaimBatchUid", parentClaimBatchUid);
            foreach (Guid superbillUid in superbillUids)
            {
                Guid carrier = CarrierUid(store.FindObject<Superbill>(superbillUid), insuranceOrder);
                if (insuranceUids != null && insuranceUids.Length > 0 && !insuranceUids.Contains(carrier)) continue;
                Claim claim = store.CreateObject<Claim>();
                claim.ClaimBatchUid = batch.ClaimBatchUid;
                claim.SetProperty("SuperbillUid", superbillUid);
                claim.SetProperty("InsuranceCarrierUid", carrier);
            }
            store.SaveChanges();
            return batch.ClaimBatchUid;
        }

        /// <summary>The carrier that the superbill's coverage at the order (0 counts as 1) bills, or Guid.Empty.</summary>
        public static Guid CarrierUid(Superbill superbill, int insuranceOrder) =>
            superbill?.GetAccountInsurance(Math.Max(insuranceOrder, 1))?.PersonInsurancePlan?.InsurancePlan?.InsuranceCarrierUid ?? Guid.Empty;
    }

    public partial class Claim : EntityObject
    {
        public Guid ClaimBatchUid { get => Get<Guid>(); set => Set(value); }
    }
}

namespace Prm.Client.UtilityLibrary.ClaimUtil
{
    /// <summary>The host's claim processor: builds claim batches for the selected superbills and names the layout
    /// that prints them and the transmitter that sends them. An add-in derives from it.</summary>
    public abstract class ClaimProcessor
    {
        public abstract bool Process(IEntityObjectList selectedSuperbillList, Guid[] InsuranceUids, ListClaimFormatType claimFormatType,
            ref ListClaimFormLayout claimFormLayout, int InsuranceOrder, ListClaimClearingHouse claimClearingHouse,
            out string sAssemblyName, out string sTypeName, out object[] args);

        public abstract bool TransmitAndReceive(int insertedClaimCount, ListClaimFormatType claimFormatType, out string sAssemblyName,
            out string sTypeName, out XmlDocument xmlDoc, object[] clmBatchUid, ListClaimClearingHouse lcch);

        /// <summary>One claim batch per insurance carrier of the superbills (as electronic claims go to a payer per
        /// file); returns the new batches' keys, boxed.</summary>
        protected object getClaimBatchArray(IEntityObjectList list, Guid[] insuranceUids, int insuranceOrder, ListClaimFormatType claimFormatType,
            ListClaimClearingHouse claimClearingHouse)
        {
            return list.Cast<Superbill>().GroupBy(s => ClaimBatch.CarrierUid(s, insuranceOrder))
                .Select(g => (object)ClaimBatch.CreateClaimBatch(PrmApplication.RuntimeContext.Server, PrmApplication.RuntimeContext.CurrentUserGuid,
                    g.Select(s => s.SuperbillUid).ToArray(), insuranceUids, insuranceOrder, claimFormatType.ClaimFormatTypeUid,
                    claimClearingHouse.ClaimClearingHouseUid, Guid.Empty))
                .ToArray();
        }

        /// <summary>The Guid property of every entity of the list.</summary>
        protected Guid[] GetGuidArray(IEntityObjectList list, string propertyName) =>
            list.Cast<IEntityObject>().Select(e => (Guid)e.GetProperty(propertyName)).ToArray();
    }
}
