/*
 * Builds an XML data store of superbill, coverage, procedure and claim rows for each test. It then
 * starts GarvivexHost.Program.Open on that file with a processor name and its arguments, and
 * checks both the text the run writes and the rows it saves back to the file. Visit, Plan, Proc,
 * Line and Item make rows with fixed ids, and FqhcVisit, SlidingFeeVisit and Claims combine them,
 * so assertions can look rows up by those ids after the run. The charge tests cover FQHC lines
 * added from approval settings, refusals, and sliding-fee allowed amounts and copays; the claim
 * tests cover batches, layouts and transmitters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static TorvoLio.Garvivex.Tests.Host;

namespace TorvoLio.Garvivex.Tests
{
    /// <summary>The superbill charge processor and the claim processor, run through GarvivexHost as its start does.</summary>
    public class ProcessorTests
    {
        /// <summary>
        /// Column names of the GARVIVEX plan row; in each garvivex array passed to Plan the name is
        /// followed by its boolean value, as in { Fqhc, true, "ApprovalSettingUid", Id(50) }.
        /// </summary>
        const string Fqhc = "FQHCCarrier", Sf = "SFCarrier";

        // ---- data: account 1 (superbill 10, status 11, batch 12), a coverage per order, procedures, lines ----

        static XElement[] Rows(params object[] parts) =>
            parts.SelectMany(p => p is XElement e ? new[] { e } : ((IEnumerable<XElement>)p)).ToArray();

        /// <summary>
        /// Yields superbill 10 and the rows it points to: account 1, status 11 whose InsuranceOrder
        /// picks the billed coverage (1 the primary, 2 the secondary in these tests), batch 12 with
        /// its Closed flag, and an empty UB row. Extra superbill columns are name/value pairs
        /// appended after the fixed ones; to pass them the optional order and closed arguments must
        /// be given too, as in Visit(1, false, "PayorPlanSetUid", Id(80)).
        /// </summary>
        static IEnumerable<XElement> Visit(int order = 1, bool closed = false, params object[] superbill)
        {
            yield return Row("Superbill", new object[] { "SuperbillUid", Id(10), "AccountUid", Id(1), "SuperbillStatusUid", Id(11), "BatchUid", Id(12),
                "ServiceDateStart", "2024-03-01" }.Concat(superbill).ToArray());
            yield return Row("Account", "AccountUid", Id(1));
            yield return Row("SuperbillStatus", "SuperbillStatusUid", Id(11), "InsuranceOrder", order);
            yield return Row("Batch", "BatchUid", Id(12), "Closed", closed);
            // The FQHC test reads the value code the processor writes from this row, so it must
            // exist before the run.
            yield return Row("SuperbillUB", "SuperbillUid", Id(10));
        }

        /// <summary>Coverage n of the account at the order: plan n+1 of carrier n+2, GARVIVEX plan columns, carrier columns.</summary>
        static IEnumerable<XElement> Plan(int n, int order, object[] garvivex, params object[] carrier)
        {
            // Ids run from n: person plan n, insurance plan n+1, carrier n+2, account coverage
            // n+3; Plan(20, ...) therefore puts carrier 22 on the account and Plan(30, ...)
            // carrier 32, the carriers the claim tests expect.
            yield return Row("PersonInsurancePlan", "PersonInsurancePlanUid", Id(n), "InsurancePlanUid", Id(n + 1));
            yield return Row("InsurancePlan", "InsurancePlanUid", Id(n + 1), "InsuranceCarrierUid", Id(n + 2));
            yield return Row("InsuranceCarrier", new object[] { "InsuranceCarrierUid", Id(n + 2) }.Concat(carrier).ToArray());
            // This row ties the person plan to account 1 at the given order; Claims rewrites its
            // AccountUid to move a coverage to account 2.
            yield return Row("AccountInsurance", "AccountInsuranceUid", Id(n + 3), "AccountUid", Id(1), "PersonInsurancePlanUid", Id(n), "InsuranceOrder", order);
            yield return Row("GarvivexInsurancePlan", new object[] { "InsurancePlanUid", Id(n + 1) }.Concat(garvivex).ToArray());
        }

        static XElement Proc(int n, string code) => Row("ListProcedure", "ProcedureUid", Id(n), "Code", code);

        /// <summary>
        /// Every line belongs to superbill 10 with one unit; the extra columns are appended as
        /// name/value pairs.
        /// </summary>
        static XElement Line(int n, int proc, params object[] columns) => Row("SuperbillProcedure", new object[] { "SuperbillProcedureUid", Id(n),
            "SuperbillUid", Id(10), "ProcedureUid", Id(proc), "Units", 1 }.Concat(columns).ToArray());

        /// <summary>An item of approval setting 50: contract type QF (201) or QM (202) adds procedure 104 (T1015).</summary>
        static XElement Item(int n, int contract, params object[] columns) => Row("GarvivexRelApprovalSetting", new object[] { "RelApprovalSettingUid", Id(n),
            "ApprovalSettingUid", Id(50), "ContractTypeCodeUid", Id(contract), "ProcedureUid", Id(104), "UseFeeSchedule", true, "DisplayOrder", n }
            .Concat(columns).ToArray());

        /// <summary>A visit at site 5 with the fee schedule (T1015 150.00), FQHC coverages at orders 1 and 2 and two lines.</summary>
        static XElement[] FqhcVisit(int order, int secondContract, params XElement[] items) => Rows(
            Visit(order, false, "ServiceSiteUid", Id(5), "FeeSchedulePeriodUid", Id(40)),
            Plan(20, 1, new object[] { Fqhc, true, "ApprovalSettingUid", Id(50) }), Plan(30, 2, new object[] { Fqhc, true, "ApprovalSettingUid", Id(50) }),
            Proc(101, "99213"), Proc(102, "99214"), Proc(104, "T1015"),
            Row("ListContractTypeCode", "ContractTypeCodeUid", Id(201), "Name", "QF"), Row("ListContractTypeCode", "ContractTypeCodeUid", Id(202), "Name", "QM"),
            Row("FeeSchedulePeriod", "FeeSchedulePeriodUid", Id(40)),
            Row("FeeScheduleFee", "FeeScheduleFeeUid", Id(41), "FeeSchedulePeriodUid", Id(40), "ProcedureUid", Id(104), "Fee", "150.00"),
            Line(301, 101, "ContractTypeCodeUid", Id(201), "ProcedureServiceDateStart", "2024-03-01", "DiagnosisPointer1", 1, "DiagnosisPointer2", 2),
            Line(302, 102, "ContractTypeCodeUid", Id(secondContract), "DiagnosisPointer1", 2, "DiagnosisPointer2", 3), items);

        /// <summary>A sliding-fee visit on plan set 80 with lines of 150.00 (99213) and 50.00 (99214), and range 81 over 99201–99215.</summary>
        static XElement[] SlidingFeeVisit(params object[] range) => Rows(
            Visit(1, false, "PayorPlanSetUid", Id(80)), Plan(20, 1, new object[] { Sf, true }),
            Proc(101, "99213"), Proc(102, "99214"), Proc(105, "99201"), Proc(106, "99215"),
            Row("GarvivexListPayorPlanType", "PayorPlanTypeUid", Id(85), "InsurancePercent", 50, "PatientCopayAmount", "10.00"),
            Row("GarvivexListPayorPlanSetRange", new object[] { "PayorPlanSetRangeUid", Id(81), "PayorPlanSetUid", Id(80), "RangeType", 0,
                "FrProcedureUid", Id(105), "ToProcedureUid", Id(106), "PayorPlanTypeUid", Id(85), "Pct", 80, "Minimum", "25.00" }.Concat(range).ToArray()),
            Line(301, 101, "ProcedureCharge", "150.00", "TotalCharge", "150.00"), Line(302, 102, "ProcedureCharge", "50.00", "TotalCharge", "50.00"));

        // ---- the start ----

        static string Start(Host host, params string[] args)
        {
            // The first argument is always the data file path, then the processor name and its own
            // arguments. Open returning null is asserted for every run, refused ones included, so
            // a refusal shows in the output and the messages, not in the return value.
            StringWriter output = new StringWriter();
            Assert.Null(GarvivexHost.Program.Open(new[] { host.DataFile }.Concat(args).ToArray(), output));
            return output.ToString();
        }

        /// <summary>
        /// Runs the charge processor on superbill 10, passed as the object type Superbill followed
        /// by its id.
        /// </summary>
        static string Charge(Host host) => Start(host, "GarvivexSuperbillChargeProcessor", "Superbill", Id(10).ToString());

        /// <summary>
        /// Reloads the file on each call, so it sees the rows the run saved.
        /// </summary>
        static IEnumerable<XElement> Saved(Host host, string table) => XDocument.Load(host.DataFile).Root.Elements(table);

        static XElement SavedLine(Host host, int n) => host.Saved("SuperbillProcedure", "SuperbillProcedureUid", Id(n));

        /// <summary>
        /// Lines whose procedure is 104 (T1015); the fixture lines use 101 and 102, so every such
        /// line was added by the processor.
        /// </summary>
        static List<XElement> Added(Host host) => Saved(host, "SuperbillProcedure").Where(e => (string)e.Attribute("ProcedureUid") == Id(104).ToString()).ToList();

        /// <summary>Runs the charge processor, answering its message boxes; returns them, checking the start reports the refusal and writes nothing.</summary>
        static List<string> Refused(Host host)
        {
            // A snapshot of the whole store: every row as XML text, sorted by table name (OrderBy
            // is stable, so rows keep their file order within a table); equal snapshots before and
            // after mean the run saved nothing.
            Func<string> store = () => string.Join("\n", XDocument.Load(host.DataFile).Root.Elements().OrderBy(e => e.Name.LocalName));
            string before = store(), output = null;
            // Messages, from Host, runs the action and returns the message box texts it answered;
            // the run's output is captured through the closure.
            List<string> messages = Messages(() => output = Charge(host));
            Assert.EndsWith("ProcessCharges: False", output.Trim());
            Assert.Equal(before, store());
            return messages;
        }

        // ---- G1: one test per job ----

        [Fact]
        public void FqhcLineIsAddedOnceFromTheApprovalSetting()
        {
            // Item 61 for contract QF (201) adds T1015 with value code 70 coded 1 and modifier 71;
            // both lines of the visit are QF, and order 1 bills the primary.
            using (Host host = new Host(FqhcVisit(1, 201, Item(61, 201, "ValueCodeUid", Id(70), "AddValueCode", true, "Code", "1", "ProcedureModifier2Uid", Id(71)))))
            {
                string output = Charge(host);
                // Carriage returns are removed so the two-line header check does not depend on the
                // line endings written.
                Assert.Contains("  GARVIVEX Superbill Charge Processor\n    FQHC Processing", output.Replace("\r", ""));
                Assert.EndsWith("ProcessCharges: True", output.Trim());
                XElement line = Assert.Single(Added(host));
                // The added line takes 150.00 from fee 41 of period 40 as charge and allowed
                // amounts, one unit, the diagnosis pointers of both lines merged without repeats
                // (301 has 1 and 2, 302 has 2 and 3, giving 1, 2, 3), the date 2024-03-01 and
                // contract 201.
                Assert.Equal(new[] { "150.00", "150.00", "150.00", "1", "1", "2", "3", "2024-03-01T00:00:00", Id(201).ToString() },
                    new[] { "ProcedureCharge", "ProcedureAllowed", "TotalAllowed", "Units", "DiagnosisPointer1", "DiagnosisPointer2", "DiagnosisPointer3",
                        "ProcedureServiceDateStart", "ContractTypeCodeUid" }.Select(c => (string)line.Attribute(c)));
                // The item names only ProcedureModifier2Uid 71; the test expects it as the single
                // modifier row, at display order 1.
                XElement modifier = Assert.Single(Saved(host, "SuperbillProcedureModifier"));
                Assert.Equal(Id(71).ToString(), (string)modifier.Attribute("ProcedureModifierUid"));
                Assert.Equal("1", (string)modifier.Attribute("DisplayOrder"));
                // The item's value code 70 and its Code "1" land in the first value-code slot of
                // the superbill's UB row.
                XElement ub = host.Saved("SuperbillUB", "SuperbillUid", Id(10));
                Assert.Equal(Id(70).ToString(), (string)ub.Attribute("ValueCode1Uid"));
                Assert.Equal("1", (string)ub.Attribute("ValueCode1Amount"));
                Assert.Equal("true", (string)host.Saved("Superbill", "SuperbillUid", Id(10)).Attribute("FamilyPlanning"));

                // A second run on the same superbill reports False and adds no second T1015 line.
                Assert.EndsWith("ProcessCharges: False", Charge(host).Trim());
                Assert.Single(Added(host));
            }
        }

        [Fact]
        public void TwoFqhcContractTypesOnOneVisitAreRefused()
        {
            using (Host host = new Host(FqhcVisit(1, 202, Item(61, 201, "ServiceSiteUid", Id(5)), Item(62, 202, "ServiceSiteUid", Id(5)))))
            {
                Assert.Equal(new[] { "Cannot have more than one FQHC option per visit" }, Refused(host));

                // An unattended run suppresses the message and is refused all the same.
                var processor = new GarvivexSuperbillChargeProcessor();
                // The processor is built directly so ProcessCharges can be called with its first
                // argument true; it needs superbill 10 loaded through an object context on the
                // same data file.
                processor.Init(null, null);
                processor.Superbill = new Neo.Core.ObjectContext(host.DataFile).FindObject<iMedica.Prm.BusinessObject.Superbill>(Id(10));
                Assert.Empty(Messages(() => Assert.False(processor.ProcessCharges(true, iMedica.Framework.Reporting.WorkflowLog.Create("run", null)))));
            }
        }

        [Fact]
        public void ClosedBatchIsRefused()
        {
            // Batch 12 is closed; the visit otherwise has a sliding-fee coverage and one line, and
            // the refusal leaves the store unchanged.
            using (Host host = new Host(Rows(Visit(1, true), Plan(20, 1, new object[] { Sf, true }), Proc(101, "99213"), Line(301, 101))))
                Assert.Equal(new[] { "Superbill Batch is Closed - No Action by Charge Processor taken..." }, Refused(host));
        }

        [Fact]
        public void EachRangeSetsAllowedAndFixedCopay()
        {
            using (Host host = new Host(SlidingFeeVisit("Each", true, "MinVsPct", 3)))
            {
                Assert.EndsWith("ProcessCharges: True", Charge(host).Trim());
                XElement line = SavedLine(host, 301);
                Assert.Equal(new[] { "30.00", "30.00", "100", "true", "150.00" },
                    new[] { "ProcedureAllowed", "FixedCopayAmount", "InsurancePercent", "ManuallySetFeeAllowed", "ProcedureCharge" }.Select(c => (string)line.Attribute(c)));
            }
        }

        /// <summary>
        /// One copay for the visit: Pct 80 on 150.00 + 50.00 gives 40.00, above the 25.00 minimum,
        /// so method 3 yields 40.00, split by charge 150:50 into 30.00 and 10.00 as each line's
        /// allowed amount and fixed copay.
        /// </summary>
        [Fact]
        public void AggregateRangeSplitsOneCopayByCharge()
        {
            using (Host host = new Host(SlidingFeeVisit("AggPayorPlanType", true, "MinVsPct", 3)))
            {
                Assert.EndsWith("ProcessCharges: True", Charge(host).Trim());
                Assert.Equal(new[] { "30.00", "30.00", "10.00", "10.00" }, new[] { 301, 302 }.SelectMany(n =>
                    new[] { "ProcedureAllowed", "FixedCopayAmount" }.Select(c => (string)SavedLine(host, n).Attribute(c))));
            }
        }

        /// <summary>
        /// With both charges at 10.00, Pct 80 on 20.00 gives 4.00, so method 3 takes the 25.00
        /// minimum, split 1:1 into 12.50 per line; each allowed 12.50 exceeds its 10.00 charge, and
        /// the charge is raised to match.
        /// </summary>
        [Fact]
        public void AggregateRangeRaisesEachLinesChargeToItsAllowedAmount()
        {
            XElement[] data = SlidingFeeVisit("AggPayorPlanType", true, "MinVsPct", 3);
            // The rows are edited before Host is constructed, because the Host is built from this
            // array.
            foreach (XElement line in data.Where(e => e.Name == "SuperbillProcedure")) { line.SetAttributeValue("ProcedureCharge", "10.00"); line.SetAttributeValue("TotalCharge", "10.00"); }
            using (Host host = new Host(data))
            {
                Charge(host);
                Assert.Equal(new[] { "12.50", "12.50", "12.50", "12.50" }, new[] { 301, 302 }.SelectMany(n =>
                    new[] { "ProcedureAllowed", "ProcedureCharge" }.Select(c => (string)SavedLine(host, n).Attribute(c))));
            }
        }

        // ---- G1: the rules ----

        /// <summary>Billing the secondary, the payer letter of the primary picks the items of that insurance type;
        /// billing the primary always takes type 1. Item t (type t) adds procedure 110+t.</summary>
        [Theory]
        [InlineData(1, true, false, "MC", "Medicaid", "", 1)]
        [InlineData(2, true, false, "MC", "Medicaid", "", 2)]
        [InlineData(2, true, true, "MC", "Medicaid", "", 6)]
        [InlineData(2, true, true, "MB", "", "", 3)]
        [InlineData(2, false, false, "XX", "Medicare Part B", "", 3)]
        [InlineData(2, false, false, "MA", "", "", 3)]
        [InlineData(2, false, false, "CO", "Commercial", "Dental 837", 5)]
        [InlineData(2, false, false, "CO", "Commercial", "Professional 837", 4)]
        public void PayerLetterPicksTheInsuranceType(int order, bool fqhc, bool managedCare, string accountTypeId, string accountTypeName, string claimFormat, int type)
        {
            // Six items of approval setting 50, all for contract QF: item t adds procedure 110+t
            // (code T10t) and is tied to insurance type t by its PrimaryInsTypeUid.
            var items = Enumerable.Range(1, 6).SelectMany(t => new[] { Proc(110 + t, "T10" + t), Row("GarvivexRelApprovalSetting", "RelApprovalSettingUid", Id(60 + t),
                "ApprovalSettingUid", Id(50), "ContractTypeCodeUid", Id(201), "ProcedureUid", Id(110 + t), "UseFeeSchedule", true, "DisplayOrder", t,
                "PrimaryInsTypeUid", "10101010-0000-7777-0000-00000000000" + t) });
            // Coverage 20 is the primary at order 1 and carries the case's FQHC and managed-care
            // flags, account type 90 and claim format 91 of format type 92; coverage 30 is an FQHC
            // secondary at order 2. Per the cases, order 1 takes type 1; billing the secondary, an
            // FQHC MC primary gives 2 (6 with managed care), MB, MA or the name Medicare Part B
            // gives 3, and CO gives 5 with Dental 837 and 4 with Professional 837.
            using (Host host = new Host(Rows(Visit(order), Proc(101, "99213"), Line(301, 101, "ContractTypeCodeUid", Id(201)), items,
                Row("ListContractTypeCode", "ContractTypeCodeUid", Id(201), "Name", "QF"),
                Plan(20, 1, new object[] { Fqhc, fqhc, "MngCareInsCarrier", managedCare, "ApprovalSettingUid", Id(50) }, "AccountTypeUid", Id(90), "ElectronicClaimFormatUid", Id(91)),
                Row("ListAccountType", "AccountTypeUid", Id(90), "ExternalID", accountTypeId, "Name", accountTypeName),
                Row("ListClaimFormat", "ClaimFormatUid", Id(91), "ClaimFormatTypeUid", Id(92)), Row("ListClaimFormatType", "ClaimFormatTypeUid", Id(92), "Name", claimFormat),
                Plan(30, 2, new object[] { Fqhc, true, "ApprovalSettingUid", Id(50) }))))
            {
                Assert.EndsWith("ProcessCharges: True", Charge(host).Trim());
                Assert.Equal(new[] { Id(110 + type).ToString() }, Saved(host, "SuperbillProcedure").Skip(1).Select(e => (string)e.Attribute("ProcedureUid")));
            }
        }

        /// <summary>Several FQHC contract types are refused only when more than one item was counted for them; general
        /// items count for the first line only. Billing the secondary words the refusal so.</summary>
        [Theory]
        [InlineData(2, true, 202, "Cannot have more than one Secondary FQHC option per visit")]
        [InlineData(1, false, 202, null)]
        [InlineData(1, true, 201, null)]
        public void SeveralContractTypesAreRefusedOnlyWhenCounted(int order, bool siteItems, int secondContract, string refusal)
        {
            object[] site = siteItems ? new object[] { "ServiceSiteUid", Id(5) } : new object[0];
            using (Host host = new Host(FqhcVisit(order, secondContract, Item(61, 201, site), Item(62, 202, site))))
            {
                if (refusal != null) Assert.Equal(new[] { refusal }, Refused(host));
                else
                {
                    Assert.Empty(Messages(() => Assert.EndsWith("ProcessCharges: True", Charge(host).Trim())));
                    Assert.Equal(Id(201).ToString(), (string)Assert.Single(Added(host)).Attribute("ContractTypeCodeUid"));
                }
            }
        }

        /// <summary>A line matches its revenue group before its code, and a specific range before the ALL range of
        /// its kind, whatever their order. Ranges (percent only, Pct tells which): code ALL 60, revenue ALL 80, codes
        /// 99201–99215 70, revenue groups 0510–0519 90. The revenue group comes from the line or from its allowed fee.</summary>
        [Theory]
        [InlineData("99213", "0512", false, "10.00")]
        [InlineData("99213", "0512", true, "10.00")]
        [InlineData("99213", "0900", false, "20.00")]
        [InlineData("99213", null, false, "30.00")]
        [InlineData("90000", null, false, "40.00")]
        public void RangeMatchesRevenueGroupBeforeCodeAndSpecificBeforeAll(string code, string revenueGroup, bool fromAllowedFee, string allowed)
        {
            // A range without From/To bounds is the ALL range of its kind; RangeType 0 matches
            // procedure codes, 1 revenue groups. Method 2 prices the 100.00 line at 100.00 × (100
            // − Pct) %, so the allowed amount names the range that matched: 10.00 revenue range,
            // 20.00 revenue ALL, 30.00 code range, 40.00 code ALL.
            XElement Range(int n, int type, int pct, params object[] bounds) => Row("GarvivexListPayorPlanSetRange", new object[] { "PayorPlanSetRangeUid", Id(n),
                "PayorPlanSetUid", Id(80), "RangeType", type, "Pct", pct, "MinVsPct", 2, "Each", true }.Concat(bounds).ToArray());
            // Revenue groups are compared by ExternalID; 0510 and 0519 bound range 84, so 0512
            // falls inside it and 0900 only in revenue ALL.
            XElement Group(int n, string id) => Row("GarvivexListRevenueGroup", "RevenueGroupUid", Id(n), "ExternalID", id);
            // Group 93 holds the case's group, named "none" when the case has none, and then no
            // row points at it and the line is priced by code: 99213 lies in 99201–99215, 90000
            // only in code ALL. The group reaches the line through its extension row or through
            // fee 46 of allowed schedule 45.
            using (Host host = new Host(Rows(Visit(1, false, "PayorPlanSetUid", Id(80), "AmountAllowedSchedulePeriodUid", Id(45)), Plan(20, 1, new object[] { Sf, true }),
                Proc(101, code), Proc(105, "99201"), Proc(106, "99215"), Group(91, "0510"), Group(92, "0519"), Group(93, revenueGroup ?? "none"),
                Range(81, 0, 60), Range(82, 1, 80), Range(83, 0, 70, "FrProcedureUid", Id(105), "ToProcedureUid", Id(106)),
                Range(84, 1, 90, "FrRevenueGroupUid", Id(91), "ToRevenueGroupUid", Id(92)),
                Line(301, 101, "ProcedureCharge", "100.00", "TotalCharge", "100.00"),
                revenueGroup == null ? new XElement[0] : fromAllowedFee
                    ? new[] { Row("FeeSchedulePeriod", "FeeSchedulePeriodUid", Id(45)), Row("FeeScheduleFee", "FeeScheduleFeeUid", Id(46), "FeeSchedulePeriodUid", Id(45), "ProcedureUid", Id(101), "Fee", "0.00"),
                        Row("GarvivexFeeScheduleFee", "FeeScheduleFeeUid", Id(46), "RevenueGroupUid", Id(93)) }
                    : new[] { Row("GarvivexSuperbillProcedure", "SuperbillProcedureUid", Id(301), "RevenueGroupUid", Id(93)) })))
            {
                Charge(host);
                Assert.Equal(allowed, (string)SavedLine(host, 301).Attribute("ProcedureAllowed"));
            }
        }

        /// <summary>Each, on the 150.00 line (Pct 80: 30.00; minimum 25.00; plan type 50 % after a 10.00 copay):
        /// 4 the lesser, 2 the percent, 1 the minimum, 0 the plan type (10 + 140 × 50 % = 80.00).</summary>
        [Theory]
        [InlineData(4, "25.00")]
        [InlineData(2, "30.00")]
        [InlineData(1, "25.00")]
        [InlineData(0, "80.00")]
        public void EachCopayMethods(int method, string copay)
        {
            using (Host host = new Host(SlidingFeeVisit("Each", true, "MinVsPct", method)))
            {
                Charge(host);
                Assert.Equal(new[] { copay, copay }, new[] { "ProcedureAllowed", "FixedCopayAmount" }.Select(c => (string)SavedLine(host, 301).Attribute(c)));
            }
        }

        /// <summary>One copay over 150.00 + 50.00 (Pct 80: 40.00; minimum 25.00; plan type copay 10.00, 50 %), split
        /// 3:1. An aggregate range refuses methods 0 and 2 and prices nothing; a range that is neither aggregate nor
        /// each groups its own lines and takes them (0: 10 + 190 × 50 % = 105.00).</summary>
        [Theory]
        [InlineData(true, 4, "18.75", "6.25")]
        [InlineData(true, 1, "7.50", "2.50")]
        [InlineData(true, 0, null, null)]
        [InlineData(true, 2, null, null)]
        [InlineData(false, 2, "30.00", "10.00")]
        [InlineData(false, 0, "78.75", "26.25")]
        public void AggregateCopayMethods(bool aggregate, int method, string first, string second)
        {
            using (Host host = new Host(SlidingFeeVisit("AggPayorPlanType", aggregate, "MinVsPct", method)))
            {
                List<string> messages = Messages(() => Charge(host));
                // The refusal is expected exactly for the cases with no copay: there the messages
                // are non-empty and each begins with it.
                Assert.Equal(first == null, messages.Count > 0 && messages.All(m => m.StartsWith("Invalid CoPay Methods assigned to Aggregate")));
                // A refused case leaves FixedCopayAmount absent, read as null; priced cases split
                // 3:1, e.g. method 4 takes 25.00, the lesser of 40.00 and the minimum, giving
                // 18.75 and 6.25, and method 1 gives 10.00, split 7.50 and 2.50.
                Assert.Equal(new[] { first, second }, new[] { 301, 302 }.Select(n => (string)SavedLine(host, n).Attribute("FixedCopayAmount")));
            }
        }

        // ---- G2 ----

        static readonly string[] Layouts = { "E635C058-5B33-44C4-A132-60406943B8C4", "62F5EA0F-DF8C-46EF-A7B5-46ABCF99C2DF", "2D9F2A0E-AB20-4DAE-A41E-2D540C8DD662",
            "b897b0fb-611d-41fe-8816-b22f9ce306d2", "A8A458F6-5B39-4D05-B9E1-437FB57BAB1F", "D6BBF610-7A47-49AC-90B5-7964EB2A4058" };

        /// <summary>Superbills 10 (account 1, carrier 22) and 15 (account 2, carrier 32); format 501; clearing house 601.</summary>
        static Host Claims(string format, string tag, string clearingHouse)
        {
            // The second coverage moves to account 2, so superbill 15 bills carrier 32 and
            // superbill 10 carrier 22; both use status 11, whose InsuranceOrder 1 bills the
            // primary.
            var second = Plan(30, 1, new object[0]).Select(e => { if (e.Name == "AccountInsurance") e.SetAttributeValue("AccountUid", Id(2)); return e; });
            // Each layout's assembly and type names are its id prefixed with A and T, so the
            // output shows which layout was loaded. Per the cases the indexes are 0 GARVIVEX
            // institutional 837, 1 GARVIVEX UB04, 2 paper CMS-1500, 3 paper UB04, 4 electronic
            // institutional 837, 5 electronic professional 837.
            return new Host(Rows(Visit(), Plan(20, 1, new object[0]), second,
                Row("Superbill", "SuperbillUid", Id(15), "AccountUid", Id(2), "SuperbillStatusUid", Id(11)),
                Row("ListClaimFormatType", "ClaimFormatTypeUid", Id(501), "Name", format, "Tag", tag),
                Row("ListClaimClearingHouse", "ClaimClearingHouseUid", Id(601), "Name", clearingHouse),
                Layouts.Select(l => Row("ListClaimFormLayout", "ClaimFormLayoutUid", l, "Name", "L", "AssemblyName", "A" + l, "TypeName", "T" + l))));
        }

        /// <summary>
        /// Both superbills go in one comma-separated argument, followed by claim format 501 and
        /// clearing house 601.
        /// </summary>
        static string Claim(Host host) => Start(host, "GarvivexClaimProcessor", "Superbill", Id(10) + "," + Id(15), Id(501).ToString(), Id(601).ToString());

        [Fact]
        public void ClaimFormatBuildsBatchesAndTransmitsElectronicOnly()
        {
            using (Host host = Claims("GARVIVEX Electronic Institutional 837", "", "Availity"))
            {
                string output = Claim(host);
                string[] batches = Saved(host, "ClaimBatch").Select(e => (string)e.Attribute("ClaimBatchUid")).ToArray();
                Assert.Equal(2, batches.Length);
                // Each of the two batches holds the single claim of one carrier, 22 then 32 in
                // saved order.
                Assert.Equal(new[] { Id(22).ToString(), Id(32).ToString() }, batches.Select(b =>
                    (string)Saved(host, "Claim").Single(c => (string)c.Attribute("ClaimBatchUid") == b).Attribute("InsuranceCarrierUid")));
                Assert.Contains("Assembly: A" + Layouts[0] + "  Type: T" + Layouts[0], output);
                // The layout is given the batch ids as its arguments, and the transmitter request
                // lists each batch for upload and download.
                Assert.Contains("Args: " + string.Join(", ", batches), output);
                Assert.Contains("TransmitAndReceive: True  Transmitter: EDI837Xmitter  Type: EDI837Xmitter.XmitterAvaility", output);
                Assert.Contains("Request: <Xmitter IsUploading=\"1\" IsDownloading=\"1\">" + string.Concat(batches.Select(b => "<ClaimBatch>" + b + "</ClaimBatch>")) + "</Xmitter>", output);
            }
            using (Host host = Claims("Paper CMS-1500", "", "Availity"))
            {
                string output = Claim(host);
                string batch = (string)Assert.Single(Saved(host, "ClaimBatch")).Attribute("ClaimBatchUid");
                Assert.Equal(2, Saved(host, "Claim").Count());
                // Paper: one batch holds both claims, and the layout gets the batch id in braces,
                // 1 and layout 2's id in lower case; nothing is transmitted.
                Assert.Contains("Args: {" + batch + "}, 1, " + Layouts[2].ToLowerInvariant(), output);
                Assert.Contains("TransmitAndReceive: False  Transmitter:   Type: \n", output.Replace("\r", ""));
                Assert.Contains("Request: <Xmitter ClaimBatchUid=\"00000000-0000-0000-0000-000000000000\" IsUploading=\"0\" IsDownloading=\"0\" />", output);
            }
        }

        /// <summary>The GARVIVEX formats go by name or tag; paper formats get one batch, electronic ones one per carrier;
        /// anything else takes the default (837P) layout.</summary>
        [Theory]
        [InlineData("Clinic 837I", "x e837i_garvivex", 0, 2)]
        [InlineData("GARVIVEX Paper UB04", "", 1, 1)]
        [InlineData("Clinic UB", "ub04_garvivex", 1, 1)]
        [InlineData("Paper UB04", "", 3, 1)]
        [InlineData("Electronic Institutional 837", "", 4, 2)]
        [InlineData("Electronic Professional 837", "", 5, 2)]
        public void ClaimFormatPicksItsLayout(string format, string tag, int layout, int batches)
        {
            using (Host host = Claims(format, tag, "Office Ally"))
            {
                Assert.Contains("Assembly: A" + Layouts[layout] + "  Type: T" + Layouts[layout], Claim(host));
                // Per the cases, the paper layouts 1 and 3 save one batch, and the electronic ones
                // two, one per carrier.
                Assert.Equal(batches, Saved(host, "ClaimBatch").Count());
            }
        }

        /// <summary>
        /// Per the cases, Availity and PayerPath match after trimming and without regard to case,
        /// Alaska Medicaid only with its exact casing, and any other name gets the plain Xmitter.
        /// </summary>
        [Theory]
        [InlineData("Insight for Practices", "XmitterPracticeInsight")]
        [InlineData(" AVAILITY ", "XmitterAvaility")]
        [InlineData("payerpath", "XmitterPayerPath")]
        [InlineData("Alaska Medicaid", "XmitterAlaska")]
        [InlineData("alaska medicaid", "Xmitter")]
        [InlineData("Office Ally", "Xmitter")]
        public void ClearingHousePicksTheTransmitter(string clearingHouse, string transmitter)
        {
            // The newline after the type name keeps the plain Xmitter case from also matching
            // XmitterAvaility and the others as a prefix.
            using (Host host = Claims("Electronic Institutional 837", "", clearingHouse))
                Assert.Contains("Type: EDI837Xmitter." + transmitter + "\n", Claim(host).Replace("\r", ""));
        }
    }
}
