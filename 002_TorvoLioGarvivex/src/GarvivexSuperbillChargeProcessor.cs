/*
 * Adjusts the procedure rows of a superbill for one insurance coverage when charges are processed.
 * ProcessCharges picks the coverage from the superbill's insurance order, derives a payer type
 * from the primary carrier and loads the approval settings. It then runs FQHCProcessing, which may
 * add one approval-setting procedure row. Next it runs PayerPlanSetProcessing, which matches rows
 * to payor plan set ranges and rewrites their allowed, copay and insurance percent values through
 * PayerPlanProcessingAggregate or PayerPlanProcessingEach. The steps share state through instance
 * fields: the Superbill, the settings lists, the row count, two GUID arrays, the matched range
 * record and the changes flag that ProcessCharges returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Neo.Core;
using Neo.Framework;

using iMedica.Framework.Reporting;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Interfaces;

namespace TorvoLio.Garvivex
{
    /// <summary>
    /// Only Init sets isFromSuperbill. If ProcessCharges is called without Init, the flag stays
    /// false, and an empty superbill then returns false straight away. One instance keeps its
    /// fields between calls, including payorPlanSetUid, valueCodeUid and changes.
    /// </summary>
    public class
        GarvivexSuperbillChargeProcessor : IAddInSuperbillChargeProcessor
    {
        #region "Properties"

        /// <summary>
        /// The superbill being processed. Every method reads and writes its procedure rows through
        /// this property or the superbill field behind it, so it must be set before ProcessCharges
        /// is called.
        /// </summary>
        public Superbill Superbill
        {
            get { return superbill; }
            set { superbill = value; }
        }

        #endregion

        #region "Variables"

        /// <summary>
        /// Insurance percent and patient copay of the payer plan type linked to the matched range.
        /// PayerPlanSetProcessing copies them from nInsPCT and nCoPay, and the MinVsPct 0 branches
        /// pass them to GetPatAlloc.
        /// </summary>
        private int nPayerPlanTypeInsPCT;
        private decimal nPayerPlanTypePatCoPay = 0.0000m;

        /// <summary>
        /// False when the matched range is an aggregate payer plan type, true for a range that is
        /// neither aggregate nor each. When true, PayerPlanProcessingAggregate admits a row only
        /// when the search results include the current range, and it does not reject MinVsPct 0 or
        /// 2.
        /// </summary>
        private bool minVsPctOnly;
        /// <summary>
        /// Pct and Minimum of the matched range. Both allocation methods store them here before
        /// they work out the patient share.
        /// </summary>
        private decimal payorPlanSetInsPCT;
        private decimal payorPlanSetMinimumPatCoPay;

        /// <summary>
        /// Range chosen for the current row by PayerPlanSetProcessing. It is reset to Guid.Empty
        /// before each search, and the minVsPctOnly checks in the aggregate search compare
        /// candidate ranges against it.
        /// </summary>
        private Guid payorPlanSetRangeUid = Guid.Empty;

        protected bool isFromSuperbill;
        protected Superbill superbill;
        /// <summary>
        /// Payor plan set used on the previous call. ProcessCharges compares the newly found set
        /// with it, and when they differ it unmarks the range view as loaded so range lookups for
        /// the new set are fetched again.
        /// </summary>
        protected Guid payorPlanSetUid;


        /// <summary>
        /// GARVIVEX extension of the plan for the coverage being processed, which may be a
        /// secondary coverage; ProcessCharges stops when it is null. primaryGarvivexIP holds the
        /// same extension for the current primary plan and supplies the FQHC and managed care
        /// flags.
        /// </summary>
        protected GarvivexInsurancePlan currentGarvivexIP;
        protected GarvivexInsurancePlan primaryGarvivexIP;
        protected string chargeProcessorTitle = "Superbill Charge Processor";
        protected string errMsg = "";
        protected bool ignoreCase = true;
        protected bool fqhcCodeExists;
        protected bool thisIsThePrimaryCarrier;
        /// <summary>
        /// Approval settings for the current plan, sorted by DisplayOrder. cvrasl is fetched with
        /// Guid.Empty as the site and cvrasl_ss with the superbill's service site. In every FQHC
        /// pass the service site list is tried before this one.
        /// </summary>
        protected IEntityObjectList<GarvivexViewRelApprovalSetting> cvrasl;
        protected GarvivexViewRelApprovalSetting cvras;
        /// <summary>
        /// True when the matching list returned rows. ProcessCharges resets both flags on every
        /// call, and FQHCProcessing only reads a list when its flag is set.
        /// </summary>
        protected bool approvalSettingsExist;
        protected bool approvalSettingsForServiceSiteExist;
        protected IEntityObjectList<GarvivexViewRelApprovalSetting> cvrasl_ss;

        /// <summary>
        /// GUIDs of superbill rows already handled by the payer plan set steps, with one slot per
        /// row counted in superBillProcsCount. Guid.Empty marks a free slot, so AddToArrays fills
        /// from the front and FindInArray never matches an empty slot.
        /// </summary>
        protected Guid[] procsArray;
        /// <summary>
        /// Selector flags passed to AddToArrays, ClearArray and FindInArray: false picks procsArray
        /// and true picks aggArray.
        /// </summary>
        private bool procsTypeArray = false;
        /// <summary>
        /// Rows gathered into the current aggregate group, with the current row in slot 0.
        /// PayerPlanProcessingAggregate clears and refills it for each group, and the allocation
        /// loop walks it in insertion order.
        /// </summary>
        protected Guid[] aggArray;
        private bool aggTypeArray = true;
        /// <summary>
        /// Row count taken in ProcessCharges before FQHCProcessing can create rows. It sizes both
        /// arrays and bounds every payer plan set loop.
        /// </summary>
        private int superBillProcsCount;

        private bool result = false;
        /// <summary>
        /// Set to true by each step that creates or alters a row. ProcessCharges and
        /// PayerPlanSetProcessing return it, and no method in this class sets it back to false.
        /// </summary>
        private bool changes = false;
        private bool supressMessages;

        private Guid valueCodeUid = Guid.Empty;
        /// <summary>
        /// Loop counters kept as fields. mapDiagnoses reuses i, which the FQHC creation loops also
        /// use as their counter. Those loops break right after the call, so the changed value is
        /// not read again.
        /// </summary>
        private int i;
        private int j;
        /// <summary>
        /// nCurPVPID is the row whose range matched and nLastID the last row added to its group.
        /// nTotalProcsFees is the summed TotalCharge of that group, and the allocation loop gives
        /// any rounding remainder to nLastID.
        /// </summary>
        Guid nCurPVPID = Guid.Empty;
        decimal nTotalProcsFees = 0.0000m;
        Guid nLastID = Guid.Empty;
        Guid nLoopCodePID = Guid.Empty;

        private bool doneTheDeal = false;
        private bool addValueCode = false;

        /// <summary>
        /// Display order for the modifiers created on a new FQHC row. It is reset to 0 for each new
        /// row and raised only for modifier slots that are set.
        /// </summary>
        short displayOrder = 0;

        string sRevenueGroup = "";
        string sCurCode = "";
        string sCurRevGroup = "";
        /// <summary>
        /// 1 searches by revenue group and 0 by procedure code. PayerPlanProcessingAggregate starts
        /// each candidate row at 1.
        /// </summary>
        int rangeType = 1;

        bool bLoop = true;
        private Guid payorPlanTypeUid = Guid.Empty;
        
        decimal dInsPCT = 0.0000000m;

        decimal nCoPay = 0.0000m;

        decimal nPctOfTotal = 0.0000000m;

        decimal nAllowedAmt = 0.00m;

        decimal nAmtSoFar = 0.00m;

        decimal nAllowed = 0.00m;

        decimal allowedAmtPerUnit = 0.00m;

        /// <summary>
        /// Scratch amounts for the row being allocated. Because they are fields, they keep their
        /// last value between rows and between calls.
        /// </summary>
        decimal nPatAlloc = 0.00m;

        decimal nInsAlloc = 0.00m;

        /// <summary>
        /// Row being processed by PayerPlanSetProcessing and its matched range record. Both
        /// allocation methods read these fields instead of taking parameters, so they must be set
        /// before either method is called.
        /// </summary>
        SuperbillProcedure spAllocSetLoop;
        GarvivexViewFindPayorPlanSetRange ppsrv_rec;
        bool bDoThisPVP = false;
        bool bFndRec = false;

        int nInsPCT = 0;

        #endregion

        #region "Main Entry Point"

        public bool ProcessCharges(bool supressMessages, WorkflowLog workflowLog)
        {
            // Child log for this run. Each exit path below adds a reason to it before returning.
            WorkflowLog workflowLogContext = WorkflowLog.Create("GARVIVEX Superbill Charge Processor", workflowLog);
            this.supressMessages = supressMessages;

            // Drops the cached procedure rows, so the count and the loops below see the current
            // rows.
            Superbill.SuperbillProcedureSuperbill.InvalidateCache();

            // A closed batch stops all processing. The warning box appears only when messages are
            // not suppressed, but the log entry is always written.
            if (!Superbill.IsBatchUpdateable())
            {
                if (!supressMessages)
                {
                    MessageBox.Show("Superbill Batch is Closed - No Action by Charge Processor taken...",
                        "Superbill Charge Processor Warning",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }

                workflowLogContext.Add("Superbill Batch is Closed - No Action by Charge Processor taken...");
                return false;
            }

            //action if SP count = 0
            if (Superbill.SuperbillProcedureSuperbill.Count == 0
                && !isFromSuperbill)
            {
                // An empty superbill returns false here unless the call came from the superbill
                // form. In that case processing continues, and FQHCProcessing, when it runs,
                // reports the missing procedures itself.
                workflowLogContext.Add("(Superbill.SuperbillProcedureSuperbill.Count == 0) && (!isFromSuperbill)");
                return false;
            }

            //verify appended codes
            fqhcCodeExists = false;
            // These flags are fields, so they are cleared on each call before the settings are
            // looked up again.
            thisIsThePrimaryCarrier = false;
            approvalSettingsExist = false;
            approvalSettingsForServiceSiteExist = false;

            //Load Our GARVIVEX Containers
            bool isFQHCCarrier = false;
            bool isSlidingFeeCarrier = false;
            bool autoAdjustVisits = false;
            bool isPayorPlanSetUsed = false;

            // Get our local variables set up...
            Guid primaryPayerTypeUid = new Guid("10101010-0000-7777-0000-000000000001");
            Guid medicarePartBTypeUid = new Guid("10101010-0000-7777-0000-000000000003");
            Guid otherInsTypeUid = new Guid("10101010-0000-7777-0000-000000000004");
            Guid fqhcTypeUid = new Guid("10101010-0000-7777-0000-000000000002");
            Guid mngCareTypeUid = new Guid("10101010-0000-7777-0000-000000000006");
            Guid dentalType = new Guid("10101010-0000-7777-0000-000000000005");
            Guid primaryInsTypeUid = Guid.Empty;

            // The superbill's own payor plan set takes priority. When it has none and the
            // superbill has an account, the account period covering ServiceDateStart supplies the
            // set. With no such period the set stays Guid.Empty, and PayerPlanSetProcessing then
            // changes nothing.
            Guid payorPlanSetUid = Superbill.PayorPlanSetUid;

            if (payorPlanSetUid == Guid.Empty && superbill.AccountUid != Guid.Empty)
            {
                //find the account period applicable to the Current Date
                AccountPeriod accountPeriod = Superbill.Account.GetAccountPeriod(Superbill.ServiceDateStart);
                if (accountPeriod != null)
                    payorPlanSetUid = accountPeriod.PayorPlanSetUid;
            }

            // Keeping the loaded range views when the set is the same as on the previous call
            // avoids reloading them. A different set forces a reload.
            if (payorPlanSetUid != this.payorPlanSetUid)
            {
                this.payorPlanSetUid = payorPlanSetUid;
                Superbill.Context.UnMarkAsLoaded(typeof(GarvivexViewFindPayorPlanSetRange));
            }


            int sequenceNumber = 0;
            // A newly created superbill is always treated as the first coverage; otherwise the
            // status's InsuranceOrder picks it. An order of 0 also maps to 1, so a status with
            // InsuranceOrder 0 processes the primary coverage.
            if (Superbill.IsCreated)
                sequenceNumber = 1;
            else
                sequenceNumber = Superbill.SuperbillStatus.InsuranceOrder;

            if (sequenceNumber == 0)
                sequenceNumber = 1;

            // get the coverage
            AccountInsurance accountInsurance = null;
            AccountInsurance accountInsurance_2 = null;
            // No coverage at this order ends the run. It returns the changes flag as it stands.
            accountInsurance = Superbill.GetAccountInsurance(sequenceNumber);

            if (accountInsurance == null)
            {
                workflowLogContext.Add(string.Format("There is no {0} insurance ... No Action by Charge Processor taken.", sequenceNumber));
                return changes;
            }

            // ip and its extension describe the coverage being processed, which may be secondary.
            // The primary carrier is read separately below.
            InsurancePlan ip = accountInsurance.PersonInsurancePlan.InsurancePlan;

            currentGarvivexIP = ip.GarvivexInsurancePlanInsurancePlan;

            // The secondary plan's Secondary_BypassPrimaryFiling is read only when the primary
            // coverage is being processed, and each link in the chain is null-checked first. For
            // any other order isPayorPlanSetUsed stays false.
            if (sequenceNumber == 1)
            {
                thisIsThePrimaryCarrier = true;
                accountInsurance_2 = Superbill.GetAccountInsurance(2);
                if (accountInsurance_2 != null &&
                    accountInsurance_2.PersonInsurancePlan != null && 
                    accountInsurance_2.PersonInsurancePlan.InsurancePlan != null && 
                    accountInsurance_2.PersonInsurancePlan.InsurancePlan.GarvivexInsurancePlanInsurancePlan != null)
                {
                    isPayorPlanSetUsed = accountInsurance_2.PersonInsurancePlan.InsurancePlan.GarvivexInsurancePlanInsurancePlan.Secondary_BypassPrimaryFiling;
                }
            }

            // retrieve the options / behavior settings
            bool isFQHCCarrierPrimary = false;
            bool isMngCareInsCarrierPrimary = false;

            // These lines dereference CurrentPrimaryAccountInsurance and its plan chain without
            // null checks, so the superbill needs a current primary coverage with a plan and
            // carrier. The FQHC and managed care flags stay false when the primary plan has no
            // extension.
            InsurancePlan insurancePlanPrimary = Superbill.CurrentPrimaryAccountInsurance.PersonInsurancePlan.InsurancePlan;
            InsuranceCarrier insuranceCarrierPrimary = Superbill.CurrentPrimaryAccountInsurance.PersonInsurancePlan.InsurancePlan.InsuranceCarrier;

            primaryGarvivexIP = insurancePlanPrimary.GarvivexInsurancePlanInsurancePlan;

            if (primaryGarvivexIP != null)
            {
                isFQHCCarrierPrimary = primaryGarvivexIP.FQHCCarrier;
                isMngCareInsCarrierPrimary = primaryGarvivexIP.MngCareInsCarrier;
            }

            // payerLetter starts at C and is narrowed from the primary carrier. Medicare is
            // recognised by ExternalID MB or the name Medicare Part B, and the advantage flag by
            // ExternalID MA or Medicare. An FQHC primary that is neither gives G for managed care
            // or F otherwise. Either Medicare flag gives B, and a claim format type whose name
            // contains Dental gives D. For example, a managed care FQHC carrier with ExternalID MB
            // gets B.
            string payerLetter = "C";

            bool carrierIsMedicare = false;
            bool carrierIsMedicareAdvantage = false;

            if (insuranceCarrierPrimary.AccountType != null)
            {
                if (insuranceCarrierPrimary.AccountType.ExternalID == "MB" || insuranceCarrierPrimary.AccountType.Name == "Medicare Part B")
                {
                    carrierIsMedicare = true;
                }
                else if (insuranceCarrierPrimary.AccountType.ExternalID == "MA" || insuranceCarrierPrimary.AccountType.ExternalID == "Medicare")
                {
                    carrierIsMedicareAdvantage = true;
                }
            }

            if (isFQHCCarrierPrimary && (!carrierIsMedicare && !carrierIsMedicareAdvantage))
            {
                payerLetter = isMngCareInsCarrierPrimary ? "G" : "F";
            }
            else if (carrierIsMedicare || carrierIsMedicareAdvantage)
            {
                payerLetter = "B";
            }
            else if (insuranceCarrierPrimary.ElectronicClaimFormat != null && insuranceCarrierPrimary.ElectronicClaimFormat.ClaimFormatType != null && insuranceCarrierPrimary.ElectronicClaimFormat.ClaimFormatType.Name.Contains("Dental"))
            {
                payerLetter = "D";
            }

            // For the first coverage the payer type is always primaryPayerTypeUid, whatever the
            // letter. For later coverages the letter picks one of the fixed type GUIDs, with
            // otherInsTypeUid for C. The chosen value filters the approval settings fetched below.
            if (sequenceNumber == 1)
            {
                primaryInsTypeUid = primaryPayerTypeUid;
            }
            else
            if (payerLetter == "B")
            {
                primaryInsTypeUid = medicarePartBTypeUid;
            }
            else
            if (payerLetter == "G")
            {
                primaryInsTypeUid = mngCareTypeUid;
            }
            else
            if (payerLetter == "F")
            {
                primaryInsTypeUid = fqhcTypeUid;
            }
            else
            if (payerLetter == "D")
            {
                primaryInsTypeUid = dentalType;
            }
            else
            {
                primaryInsTypeUid = otherInsTypeUid;
            }

            // The bypass flag read from the secondary plan only survives when the primary is
            // Medicare (letter B) or a managed care carrier. It is then used below to turn FQHC
            // processing off.
            if (isPayorPlanSetUsed && (payerLetter == "B" || isMngCareInsCarrierPrimary))
            {
                isPayorPlanSetUsed = true;
            }
            else
            {
                isPayorPlanSetUsed = false;
            }


            // if charge processing is this carrier has not been mpped for fqhc then quit
            if (currentGarvivexIP == null)
            {
                // A plan without the GARVIVEX extension ends the run, returning the changes flag
                // unchanged.
                workflowLogContext.Add(string.Format("Exiting ... No Current GARVIVEX Insurance Plan"));
                return changes;
            }

            // process charges for insurance carrier
            isFQHCCarrier = currentGarvivexIP.FQHCCarrier;
            isSlidingFeeCarrier = currentGarvivexIP.SFCarrier;
            autoAdjustVisits = currentGarvivexIP.AutoAdjustVisits;

            // FQHC processing runs only for a plan flagged FQHC that is not a sliding fee carrier
            // and where the secondary bypass did not survive above. For example, FQHCCarrier true
            // with SFCarrier true gives false, so only the payer plan set step can run.
            if ((!isSlidingFeeCarrier && isFQHCCarrier)
                && !isPayorPlanSetUsed)
                isFQHCCarrier = true;
            else
                isFQHCCarrier = false;

            // just to locate the Approval Setting
            if (currentGarvivexIP.ApprovalSettingUid != Guid.Empty)
            {
                // Two fetches of the same stored search differ only in @ServiceSiteUid: this one
                // uses the superbill's site and the next uses Guid.Empty. Both are filtered by the
                // payer type chosen above and the service start date. Both are sorted by
                // DisplayOrder, so the first match in FQHCProcessing is the one with the lowest
                // order.
                cvrasl_ss = new GarvivexViewRelApprovalSettingFactory(Superbill.Context).FetchEntityList(
                       "LoadGarvivexViewRelApprovalSetting",
                       new object[]{ "@ApprovalSettingUid", currentGarvivexIP.ApprovalSettingUid,
                                    "@PrimaryInsTypeUid", primaryInsTypeUid,
                                    "@ServiceSiteUid", Superbill.ServiceSiteUid,
                                    "@serviceStartDate", Superbill.ServiceDateStart
                       });
                cvrasl_ss.Sort("DisplayOrder", SortDirection.Ascending);
                if (cvrasl_ss.Count > 0)
                {
                    approvalSettingsForServiceSiteExist = true;
                }

                cvrasl = new GarvivexViewRelApprovalSettingFactory(Superbill.Context).FetchEntityList(
                        "LoadGarvivexViewRelApprovalSetting",
                        new object[]{ "@ApprovalSettingUid", currentGarvivexIP.ApprovalSettingUid,
                                     "@PrimaryInsTypeUid", primaryInsTypeUid,
                                     "@ServiceSiteUid", Guid.Empty,
                                     "@serviceStartDate", Superbill.ServiceDateStart
                        });
                cvrasl.Sort("DisplayOrder", SortDirection.Ascending);
                if (cvrasl.Count > 0)
                {
                    // Only the first non-site setting in DisplayOrder decides the value code.
                    // addValueCode needs both a value code and that setting's AddValueCode flag.
                    // valueCodeUid keeps any earlier value when this setting has none.
                    approvalSettingsExist = true;
                    GarvivexViewRelApprovalSetting cvras = cvrasl[0];
                    addValueCode = cvras.ValueCodeUid != Guid.Empty && cvras.AddValueCode;
                    if (cvras.ValueCodeUid != Guid.Empty)
                    {
                        valueCodeUid = cvras.ValueCodeUid;
                    }
                }
            }

            // for code checking, only if FQHC attrs' were found
            superBillProcsCount = Superbill.SuperbillProcedureSuperbill.Count;
            // FQHC processing runs first, so any row it creates exists before the payer plan set
            // step. A false result ends the whole run with false.
            if (isFQHCCarrier)
            {
                result = FQHCProcessing(workflowLogContext);
                if (!result)
                {
                    return result;
                }
            }

            // Sliding fee carriers and plans with AutoAdjustVisits go through the payor plan set
            // ranges. PayerPlanSetProcessing returns the changes flag, so a run that altered
            // nothing returns false here after logging the exit line. Otherwise
            // SlidingFeeCarrierAdjusment follows, and its result does not affect the return value.
            if (isSlidingFeeCarrier || autoAdjustVisits)
            {
                workflowLogContext.Add(string.Format("Payer Plan Set Logic Processing (isSlidingFeeCarrier || autoAdjustVisits)"));

                result = PayerPlanSetProcessing(workflowLogContext);
                if (!result)
                {
                    workflowLogContext.Add(string.Format("Exiting Payer Plan Set Logic Processing"));
                    return result;
                }
                else
                {

                    workflowLogContext.Add(string.Format("Sliding Fee Carrier Adjusment"));
                    result = SlidingFeeCarrierAdjusment(workflowLogContext);
                }
            }

            // The return value is the changes flag, not result, so a successful run that altered
            // nothing still returns false.
            workflowLogContext.Add(string.Format("Exiting"));
            return changes;
        }

        /// <summary>
        /// Adds nPVID to the chosen array unless it is already there, using the first Guid.Empty
        /// slot. For example, with slots [A, Empty, Empty], adding A does nothing and adding B
        /// gives [A, B, Empty]. When no slot is free the call has no effect. PayerPlanSetProcessing
        /// must have allocated both arrays first.
        /// </summary>
        protected void AddToArrays(Guid nPVID, bool aggType)
        {
            bool l_found = false;
            var loop = 0;

            if (aggType)
            {
                for (loop = 0; loop < superBillProcsCount; loop++)
                {
                    if (aggArray[loop] == nPVID)
                    {
                        l_found = true;
                        break;
                    }
                }

                if (l_found == false)
                {
                    for (loop = 0; loop < superBillProcsCount; loop++)
                    {
                        if (aggArray[loop] == Guid.Empty)
                        {
                            aggArray[loop] = nPVID;
                            return;
                        }
                    }
                }
            }
            else
            {
                for (loop = 0; loop < superBillProcsCount; loop++)
                {
                    if (procsArray[loop] == nPVID)
                    {
                        l_found = true;
                        break;
                    }
                }
                if (l_found == false)
                {
                    for (loop = 0; loop < superBillProcsCount; loop++)
                    {
                        if (procsArray[loop] == Guid.Empty)
                        {
                            procsArray[loop] = nPVID;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the first superBillProcsCount slots of the chosen array to Guid.Empty, so
        /// AddToArrays treats them all as free.
        /// </summary>
        protected void ClearArray(bool aggType)
        {
            int loop = 0;
            if (aggType)
            {
                for (loop = 0; loop < superBillProcsCount; loop++)
                {
                    aggArray[loop] = Guid.Empty;
                }
            }
            else
            {
                for (loop = 0; loop < superBillProcsCount; loop++)
                {
                    procsArray[loop] = Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Linear search over the chosen array. Empty slots never match, so searching for
        /// Guid.Empty returns false. With a count of 0 or less it returns false without touching
        /// the arrays.
        /// </summary>
        protected bool FindInArray(Guid lkupUid, bool aggType)
        {
            bool rtnVal = false;
            if (superBillProcsCount <= 0)
            {
                return false;
            }

            int loop = 0;
            if (aggType)
            {
                for (loop = 0; loop < superBillProcsCount; loop++)
                {
                    if ((aggArray[loop] != Guid.Empty) && (aggArray[loop] == lkupUid))
                    {
                        rtnVal = true;
                        break;
                    }
                }
            }
            else
            {
                for (loop = 0; loop < superBillProcsCount; loop++)
                {
                    if ((procsArray[loop] != Guid.Empty) && (procsArray[loop] == lkupUid))
                    {
                        rtnVal = true;
                        break;
                    }
                }
            }

            return rtnVal;
        }

        /// <summary>
        /// Patient share of a fee: the copay plus the uninsured part of what remains. For example,
        /// fee 200, copay 20 and inspct 80 give a remainder of 180 × 0.20 = 36 and a result of 56.
        /// With inspct 100 the result is the copay alone, and a fee of exactly 0 returns 0 whatever
        /// the copay. The remainder is rounded to five places; the final sum is not rounded.
        /// </summary>
        protected decimal GetPatAlloc(decimal fee, decimal copay, decimal inspct)
        {
            decimal f_pattot = 0.00m;
            decimal nRemainder = 0.00000m;

            if (fee == 0.00m)
            {
                return f_pattot;
            }

            f_pattot = copay;
            nRemainder = (fee - copay);

            if (inspct != 100.00m)
            {
                nRemainder = Math.Round((nRemainder *
                    ((100.00m - inspct) / 100.00m)), 5);
                f_pattot = f_pattot + nRemainder;
            }
            return f_pattot;
        }

        /// <summary>
        /// Tests whether decimal.Parse accepts s under the current culture. Any exception,
        /// including the one thrown for null, gives false.
        /// </summary>
        protected bool IsDecimal(String s)
        {
            try
            {
                decimal.Parse(s);
            }
            catch
            {
                return false;
            }
            return true;
        }

        #endregion

        #region "FQHC Methods"

        /// <summary>
        /// Makes three passes over the active rows. The first counts the approval settings that
        /// match the contract types of qualifying rows. The second checks whether the procedure of
        /// a matching setting is already on the superbill. If none is found, the third creates one
        /// new row from the first matching setting. The method returns false only for an empty
        /// superbill or conflicting contract types; otherwise it returns true and sets changes when
        /// a row is added.
        /// </summary>
        protected bool FQHCProcessing(WorkflowLog workflowLog = null)
        {
            WorkflowLog workflowLogContext = WorkflowLog.Create("FQHC Processing", workflowLog);

            // An empty superbill can reach here when ProcessCharges was started from the superbill
            // form.
            if (Superbill.SuperbillProcedureSuperbill.Count == 0)
            {
                if (!supressMessages)
                    MessageBox.Show("There are no procedures to evaluate for FQHC Approval", chargeProcessorTitle);
                workflowLogContext.Add("There are no procedures to evaluate for FQHC Approval");
                return false;
            }

            // Current Approval Settings determine if we are processing, hold a few local variables...
            bool fqhcPremium = false;
            bool multipleContractTypeCodes = false;
            String contypeCodeName = "";
            int stillNeedCodesCount = 0;

            // load the contract type codes
            if (approvalSettingsExist || approvalSettingsForServiceSiteExist)
            {
                // The counting pass runs only when at least one settings list has rows. Otherwise
                // stillNeedCodesCount stays 0 and the check pass below is skipped.
                WorkflowLog workflowLogContext_approvalSettings = WorkflowLog.Create(
                    string.Format(
                        "Approval Settings?: {0} Approval Settings for SS?: {1}",
                        approvalSettingsExist, approvalSettingsForServiceSiteExist),
                    workflowLogContext);

                // check for any 'Q' or 'D' codes, set our local variables
                workflowLogContext_approvalSettings.Add("Evaluate each SBP for valid and has Contract Type Code");
                // Rows without a procedure, inactive rows and rows without a contract type code
                // are ignored. contypeCodeName keeps the first qualifying contract type name, and
                // multipleContractTypeCodes turns true when a later qualifying row has a different
                // name.
                for (i = 0; i < Superbill.SuperbillProcedureSuperbill.Count; i++)
                {
                    SuperbillProcedure currentSp = Superbill.SuperbillProcedureSuperbill[i];
                    if (currentSp.ProcedureUid != Guid.Empty && !currentSp.Inactive && currentSp.ContractTypeCode != null)
                    {
                        WorkflowLog workflowLogContext_loop = WorkflowLog.Create(
                            string.Format(
                                "Procedure: {0} ContractTypeCode: {1} Uid: {2}",
                                currentSp.Procedure.Code,
                                currentSp.ContractTypeCode.Name,
                                currentSp.SuperbillProcedureUid),
                             workflowLogContext_approvalSettings);

                        workflowLogContext_loop.Add("Evaluate each for Contract Type 'Q' or Code starts with 'D'");
                        // Only the first character is compared, so a contract type named QF and a
                        // procedure code D1234 both qualify.
                        if (currentSp.ContractTypeCode.Name.Substring(0, 1) == "Q"
                        || currentSp.Procedure.Code.Substring(0, 1) == "D")
                        {
                            if (contypeCodeName == "")
                            {
                                contypeCodeName = currentSp.ContractTypeCode.Name;
                            }
                            else if (contypeCodeName != currentSp.ContractTypeCode.Name)
                            {
                                // if any are different mark multiple codes
                                multipleContractTypeCodes = true;
                            }

                            // search the service site from list count how many are needed
                            if (approvalSettingsForServiceSiteExist)
                            {
                                // stillNeedCodesCount is a running total across rows: each setting
                                // in the site list whose ContractTypeCode equals the row's
                                // contract type name adds one. The non-site list is consulted only
                                // while the total is still 0. Once any row has matched, later rows
                                // are counted against the site list alone.
                                foreach (GarvivexViewRelApprovalSetting cvras in cvrasl_ss)
                                {
                                    if (cvras.ContractTypeCode == currentSp.ContractTypeCode.Name)
                                    {
                                        stillNeedCodesCount = stillNeedCodesCount + 1;
                                        workflowLogContext_loop.Add("Add Count - In Service Site Approval Settings");
                                    }
                                }
                            }
                            // try the non service sitelist still need one
                            if (stillNeedCodesCount == 0 && approvalSettingsExist)
                            {
                                foreach (GarvivexViewRelApprovalSetting cvras in cvrasl)
                                {
                                    if (cvras.ContractTypeCode == currentSp.ContractTypeCode.Name)
                                    {
                                        stillNeedCodesCount = stillNeedCodesCount + 1;
                                        workflowLogContext_loop.Add("Add Count - In Non Service Site Approval Settings");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // if the content type codes is > 1 raise error ends the task
            if (multipleContractTypeCodes && stillNeedCodesCount > 1)
            {
                // The run fails only when two different qualifying contract types appeared and
                // more than one setting matched in total. For example, rows typed QF and QX that
                // each match one setting give a count of 2 and fail. Two rows both typed QF leave
                // multipleContractTypeCodes false and pass. The message wording depends on whether
                // the primary coverage is being processed.
                if (thisIsThePrimaryCarrier)
                {
                    errMsg = "Cannot have more than one FQHC option per visit";
                }
                else
                {
                    errMsg = "Cannot have more than one Secondary FQHC option per visit";
                }
                if (!supressMessages)
                    MessageBox.Show(errMsg, chargeProcessorTitle);
                workflowLogContext.Add(errMsg);
                return false;
            }

            // do we need to add any codes ... ?
            workflowLogContext.Add(string.Format("Check CodesNeededCount: {0} - Evaluate if FQHC already exists", stillNeedCodesCount));
            // When settings matched, each setting in DisplayOrder whose contract type appears on
            // an active row is tested for its own procedure already being on the superbill. The
            // FindFirst filter names only the procedure. A hit sets fqhcPremium and stops both
            // loops through doneTheDeal. The non-site list is searched only when the site list
            // found nothing.
            if (stillNeedCodesCount > 0)
            {
                doneTheDeal = false;
                fqhcPremium = false;
                if (approvalSettingsForServiceSiteExist)
                {
                    WorkflowLog workflowLogContext_ass_ss = WorkflowLog.Create(
                        "Approval Settings For SS - Evaluate from Service Site List",
                        workflowLogContext);

                    foreach (GarvivexViewRelApprovalSetting cvras in cvrasl_ss)
                    {
                        WorkflowLog.Create(
                          string.Format(
                              "GarvivexViewRelApprovalSetting ContractTypeCode: {0} - Evaluate each SBP for valid and has Contract Type Code",
                              cvras.ContractTypeCode),
                          workflowLogContext_ass_ss);

                        if (doneTheDeal)
                        {
                            break;
                        }
                        // search the current fqhc charges 
                        for (i = 0; i < Superbill.SuperbillProcedureSuperbill.Count; i++)
                        {
                            SuperbillProcedure currentSp = Superbill.SuperbillProcedureSuperbill[i];
                            if (currentSp.ProcedureUid != Guid.Empty && currentSp.ContractTypeCode != null && !currentSp.Inactive)
                            {
                                if (cvras.ContractTypeCode == currentSp.ContractTypeCode.Name)
                                {
                                    WorkflowLog workflowLog_loop =  WorkflowLog.Create(
                                    string.Format(
                                        "Procedure: {0} ContractTypeCode: {1} Uid: {2}",
                                        currentSp.Procedure.Code,
                                        currentSp.ContractTypeCode.Name,
                                        currentSp.SuperbillProcedureUid),
                                     workflowLogContext_ass_ss);
                                    
                                    if (Superbill.SuperbillProcedureSuperbill.FindFirst("Procedure.ProcedureUid={0}",
                                        cvras.ProcedureUid) != null)
                                    {
                                        fqhcPremium = true;
                                        workflowLog_loop.Add("FQHC Already Exists");
                                        doneTheDeal = true;
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }

                // doneTheDeal is cleared between the two lists so the site loop's stop flag cannot
                // skip the non-site loop. fqhcPremium carries the result across.
                doneTheDeal = false;
                if (!fqhcPremium && approvalSettingsExist)
                {
                    WorkflowLog workflowLogContext_ass = WorkflowLog.Create(
                        "No FQHC Exists and Approval Settings - Evaluate from Non Service Site List",
                        workflowLogContext);

                    foreach (GarvivexViewRelApprovalSetting cvras in cvrasl)
                    {
                        WorkflowLog.Create(string.Format("GarvivexViewRelApprovalSetting ContractTypeCode: {0} - Evaluate each SBP for valid and has Contract Type Code", cvras.ContractTypeCode), workflowLogContext_ass);
                        if (doneTheDeal)
                        {
                            break;
                        }
                        // search the current fqhc charges 
                        for (i = 0; i < Superbill.SuperbillProcedureSuperbill.Count; i++)
                        {
                            SuperbillProcedure currentSp = Superbill.SuperbillProcedureSuperbill[i];
                            if (currentSp.ProcedureUid != Guid.Empty && currentSp.ContractTypeCode != null && !currentSp.Inactive)
                            {
                                if (cvras.ContractTypeCode == currentSp.ContractTypeCode.Name)
                                {
                                    WorkflowLog workflowLog_loop = WorkflowLog.Create(
                                    string.Format(
                                        "Procedure: {0} ContractTypeCode: {1} Uid: {2}",
                                        currentSp.Procedure.Code,
                                        currentSp.ContractTypeCode.Name,
                                        currentSp.SuperbillProcedureUid),
                                     workflowLogContext_ass);

                                    if (Superbill.SuperbillProcedureSuperbill.FindFirst("Procedure.ProcedureUid={0}",
                                        cvras.ProcedureUid) != null)
                                    {
                                        fqhcPremium = true;
                                        workflowLog_loop.Add("FQHC Already Exists");
                                        doneTheDeal = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs whenever no existing setting procedure was found, including when the counting
            // pass matched nothing. A row is still created only if a setting's ContractTypeCode
            // equals the contract type name of some active row, whether or not that row qualified
            // above. At most one row is created per call: the site list is tried first, and the
            // non-site list only when the site list created nothing.
            if (!fqhcPremium)
            {
                WorkflowLog workflowLogContext_createFqhc = WorkflowLog.Create(
                    "No FQHC Exists - Create One",
                    workflowLogContext);

                // dig out the procedure again and apply
                doneTheDeal = false;

                if (approvalSettingsForServiceSiteExist)
                {
                    WorkflowLog workflowLogContext_ass_ss = WorkflowLog.Create(
                        "Approval Settings For Service Site",
                        workflowLogContext_createFqhc);
                    foreach (GarvivexViewRelApprovalSetting cvras in cvrasl_ss)
                    {
                        if (doneTheDeal)
                        {
                            break;
                        }

                        WorkflowLog workflowLogContext_loop = WorkflowLog.Create(
                            string.Format(
                                "GarvivexViewRelApprovalSetting ContractTypeCode: {0} - Evaluate each SBP for valid and has Contract Type Code",
                                cvras.ContractTypeCode),
                                workflowLogContext_ass_ss);
                        // search the current fqhc charges 
                        for (i = 0; i < Superbill.SuperbillProcedureSuperbill.Count; i++)
                        {
                            SuperbillProcedure currentSp = Superbill.SuperbillProcedureSuperbill[i];
                            if (currentSp.ProcedureUid != Guid.Empty && currentSp.ContractTypeCode != null && !currentSp.Inactive)
                            {
                                if (cvras.ContractTypeCode == currentSp.ContractTypeCode.Name)
                                {
                                    WorkflowLog workflowLogContext_loopInner = WorkflowLog.Create(
                                        string.Format("Procedure: {0} ContractTypeCode: {1} Uid: {2}", 
                                            currentSp.Procedure.Code, 
                                            (currentSp.ContractTypeCode != null ? currentSp.ContractTypeCode.Name : "Not Defined"),
                                            currentSp.SuperbillProcedureUid),
                                        workflowLogContext_loop);

                                    // When ProcessCharges set addValueCode, the setting's Code
                                    // becomes the amount of value code slot 1 on the UB record;
                                    // for example, Code 150 gives ValueCode1Amount 150. A
                                    // non-numeric Code only produces a warning and a log entry,
                                    // and the row is still created.
                                    if (addValueCode)
                                    {
                                        if (IsDecimal(cvras.Code))
                                        {
                                            Superbill.SuperbillUBSuperbill.ValueCode1Uid = valueCodeUid;
                                            Superbill.SuperbillUBSuperbill.ValueCode1Amount = decimal.Parse(cvras.Code);
                                            workflowLogContext_loopInner.Add(string.Format("Added: {0}", Superbill.SuperbillUBSuperbill.ValueCode1Amount));
                                        }
                                        else
                                        {
                                            StringBuilder strbldr = new StringBuilder("Unable to add Non-Numeric Value Code ");
                                            strbldr.Append(cvras.Code);
                                            strbldr.Append(". ");
                                            errMsg = strbldr.ToString();


                                            if (!supressMessages)
                                            {
                                                MessageBox.Show(errMsg,
                                                    chargeProcessorTitle,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                                            }

                                            workflowLogContext_loopInner.Add(errMsg);
                                        }
                                    }

                                    // Contract types QF and F mark the superbill as family
                                    // planning. This method only ever sets the flag and never
                                    // clears it.
                                    if (cvras.ContractTypeCode == "QF" || cvras.ContractTypeCode == "F")
                                    {
                                        if (!Superbill.FamilyPlanning)
                                        {
                                            Superbill.FamilyPlanning = true;
                                        }
                                    }

                                    // The new row is created in the superbill's context and linked
                                    // to it by SuperbillUid before any other field is filled.
                                    SuperbillProcedure procedureObj = Superbill.Context.CreateObject<SuperbillProcedure>();
                                    procedureObj.SuperbillUid = Superbill.SuperbillUid;

                                    workflowLogContext_loopInner.Add(string.Format("Added new SBP: {0}", procedureObj.SuperbillProcedureUid));

                                    // use defaults here...
                                    if (cvras.UseFeeSchedule)
                                        procedureObj.ManuallySetFeeAllowed = false;
                                    else
                                        procedureObj.ManuallySetFeeAllowed = true;

                                    procedureObj.ProcedureUid = cvras.ProcedureUid;
                                    // The extension record is created with the new row's uid and
                                    // flagged AddedBy_FQHChargeProcessor, so the flag exists as
                                    // soon as the row does.
                                    new GarvivexSuperbillProcedureFactory(procedureObj.Context).CreateObject(procedureObj.SuperbillProcedureUid).AddedBy_FQHChargeProcessor = true;


                                    workflowLogContext_loopInner.Add(string.Format("ManuallySetFeeAllowed?: {0}", procedureObj.ManuallySetFeeAllowed));

                                    // When the setting uses the fee schedule, the extension method
                                    // sets fee and allowed from it. The charge and allowed values
                                    // are then overwritten below with the getFeeRevised amount.
                                    if(!procedureObj.ManuallySetFeeAllowed)
                                        // set by fee schedule... this also sets the 100%
                                        procedureObj.GarvivexSuperbillProcedureSuperbillProcedure.GarvivexSetProcedureFeeAllowed();


                                    // The procedure entity is looked up from ProcedureUid and
                                    // attached separately. A missing list entry leaves Procedure
                                    // null, and the log then shows <NA>.
                                    ListProcedure ListProcedure = new ListProcedureFactory(Superbill.Context).FindFirst(
                                               "ProcedureUid={0}", cvras.ProcedureUid);
                                    procedureObj.Procedure = ListProcedure;

                                    workflowLogContext_loopInner.Add(string.Format("Procedure: {0}", ListProcedure != null ? ListProcedure.Code : "<NA>"));

                                    // The dates come from the existing row whose contract type
                                    // matched. DisplayOrder takes the current row count, which
                                    // places the new row after the rows counted at that moment.
                                    procedureObj.ProcedureServiceDateStart = currentSp.ProcedureServiceDateStart;
                                    procedureObj.ProcedureServiceDateEnd = currentSp.ProcedureServiceDateEnd;
                                    procedureObj.DisplayOrder = Superbill.SuperbillProcedureSuperbill.Count;
                                    // Diagnosis pointers are copied from every row that shares the
                                    // matched row's contract type name.
                                    mapDiagnoses(procedureObj, currentSp.ContractTypeCode.Name);
                                    procedureObj.ContractTypeCodeUid = cvras.ContractTypeCodeUid;
                                    procedureObj.Units = Decimal.One;


                                    // All four money fields take the same fee rounded to two
                                    // places; for example, a Rate of 85.456 gives 85.46 for
                                    // charge, allowed, total charge and total allowed. Because
                                    // Units is 1, the totals equal the per-unit amounts.
                                    Decimal fee = getFeeRevised(cvras);

                                    workflowLogContext_loopInner.Add(string.Format("Fee: {0}", fee.ToString("C")));

                                    procedureObj.ProcedureCharge = Math.Round(fee, 2);
                                    procedureObj.ProcedureAllowed = Math.Round(fee, 2);
                                    procedureObj.TotalCharge = Math.Round(fee, 2);
                                    procedureObj.TotalAllowed = Math.Round(fee, 2);
                                    // After the fee is written, this branch marks the row as
                                    // manually set with InsurancePercent 100, whatever
                                    // UseFeeSchedule chose above.
                                    procedureObj.ManuallySetFeeAllowed = true;

                                    if (procedureObj.ManuallySetFeeAllowed)
                                    {
                                        procedureObj.InsurancePercent = 100;
                                    }

                                    displayOrder = 0;

                                    // Create four modifiers and ensure that they are (new) valid GUIDs.
                                    if (cvras.ProcedureModifier1Uid != Guid.Empty)
                                    {
                                        // Modifier slots are copied in order from 1 to 4, skipping
                                        // empty ones, and their display orders stay consecutive.
                                        // For example, a setting with only slots 1 and 3 filled
                                        // gives modifiers with display orders 1 and 2.
                                        displayOrder++;
                                        SuperbillProcedureModifier newProcedureModifier = Superbill.Context.CreateObject<SuperbillProcedureModifier>();
                                        newProcedureModifier.SuperbillProcedureUid = procedureObj.SuperbillProcedureUid;
                                        newProcedureModifier.ProcedureModifierUid = cvras.ProcedureModifier1Uid;
                                        newProcedureModifier.DisplayOrder = displayOrder;
                                    }

                                    if (cvras.ProcedureModifier2Uid != Guid.Empty)
                                    {
                                        displayOrder++;
                                        SuperbillProcedureModifier newProcedureModifier = Superbill.Context.CreateObject<SuperbillProcedureModifier>();
                                        newProcedureModifier.SuperbillProcedureUid = procedureObj.SuperbillProcedureUid;
                                        newProcedureModifier.ProcedureModifierUid = cvras.ProcedureModifier2Uid;
                                        newProcedureModifier.DisplayOrder = displayOrder;
                                    }

                                    if (cvras.ProcedureModifier3Uid != Guid.Empty)
                                    {
                                        displayOrder++;
                                        SuperbillProcedureModifier newProcedureModifier = Superbill.Context.CreateObject<SuperbillProcedureModifier>();
                                        newProcedureModifier.SuperbillProcedureUid = procedureObj.SuperbillProcedureUid;
                                        newProcedureModifier.ProcedureModifierUid = cvras.ProcedureModifier3Uid;
                                        newProcedureModifier.DisplayOrder = displayOrder;
                                    }

                                    if (cvras.ProcedureModifier4Uid != Guid.Empty)
                                    {
                                        displayOrder++;
                                        SuperbillProcedureModifier newProcedureModifier = Superbill.Context.CreateObject<SuperbillProcedureModifier>();
                                        newProcedureModifier.SuperbillProcedureUid = procedureObj.SuperbillProcedureUid;
                                        newProcedureModifier.ProcedureModifierUid = cvras.ProcedureModifier4Uid;
                                        newProcedureModifier.DisplayOrder = displayOrder;
                                    }

                                    workflowLogContext_loopInner.Add(string.Format("Added - Complete"));

                                    // Setting doneTheDeal before the break ends the row loop and,
                                    // at its next check, the settings loop. As a result only the
                                    // first matching setting in DisplayOrder produces a row.
                                    changes = true;
                                    doneTheDeal = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // no changes in approval sttngs for serice site ... loop thru the not service site items
                if (!doneTheDeal && approvalSettingsExist)
                {
                    // Non-site fallback. It builds the new row the same way as the site branch,
                    // except that it does not log the fee and does not reset ManuallySetFeeAllowed
                    // or InsurancePercent afterwards. A fee schedule setting therefore keeps
                    // ManuallySetFeeAllowed false here.
                    WorkflowLog workflowLogContext_ass = WorkflowLog.Create(
                        "Approval Settings For Non Service Site",
                        workflowLogContext_createFqhc);

                    foreach (GarvivexViewRelApprovalSetting cvras in cvrasl)
                    {
                        if (doneTheDeal)
                        {
                            break;
                        }

                        WorkflowLog workflowLogContext_loop = WorkflowLog.Create(
                            string.Format(
                            "GarvivexViewRelApprovalSetting ContractTypeCode: {0} - Evaluate each SBP for valid and has Contract Type Code",
                            cvras.ContractTypeCode), 
                            workflowLogContext_ass);
                        // search the current fqhc charges 
                        for (i = 0; i < Superbill.SuperbillProcedureSuperbill.Count; i++)
                        {
                            SuperbillProcedure currentSp = Superbill.SuperbillProcedureSuperbill[i];
                            if (currentSp.ProcedureUid != Guid.Empty && currentSp.ContractTypeCode != null && !currentSp.Inactive)
                            {
                                if (cvras.ContractTypeCode == currentSp.ContractTypeCode.Name)
                                {
                                    WorkflowLog workflowLogContext_loopInner =
                                        WorkflowLog.Create(
                                            string.Format(
                                            "Procedure: {0} ContractTypeCode: {1} Uid: {2}",
                                            currentSp.Procedure.Code,
                                            (currentSp.ContractTypeCode != null ? currentSp.ContractTypeCode.Name : "Not Defined"), 
                                            currentSp.SuperbillProcedureUid),
                                        workflowLogContext_loop);

                                    if (addValueCode)
                                    {
                                        if (IsDecimal(cvras.Code))
                                        {
                                            Superbill.SuperbillUBSuperbill.ValueCode1Uid = valueCodeUid;
                                            Superbill.SuperbillUBSuperbill.ValueCode1Amount = decimal.Parse(cvras.Code);
                                            workflowLogContext_loopInner.Add(string.Format("Added: {0}", Superbill.SuperbillUBSuperbill.ValueCode1Amount));
                                        }
                                        else
                                        {
                                            StringBuilder strbldr = new StringBuilder("Unable to add Non-Numeric Value Code ");
                                            strbldr.Append(cvras.Code);
                                            strbldr.Append(". ");
                                            errMsg = strbldr.ToString();

                                            if (!supressMessages)
                                            {
                                                MessageBox.Show(errMsg,
                                                    chargeProcessorTitle,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                                            }

                                            workflowLogContext_loopInner.Add(errMsg);
                                        }
                                    }

                                    if (cvras.ContractTypeCode == "QF" || cvras.ContractTypeCode == "F")
                                    {
                                        if (!Superbill.FamilyPlanning)
                                        {
                                            Superbill.FamilyPlanning = true;
                                        }
                                    }

                                    SuperbillProcedure procedureObj = Superbill.Context.CreateObject<SuperbillProcedure>();
                                    procedureObj.SuperbillUid = Superbill.SuperbillUid;

                                    workflowLogContext_loopInner.Add(string.Format("Added new SBP: {0}", procedureObj.SuperbillProcedureUid));

                                    // use defaults here...
                                    if (cvras.UseFeeSchedule)
                                        procedureObj.ManuallySetFeeAllowed = false;
                                    else
                                        procedureObj.ManuallySetFeeAllowed = true;

                                    procedureObj.ProcedureUid = cvras.ProcedureUid;
                                    new GarvivexSuperbillProcedureFactory(procedureObj.Context).CreateObject(procedureObj.SuperbillProcedureUid).AddedBy_FQHChargeProcessor = true;


                                    workflowLogContext_loopInner.Add(string.Format("ManuallySetFeeAllowed?: {0}", procedureObj.ManuallySetFeeAllowed));

                                    if (!procedureObj.ManuallySetFeeAllowed)
                                        // set by fee schedule... this also sets the 100%
                                        procedureObj.GarvivexSuperbillProcedureSuperbillProcedure.GarvivexSetProcedureFeeAllowed();


                                    ListProcedure ListProcedure = new ListProcedureFactory(Superbill.Context).FindFirst(
                                        "ProcedureUid={0}", cvras.ProcedureUid);
                                    procedureObj.Procedure = ListProcedure;

                                    workflowLogContext_loopInner.Add(string.Format("Procedure: {0}", ListProcedure != null ? ListProcedure.Code : "<NA>"));

                                    procedureObj.ProcedureServiceDateStart = currentSp.ProcedureServiceDateStart;
                                    procedureObj.ProcedureServiceDateEnd = currentSp.ProcedureServiceDateEnd;
                                    procedureObj.DisplayOrder = Superbill.SuperbillProcedureSuperbill.Count;
                                    mapDiagnoses(procedureObj, currentSp.ContractTypeCode.Name);
                                    procedureObj.ContractTypeCodeUid = cvras.ContractTypeCodeUid;
                                    procedureObj.Units = Decimal.One;

                                    Decimal fee = getFeeRevised(cvras);

                                    procedureObj.ProcedureCharge = Math.Round(fee, 2);
                                    procedureObj.ProcedureAllowed = Math.Round(fee, 2);
                                    procedureObj.TotalCharge = Math.Round(fee, 2);
                                    procedureObj.TotalAllowed = Math.Round(fee, 2);

                                    displayOrder = 0;

                                    // Create four modifiers and ensure that they are (new) valid GUIDs.
                                    if (cvras.ProcedureModifier1Uid != Guid.Empty)
                                    {
                                        displayOrder++;
                                        SuperbillProcedureModifier newProcedureModifier = Superbill.Context.CreateObject<SuperbillProcedureModifier>();
                                        newProcedureModifier.SuperbillProcedureUid = procedureObj.SuperbillProcedureUid;
                                        newProcedureModifier.ProcedureModifierUid = cvras.ProcedureModifier1Uid;
                                        newProcedureModifier.DisplayOrder = displayOrder;
                                    }

                                    if (cvras.ProcedureModifier2Uid != Guid.Empty)
                                    {
                                        displayOrder++;
                                        SuperbillProcedureModifier newProcedureModifier = Superbill.Context.CreateObject<SuperbillProcedureModifier>();
                                        newProcedureModifier.SuperbillProcedureUid = procedureObj.SuperbillProcedureUid;
                                        newProcedureModifier.ProcedureModifierUid = cvras.ProcedureModifier2Uid;
                                        newProcedureModifier.DisplayOrder = displayOrder;
                                    }

                                    if (cvras.ProcedureModifier3Uid != Guid.Empty)
                                    {
                                        displayOrder++;
                                        SuperbillProcedureModifier newProcedureModifier = Superbill.Context.CreateObject<SuperbillProcedureModifier>();
                                        newProcedureModifier.SuperbillProcedureUid = procedureObj.SuperbillProcedureUid;
                                        newProcedureModifier.ProcedureModifierUid = cvras.ProcedureModifier3Uid;
                                        newProcedureModifier.DisplayOrder = displayOrder;
                                    }

                                    if (cvras.ProcedureModifier4Uid != Guid.Empty)
                                    {
                                        displayOrder++;
                                        SuperbillProcedureModifier newProcedureModifier = Superbill.Context.CreateObject<SuperbillProcedureModifier>();
                                        newProcedureModifier.SuperbillProcedureUid = procedureObj.SuperbillProcedureUid;
                                        newProcedureModifier.ProcedureModifierUid = cvras.ProcedureModifier4Uid;
                                        newProcedureModifier.DisplayOrder = displayOrder;
                                    }

                                    workflowLogContext_loopInner.Add(string.Format("Added - Complete"));

                                    changes = true;
                                    doneTheDeal = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            workflowLogContext.Add("Exiting");

            // Reaching the end means no conflict was found, so the result is true whether or not a
            // row was added. ProcessCharges then goes on to the payer plan set step.
            return true;
        }

        /// <summary>
        /// Merges the diagnosis pointers of every row whose contract type name equals
        /// contractTypeCodeName into the target. It keeps first-seen order and drops zeros and
        /// duplicates. For example, rows with pointers (2, 1) and (1, 3) give the target pointers
        /// 2, 1 and 3 in slots 1 to 3. Inactive rows are not skipped. A null target or an empty
        /// name returns without changes.
        /// </summary>
        private void mapDiagnoses(SuperbillProcedure target, string contractTypeCodeName) {
            if ((target == null) || string.IsNullOrEmpty(contractTypeCodeName)) {
                return;
            }

            List<short> pointers = new List<short>();

            for (i = 0; i < Superbill.SuperbillProcedureSuperbill.Count; i++) {
                SuperbillProcedure currentSp = Superbill.SuperbillProcedureSuperbill[i];
                // The Guid.Empty test passes over rows without a contract type code before
                // ContractTypeCode.Name is read.
                if ((currentSp.ContractTypeCodeUid != Guid.Empty) 
                && (currentSp.ContractTypeCode.Name == contractTypeCodeName)) {
                    for (short pointerNumber = 1; pointerNumber <= 24; pointerNumber++) {
                        short pointerValue = currentSp.GetDiagnosisPointer(pointerNumber);
                        if ((pointerValue != 0) && !pointers.Contains(pointerValue)) {
                            pointers.Add(pointerValue);
                        }
                    }
                }
            }

            for (short pointerIndex = 0; pointerIndex < pointers.Count; pointerIndex++) {
                target.SetDiagnosisPointer((short)(pointerIndex + 1), pointers[pointerIndex]);
            }
        }

        /// <summary>
        /// Picks the fee for a new row in a fixed priority. PostingType 1 gives 0; otherwise a set
        /// Rate is returned as is. Next comes the allowed amount schedule fee, when
        /// UseAllowedAmount is on and the superbill has that period, then the fee schedule fee,
        /// when UseFeeSchedule is on and a period is set. A schedule entry without a fee falls
        /// through to the next source, and 0 is returned when none applies.
        /// </summary>
        private decimal getFeeRevised(GarvivexViewRelApprovalSetting garvivexViewRelApprovalSetting) {
            if (garvivexViewRelApprovalSetting.PostingTypeNull.HasValue
            && garvivexViewRelApprovalSetting.PostingType == 1) {
                return 0.0m;
            }

            if (garvivexViewRelApprovalSetting.RateNull.HasValue) {
                return garvivexViewRelApprovalSetting.Rate;
            }

            if (garvivexViewRelApprovalSetting.UseAllowedAmount
            && (Superbill.AmountAllowedSchedulePeriodUid != Guid.Empty) ) {
                var feeScheduleFee = Superbill.AmountAllowedSchedulePeriod.GetProcedureFeeScheduleFee(garvivexViewRelApprovalSetting.ProcedureUid);
                if (feeScheduleFee != null) {
                    if (feeScheduleFee.FeeNull.HasValue) {
                        return feeScheduleFee.Fee;
                    }
                }
            }

            if (garvivexViewRelApprovalSetting.UseFeeSchedule
            && (Superbill.FeeSchedulePeriodUid != Guid.Empty)) {
                var feeScheduleFee = Superbill.FeeSchedulePeriod.GetProcedureFeeScheduleFee(garvivexViewRelApprovalSetting.ProcedureUid);
                if (feeScheduleFee != null) {
                    if (feeScheduleFee.FeeNull.HasValue) {
                        return feeScheduleFee.Fee;
                    }
                }
            }

            return 0.0m;
        }

        #endregion

        #region "Payer Plan Set Logic"

        /// <summary>
        /// Walks the rows in collection order. For each active row not yet handled, it finds the
        /// payor plan set range that fits the row's revenue group or procedure code, loads the
        /// range's payer plan type defaults and hands the row to the aggregate or each allocation.
        /// Rows handled as members of a group are recorded in procsArray so they are not matched
        /// again. Returns the changes flag, or false at once when a full aggregate allocation
        /// rejects its copay method.
        /// </summary>
        protected bool PayerPlanSetProcessing(WorkflowLog workflowLog = null)
        {
            WorkflowLog workflowLogContext = WorkflowLog.Create("Payer Plan Set Processing", workflowLog);

            bool fndTheOne = false;
            bool usingAggregatePayorPlanType = false;
            bool usingEachPayorPlanType = false;
            IEntityObjectList<GarvivexViewFindPayorPlanSetRange> ppslrFElist = null;

            // if using UpgSet then assign each codes array
            procsArray = new Guid[superBillProcsCount];
            // Both arrays are reallocated on every call, so rows handled in an earlier call are
            // not remembered. All slots start as Guid.Empty.
            aggArray = new Guid[superBillProcsCount];

            // lets find a CPT4 (ListProcType "0")
            int rangeType_cpt4 = 0;
            // In RangeType, rangeType_rev 1 marks revenue group ranges and rangeType_cpt4 0 marks
            // procedure code ranges.
            int rangeType_rev = 1;

            // With no payor plan set the method returns the changes flag without touching any row.
            if (payorPlanSetUid != Guid.Empty)
            {
                ppslrFElist =
                    new GarvivexViewFindPayorPlanSetRangeFactory(Superbill.Context).Find(
                        "PayorPlanSetUid = {0} AND Inactive = {1}",
                        payorPlanSetUid, false
                        );

                // Only active ranges of the set are loaded. A range whose StartingCode is not ALL
                // turns on the aggregate search, and one whose StartingCode is ALL turns on the
                // each search; both can be on. For example, a set with a revenue range 100 to 199
                // and a code range ALL sets both flags.
                if (ppslrFElist != null && ppslrFElist.Count > 0)
                {
                    fndTheOne = true;
                    if (ppslrFElist.FindFirst("RangeType = {0} AND StartingCode != {1}",
                                rangeType_rev, "ALL") != null)
                    {
                        usingAggregatePayorPlanType = true;
                    }
                    if (ppslrFElist.FindFirst("RangeType = {0} AND StartingCode = {1}",
                                rangeType_rev, "ALL") != null)
                    {
                        usingEachPayorPlanType = true;
                    }
                    if (ppslrFElist.FindFirst("RangeType = {0} AND StartingCode != {1}",
                                rangeType_cpt4, "ALL") != null)
                    {
                        usingAggregatePayorPlanType = true;
                    }
                    if (ppslrFElist.FindFirst("RangeType = {0} AND StartingCode = {1}",
                                rangeType_cpt4, "ALL") != null)
                    {
                        usingEachPayorPlanType = true;
                    }
                }

                if (fndTheOne)
                {
                    for (i = 0; i < superBillProcsCount; i++)
                    {
                        spAllocSetLoop = Superbill.SuperbillProcedureSuperbill[i];
                        if (spAllocSetLoop.ProcedureUid != Guid.Empty && !spAllocSetLoop.Inactive)
                        {
                            // The revenue group comes from the row's GARVIVEX extension when there is
                            // one. Otherwise it comes from the allowed fee schedule entry for the
                            // procedure.
                            GarvivexSuperbillProcedure cspSpAlloc = new GarvivexSuperbillProcedureFactory(Superbill.Context).FindFirst("SuperbillProcedureUid = {0}", spAllocSetLoop.SuperbillProcedureUid);

                            // The procedure code and the revenue group are the two matching keys.
                            // A row with neither is not matched, but it is still recorded in
                            // procsArray at the end of its pass.
                            sCurCode = spAllocSetLoop.Procedure.Code == "" ? "" : spAllocSetLoop.Procedure.Code;
                            sCurRevGroup = "";
                            if (cspSpAlloc != null)
                            {
                                if (cspSpAlloc.RevenueGroup != null && cspSpAlloc.RevenueGroup.ExternalID != null)
                                {
                                    sCurRevGroup = (cspSpAlloc.RevenueGroup.ExternalID == null ? "" : cspSpAlloc.RevenueGroup.ExternalID);
                                }
                            }
                            else
                            {
                                FeeScheduleFee fsf = spAllocSetLoop.Superbill.GetAllowedFeeScheduleFee(spAllocSetLoop.ProcedureUid);
                                if (fsf != null)
                                {
                                    GarvivexFeeScheduleFee cfsf = fsf.GarvivexFeeScheduleFeeFeeScheduleFee;
                                    if (cfsf != null)
                                    {
                                        if (cfsf.RevenueGroupUid != Guid.Empty)
                                        {
                                            sCurRevGroup = cfsf.RevenueGroup.ExternalID;
                                        }
                                    }
                                }

                            }

                            bFndRec = false;
                            nCurPVPID = spAllocSetLoop.SuperbillProcedureUid;
                            // A row already recorded, for example as a member of an earlier
                            // aggregate group, is skipped.
                            if ((sCurCode == "") && (sCurRevGroup == ""))
                            {
                                bDoThisPVP = false;
                            }
                            else
                            {
                                bDoThisPVP = !FindInArray(nCurPVPID, procsTypeArray);
                            }

                            if (bDoThisPVP)
                            {
                                bFndRec = false;
                                payorPlanSetRangeUid = Guid.Empty;

                                // The revenue group is tried before the procedure code, and within
                                // each key explicit ranges are tried before ALL ranges. An
                                // explicit range matches when the key lies between StartingCode
                                // and EndingCode inclusive, under a case-insensitive string
                                // comparison. For example, revenue group 125 fits 100 to 199, and
                                // because strings are compared rather than numbers, 1250 fits too.
                                // The first matching range in list order wins.
                                if ((sCurRevGroup != "") && !bFndRec)
                                {
                                    if (usingAggregatePayorPlanType)
                                    {
                                        foreach (GarvivexViewFindPayorPlanSetRange ppslrv in ppslrFElist)
                                        {
                                            if (ppslrv.RangeType == rangeType_rev
                                            && (string.Compare(ppslrv.StartingCode, "ALL") != 0)
                                            && (string.Compare(sCurRevGroup, ppslrv.StartingCode, ignoreCase) >= 0)
                                            && (string.Compare(sCurRevGroup, ppslrv.EndingCode, ignoreCase) <= 0))
                                            {
                                                payorPlanSetRangeUid = ppslrv.PayorPlanSetRangeUid;
                                                bFndRec = true;
                                                break;
                                            }
                                        }
                                    }

                                    // Once no explicit range has matched, an ALL range matches any
                                    // key of its type.
                                    if (!bFndRec && usingEachPayorPlanType)
                                    {
                                        foreach (GarvivexViewFindPayorPlanSetRange ppslrv in ppslrFElist)
                                        {
                                            if (ppslrv.RangeType == rangeType_rev
                                            && (string.Compare(ppslrv.StartingCode, "ALL") == 0))
                                            {
                                                payorPlanSetRangeUid = ppslrv.PayorPlanSetRangeUid;
                                                bFndRec = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // The procedure code is tried only when the revenue group found no
                                // range, so a row with a revenue group can still match a code
                                // range.
                                if ((sCurCode != "") && !bFndRec)
                                {
                                    if (usingAggregatePayorPlanType)
                                    {
                                        foreach (GarvivexViewFindPayorPlanSetRange ppslrv in ppslrFElist)
                                        {
                                            if (ppslrv.RangeType == rangeType_cpt4
                                            && (string.Compare(ppslrv.StartingCode, "ALL") != 0)
                                            && (string.Compare(sCurCode, ppslrv.StartingCode, ignoreCase) >= 0)
                                            && (string.Compare(sCurCode, ppslrv.EndingCode, ignoreCase) <= 0))
                                            {
                                                payorPlanSetRangeUid = ppslrv.PayorPlanSetRangeUid;
                                                bFndRec = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!bFndRec && usingEachPayorPlanType)
                                    {
                                        foreach (GarvivexViewFindPayorPlanSetRange ppslrv in ppslrFElist)
                                        {
                                            if (ppslrv.RangeType == rangeType_cpt4
                                            && (string.Compare(ppslrv.StartingCode, "ALL") == 0))
                                            {
                                                payorPlanSetRangeUid = ppslrv.PayorPlanSetRangeUid;
                                                bFndRec = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }


                            if (bFndRec)
                            {
                                // The matched range is reloaded from the list by uid into
                                // ppsrv_rec, which both allocation methods read.
                                ppsrv_rec = ppslrFElist.FindFirst("PayorPlanSetRangeUid = {0}", payorPlanSetRangeUid);

                                nPayerPlanTypeInsPCT = 0;
                                nPayerPlanTypePatCoPay = 0.0000m;

                                // The payer plan type defaults start at 0 and stay 0 when the
                                // range has no type or the type lacks the values. nCoPay also
                                // serves as the aggregate copay when no MinVsPct case replaces it.
                                nInsPCT = 0;
                                nCoPay = 0.00m;
                                if (ppsrv_rec.PayorPlanTypeUid != Guid.Empty)
                                {
                                    payorPlanTypeUid = ppsrv_rec.PayorPlanTypeUid;
                                    GarvivexListPayorPlanType GarvivexListPayorPlanTypeObj = new GarvivexListPayorPlanTypeFactory(Superbill.Context).FindFirst("PayorPlanTypeUid = {0}", payorPlanTypeUid);
                                    if (GarvivexListPayorPlanTypeObj != null)
                                    {
                                        if (GarvivexListPayorPlanTypeObj.InsurancePercentNull.HasValue)
                                            nInsPCT = GarvivexListPayorPlanTypeObj.InsurancePercent;
                                        if (GarvivexListPayorPlanTypeObj.PatientCopayAmountNull.HasValue)
                                            nCoPay = GarvivexListPayorPlanTypeObj.PatientCopayAmount;
                                    }
                                }

                                nPayerPlanTypeInsPCT = nInsPCT;
                                nPayerPlanTypePatCoPay = nCoPay;

                                // AggPayorPlanType runs the full aggregate allocation, and its
                                // false result aborts the whole method. Each allocates this row
                                // alone. Any other range runs the aggregate allocation with
                                // minVsPctOnly set, and its result is ignored.
                                if (ppsrv_rec.AggPayorPlanType)
                                {
                                    minVsPctOnly = false;
                                    result = PayerPlanProcessingAggregate();
                                    if (!result)
                                    {
                                        return false;
                                    }
                                }
                                else if (ppsrv_rec.Each)
                                {
                                    result = PayerPlanProcessingEach();
                                }
                                else
                                {
                                    minVsPctOnly = true;
                                    result = PayerPlanProcessingAggregate();
                                }
                            }

                            // Every active row is recorded after its pass, whether or not a range
                            // matched. Together with the group members recorded by the aggregate
                            // allocation, this means a row is allocated at most once per call.
                            AddToArrays(nCurPVPID, procsTypeArray);
                        }
                    }
                }
            }
            workflowLogContext.Add("Exiting");

            return changes;
        }

        /// <summary>
        /// Groups the current row with the other unhandled active rows whose keys fall in a
        /// matching range of the same payer plan type. It splits one patient amount across the
        /// group in proportion to TotalCharge and writes each member's allowed amount, fixed copay
        /// and insurance percent. Returns false only when a full aggregate range has MinVsPct 0 or
        /// 2 and the group total is positive; otherwise true.
        /// </summary>
        protected bool PayerPlanProcessingAggregate()
        {
            // need client min
            decimal clientPct = Convert.ToDecimal(ppsrv_rec.Pct);
            decimal clientMin = Convert.ToDecimal(ppsrv_rec.Minimum);
            int clientMinVsPct = Convert.ToInt16(ppsrv_rec.MinVsPct);
            payorPlanSetMinimumPatCoPay = clientMin;
            payorPlanSetInsPCT = clientPct;

            string sKeyVal = "";
            short insPct = 0;
            short alreadyDefInsPct = 0;
            decimal aggregatePayerPlanTypeIdenCopayAmt = 0.00m;
            decimal aggregateFee = 0.00m;

            // Payer Plan Type... Default Pat CoPay and Inc Pct
            ClearArray(aggTypeArray);
            bDoThisPVP = false;
            sKeyVal = "";
            // The group starts with the current row in slot 0 and its TotalCharge as the running
            // total. nLastID points at this row until another member joins.
            aggArray[0] = nCurPVPID;

            nTotalProcsFees = 0.00m;
            if (spAllocSetLoop.TotalChargeNull.HasValue)
            {
                nTotalProcsFees = spAllocSetLoop.TotalCharge;
            }
            nLastID = nCurPVPID;

            // The candidates are every other active row not yet in procsArray. Each member found
            // here is added to procsArray after allocation.
            for (j = 0; j < superBillProcsCount; j++)
            {
                SuperbillProcedure sp_rec = Superbill.SuperbillProcedureSuperbill[j];
                if (sp_rec.ProcedureUid != Guid.Empty && !sp_rec.Inactive)
                {
                    nLoopCodePID = sp_rec.SuperbillProcedureUid;

                    if (nCurPVPID == nLoopCodePID)
                    {
                        bDoThisPVP = false;
                    }
                    else
                    {
                        bDoThisPVP = !FindInArray(nLoopCodePID, procsTypeArray);
                    }


                    if (bDoThisPVP)
                    {
                        // The revenue group is found the same way as in PayerPlanSetProcessing:
                        // from the extension record when there is one, otherwise from the allowed
                        // fee schedule entry.
                        GarvivexSuperbillProcedure cspSp = new GarvivexSuperbillProcedureFactory(Superbill.Context).FindFirst("SuperbillProcedureUid = {0}", sp_rec.SuperbillProcedureUid);

                        sRevenueGroup = "";
                        if (cspSp != null)
                        {
                            if (cspSp.RevenueGroup != null && cspSp.RevenueGroup.ExternalID != null)
                            {
                                sRevenueGroup = (cspSp.RevenueGroup.ExternalID == null ? "" : cspSp.RevenueGroup.ExternalID);
                            }
                        }
                        else
                        {
                            FeeScheduleFee allowedFeeScheduleFee = sp_rec.Superbill.GetAllowedFeeScheduleFee(sp_rec.ProcedureUid);
                            if (allowedFeeScheduleFee != null)
                            {
                                if (allowedFeeScheduleFee.GarvivexFeeScheduleFeeFeeScheduleFee != null && allowedFeeScheduleFee.GarvivexFeeScheduleFeeFeeScheduleFee.RevenueGroupUid != Guid.Empty)
                                {
                                    sRevenueGroup = allowedFeeScheduleFee.GarvivexFeeScheduleFeeFeeScheduleFee.RevenueGroup.ExternalID;
                                }
                            }
                        }
                        bDoThisPVP = false;
                        bFndRec = false;
                        // Each candidate is searched at most twice: first by revenue group
                        // (rangeType 1), then by procedure code (rangeType 0), but only if the row
                        // has no revenue group. For example, a row with revenue group 125 that
                        // fits no range gets an empty key for the second pass and is left out
                        // without a code search.
                        rangeType = 1; // start with RevGroup
                        sKeyVal = "";
                        bLoop = true;
                        while (bLoop)
                        {
                            if (rangeType == 1)
                            {
                                sKeyVal = sRevenueGroup;
                            }
                            else
                            {
                                // rangeType == 0
                                if (string.IsNullOrEmpty(sRevenueGroup))
                                {
                                    sKeyVal = sp_rec.Procedure.Code;
                                }
                                else
                                {
                                    sKeyVal = "";
                                }
                            }

                            // The stored search receives the set, the payer plan type of the
                            // current range, the range type and the key. Its @PayorPlanTypeEqual
                            // and @All switches select which ranges it returns.
                            if ((!string.IsNullOrEmpty(sKeyVal)) && (nCurPVPID != nLoopCodePID))
                            {
                                IEntityObjectList<GarvivexViewFindPayorPlanSetRange> matchingRanges =
                                   new GarvivexViewFindPayorPlanSetRangeFactory(Superbill.Context).FetchEntityList(
                                   "LoadGarvivexViewFindPayorPlanSetRangeSearch",
                                   new object[] {
                                   "@PayorPlanSetUid", payorPlanSetUid,
                                   "@PayorPlanTypeUid", payorPlanTypeUid,
                                   "@RangeType", rangeType,
                                   "@SearchCode", sKeyVal,
                                   "@PayorPlanTypeEqual", true,
                                   "@All", false
                                 });

                                // In a full aggregate any result admits the row. With
                                // minVsPctOnly, the results must include the current range,
                                // payorPlanSetRangeUid.
                                if (matchingRanges.Count > 0)
                                {
                                    // this is for just agg and none equal sign
                                    if (!minVsPctOnly)
                                    {
                                        bFndRec = true;
                                    }
                                    else
                                    {
                                        // if here ... set bFndRec from the loop ... TotalVsPct 
                                        for (int i = 0; i < matchingRanges.Count; i++)
                                        {
                                            GarvivexViewFindPayorPlanSetRange matchingRange = matchingRanges[i];
                                            if (payorPlanSetRangeUid == matchingRange.PayorPlanSetRangeUid)
                                            {
                                                bFndRec = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // When the first search admits nothing, the search is repeated
                                // with @All true and judged the same way. A row admitted there is
                                // then checked by a third search with @PayorPlanTypeEqual false
                                // and @All false. If that search returns any range other than the
                                // current one, the row is left out again.
                                if (!bFndRec)
                                {
                                    matchingRanges =
                                       new GarvivexViewFindPayorPlanSetRangeFactory(Superbill.Context).FetchEntityList(
                                       "LoadGarvivexViewFindPayorPlanSetRangeSearch",
                                       new object[] {
                                       "@PayorPlanSetUid", payorPlanSetUid,
                                       "@PayorPlanTypeUid", payorPlanTypeUid,
                                       "@RangeType", rangeType,
                                       "@SearchCode", sKeyVal,
                                       "@PayorPlanTypeEqual", true,
                                       "@All", true
                                     });
                                    if (matchingRanges.Count > 0)
                                    {
                                        // this is for just agg and Each
                                        if (!minVsPctOnly)
                                        {
                                            bFndRec = true;
                                        }
                                        else
                                        {
                                            // if here set Totalsvspctonly
                                            for (int i = 0; i < matchingRanges.Count; i++)
                                            {
                                                GarvivexViewFindPayorPlanSetRange matchingRange = matchingRanges[i];
                                                if (payorPlanSetRangeUid == matchingRange.PayorPlanSetRangeUid)
                                                {
                                                    bFndRec = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (bFndRec)
                                        {
                                            matchingRanges =
                                             new GarvivexViewFindPayorPlanSetRangeFactory(Superbill.Context).FetchEntityList(
                                             "LoadGarvivexViewFindPayorPlanSetRangeSearch",
                                             new object[] {
                                             "@PayorPlanSetUid", payorPlanSetUid,
                                             "@PayorPlanTypeUid", payorPlanTypeUid,
                                             "@RangeType", rangeType,
                                             "@SearchCode", sKeyVal,
                                             "@PayorPlanTypeEqual", false,
                                             "@All", false
                                           });
                                            if (matchingRanges.Count > 0)
                                            {
                                                for (int i = 0; i < matchingRanges.Count; i++)
                                                {
                                                    GarvivexViewFindPayorPlanSetRange matchingRange = matchingRanges[i];
                                                    if (payorPlanSetRangeUid != matchingRange.PayorPlanSetRangeUid)
                                                    {
                                                        bFndRec = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // An admitted row ends the search loop. A rejection on the revenue
                            // group pass moves to the code pass, and a rejection on the code pass
                            // ends the loop with the row left out.
                            if (bFndRec)
                            {
                                bDoThisPVP = true;
                                bLoop = false;
                            }
                            else
                            {
                                if (rangeType == 1)
                                {
                                    // try Procedure Code
                                    rangeType = 0;
                                }
                                else
                                {
                                    bLoop = false;
                                }
                            }
                        }
                    }



                    // An admitted row joins aggArray, becomes nLastID and adds its TotalCharge to
                    // the group total.
                    if (bDoThisPVP)
                    {
                        AddToArrays(sp_rec.SuperbillProcedureUid, aggTypeArray);

                        nLastID = sp_rec.SuperbillProcedureUid;
                        if (sp_rec.TotalChargeNull.HasValue)
                        {
                            nTotalProcsFees = nTotalProcsFees + sp_rec.TotalCharge;
                        }
                    }
                }
            }

            // Nothing is written when the group total is 0 or less, for example when no row has a
            // TotalCharge. The method then returns true with no changes.
            if (nTotalProcsFees > 0.00m)
            {
                // totalPatAlloc is the uninsured share of the group total, rounded to cents. For
                // example, a total of 150 with Pct 80 gives 0.20 × 150 = 30.00.
                decimal totalPatAlloc = Math.Round(Convert.ToDecimal(
                    Convert.ToDecimal(
                        (100.00m - payorPlanSetInsPCT) / 100.00m)
                    * nTotalProcsFees), 2);

                if (!minVsPctOnly)
                {
                    // A full aggregate range rejects MinVsPct 0 and 2 by returning false, which
                    // stops PayerPlanSetProcessing for the whole superbill. sKeyVal in the message
                    // holds the key of the last candidate searched and can be empty.
                    if ((clientMinVsPct == 0) || (clientMinVsPct == 2))
                    {
                        if (!supressMessages)
                        {
                            MessageBox.Show("Invalid CoPay Methods assigned to Aggregate on the Payor Plan Set for " +
                                sKeyVal + " - No Action by Charge Processor taken...",
                                "Superbill Charge Processor Warning",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                        return false;
                    }
                }

                // MinVsPct 4 takes the lower of totalPatAlloc and Minimum, 3 the higher, 2
                // totalPatAlloc itself, and 0 the payer plan type copay plus the uninsured
                // remainder from GetPatAlloc. For example, totalPatAlloc 30 and Minimum 25 give 25
                // under 4 and 30 under 3. Any other value leaves nCoPay at the payer plan type
                // copay set in PayerPlanSetProcessing.
                switch (clientMinVsPct)
                {
                    case 4: // that is  >= Instead of >
                        if (totalPatAlloc < clientMin)
                        {
                            nCoPay = totalPatAlloc;
                        }
                        else
                        {
                            nCoPay = clientMin;
                        }
                        break;

                    case 3: // that is  <= Instead of >

                        if (totalPatAlloc < clientMin)
                        {
                            nCoPay = clientMin;
                        }
                        else
                        {
                            // < or =
                            nCoPay = totalPatAlloc;
                        }
                        break;

                    case 2:

                        nCoPay = totalPatAlloc;

                        break;

                    case 0:
                        nCoPay = GetPatAlloc(nTotalProcsFees,
                            nPayerPlanTypePatCoPay,
                            nPayerPlanTypeInsPCT);

                        break;
                }

                // Each member gets nCoPay times its share of the group total, with shares rounded
                // to seven places and amounts to cents. The member equal to nLastID takes any
                // rounding remainder. For example, nCoPay 10 over three members of 50 each gives
                // 3.33, 3.33 and 3.33 + 0.01 = 3.34.
                nAmtSoFar = 0.00m;
                for (int jLoop = 0; jLoop < superBillProcsCount; jLoop++)
                {
                    if (aggArray[jLoop] != Guid.Empty)
                    {
                        bFndRec = false;
                        // The inner loop finds the member by uid among the rows that have a
                        // procedure and stops at the first hit.
                        for (int spIndex = 0; spIndex < superBillProcsCount; spIndex++)
                        {
                            SuperbillProcedure groupedProcedure = Superbill.SuperbillProcedureSuperbill[spIndex];
                            if (groupedProcedure.ProcedureUid != Guid.Empty)
                            {
                                if (aggArray[jLoop] == groupedProcedure.SuperbillProcedureUid)
                                {
                                    bFndRec = true;
                                    nPctOfTotal = Math.Round(Convert.ToDecimal(groupedProcedure.TotalCharge) / nTotalProcsFees, 7);
                                    nAllowedAmt = Math.Round(nCoPay * nPctOfTotal, 2);
                                    
                                    nAmtSoFar = nAmtSoFar + nAllowedAmt;
                                    if ((nLastID == aggArray[jLoop])
                                        && (nAmtSoFar != nCoPay))
                                    {
                                            nAllowedAmt = nAllowedAmt + (nCoPay - nAmtSoFar);
                                    }

                                    // A member whose TotalAllowed already equals its amount is
                                    // left unchanged.
                                    if (nAllowedAmt != groupedProcedure.TotalAllowed)
                                    {
                                        // nAllowed is old schd C amt // nAllowedAmt is new amt
                                        nAllowed = groupedProcedure.ProcedureAllowed;
                                        // From here on nAllowedAmt is a per-unit figure: the
                                        // member's amount divided by Units and rounded to five
                                        // places. The insurance percent is worked out from
                                        // TotalCharge minus that per-unit amount. For example,
                                        // TotalCharge 100, Units 1 and amount 16.67 give 83.33
                                        // insured and insPct 83. A TotalCharge of 0 counts as 100.
                                        nAllowedAmt = Math.Round(Convert.ToDecimal(nAllowedAmt / Convert.ToDecimal(groupedProcedure.Units)), 5);
                                        if (nAllowedAmt > nAllowed)
                                            nAllowed = Math.Round(Convert.ToDecimal(nAllowedAmt / Convert.ToDecimal(groupedProcedure.Units)), 5);

                                        nPatAlloc = nAllowedAmt;
                                        nInsAlloc = groupedProcedure.TotalCharge - nPatAlloc;
                                        if (groupedProcedure.TotalCharge == 0)
                                        {
                                            dInsPCT = 100.00m;
                                        }
                                        else
                                        {
                                            dInsPCT = Math.Round(Convert.ToDecimal(nInsAlloc / groupedProcedure.TotalCharge), 7) *
                                                100.00m;
                                        }

                                        insPct = Convert.ToInt16(Math.Round(dInsPCT, 0));
                                        if (!groupedProcedure.InsurancePercentNull.HasValue) {
                                            alreadyDefInsPct = 0;
                                        } else {
                                            alreadyDefInsPct = groupedProcedure.InsurancePercentNull.Value;
                                        }
                                        if (!groupedProcedure.FixedCopayAmountNull.HasValue)
                                        {
                                            aggregatePayerPlanTypeIdenCopayAmt = 0.00m;
                                        }
                                        else
                                        {
                                            aggregatePayerPlanTypeIdenCopayAmt = Convert.ToDecimal(groupedProcedure.FixedCopayAmount);
                                        }
                                        if (!groupedProcedure.ProcedureAllowedNull.HasValue)
                                        {
                                            aggregateFee = 0.00m;
                                        }
                                        else
                                        {
                                            aggregateFee = Math.Round(Convert.ToDecimal(groupedProcedure.ProcedureAllowed), 2);
                                        }

                                        // The row is left alone when its insurance percent
                                        // matches, its allowed fee rounded to cents equals the new
                                        // amount and its fixed copay is 0. Otherwise it becomes a
                                        // manual fee with InsurancePercent 100: allowed is set to
                                        // the per-unit amount, fixed copay to that amount times
                                        // Units, and ProcedureCharge is raised to the allowed
                                        // amount when lower.
                                        if ((insPct == alreadyDefInsPct)
                                            && (aggregateFee == nAllowedAmt)
                                            && (aggregatePayerPlanTypeIdenCopayAmt == 0.00m))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            // update them on data change
                                            // check fee schedule update on SF
                                            groupedProcedure.ManuallySetFeeAllowed = true;
                                            groupedProcedure.InsurancePercent = 100;
                                            groupedProcedure.ProcedureAllowed = Math.Round(nAllowedAmt, 2);
                                            groupedProcedure.FixedCopayAmount = Math.Round(nAllowedAmt * groupedProcedure.Units, 2);

                                            // Update this row's charge if its allowed amount is greater than its charge.
                                            if (groupedProcedure.ProcedureCharge < groupedProcedure.ProcedureAllowed)
                                            {
                                                groupedProcedure.ProcedureCharge = groupedProcedure.ProcedureAllowed;
                                            }
                                            changes = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // Every group member, changed or not, is marked as handled so the outer
                        // loop in PayerPlanSetProcessing skips it.
                        AddToArrays(aggArray[jLoop], procsTypeArray);
                    }
                }

            }

            return true;

        }

        /// <summary>
        /// Works out the patient amount for the current row alone and stores it as the row's
        /// allowed amount per unit and fixed copay. The comparison value ProcAllowed comes from the
        /// allowed fee schedule entry when there is one. If that entry has no fee, it is
        /// ProcedureCharge divided by Units. With no entry, it is the row's own ProcedureAllowed,
        /// or 0 when that is unset.
        /// </summary>
        protected bool PayerPlanProcessingEach()
        {
            decimal clientPct = Convert.ToDecimal(ppsrv_rec.Pct);
            decimal clientMin = Convert.ToDecimal(ppsrv_rec.Minimum);
            FeeScheduleFee fslf = superbill.GetAllowedFeeScheduleFee(spAllocSetLoop.ProcedureUid);
            decimal ProcCharge = Convert.ToDecimal(spAllocSetLoop.ProcedureCharge);
            decimal ProcTotCharge = Convert.ToDecimal(spAllocSetLoop.TotalCharge);
            decimal ProcUnits = Convert.ToDecimal(spAllocSetLoop.Units);
            decimal ProcAllowed = 0.00m;
            if (fslf == null)
            {
                ProcAllowed = Convert.ToDecimal(spAllocSetLoop.ProcedureAllowedNull.HasValue ? spAllocSetLoop.ProcedureAllowed : 0.0000m);
            }
            else
            {
                ProcAllowed = fslf.FeeNull.HasValue ? fslf.Fee : ProcCharge / ProcUnits;
            }


            payorPlanSetMinimumPatCoPay = clientMin;

            decimal nMinTotalToUse = 0.00m;
            // A Minimum of 0 leaves the minimum total at 0. Otherwise the minimum total is the
            // per-unit Minimum times Units, for example 15 × 2 = 30.
            if (payorPlanSetMinimumPatCoPay != 0.00m)
                nMinTotalToUse = payorPlanSetMinimumPatCoPay * ProcUnits;

            decimal nFeeTotal = 0.00m;
            decimal tempPatAlloc = 0.00m;

            payorPlanSetInsPCT = clientPct;
            // nFeeTotal is the uninsured share of TotalCharge in cents; for example, 200 with Pct
            // 80 gives 40.00.
            nFeeTotal = Math.Round(ProcTotCharge * Convert.ToDecimal((100.00m - payorPlanSetInsPCT) / 100.00m), 2);

            decimal copayIfGreater = ProcAllowed;

            int clientMinVsPct = Convert.ToInt16(ppsrv_rec.MinVsPct);

            // MinVsPct 4 takes the lower of nFeeTotal and the minimum total, 3 the higher, 2
            // nFeeTotal, 1 the minimum total, and 0 GetPatAlloc on TotalCharge with the payer plan
            // type defaults. For example, 200 with Pct 80, Minimum 15 and 2 units gives max(40,
            // 30) = 40 under case 3. Any other value leaves the nPatAlloc field as an earlier row
            // left it.
            switch (clientMinVsPct)
            {
                case 4: // that is  >= <=
                    if (nFeeTotal < nMinTotalToUse)
                    {
                        nPatAlloc = nFeeTotal;
                    }
                    else
                    {
                        nPatAlloc = nMinTotalToUse;
                    }

                    break;

                case 3: // that is  <= >

                    if (nFeeTotal < nMinTotalToUse)
                    {
                        nPatAlloc = nMinTotalToUse;
                    }
                    else
                    {
                        //< or =
                        nPatAlloc = nFeeTotal;
                    }
                    break;

                case 2:
                    nPatAlloc = nFeeTotal;
                    break;

                case 1:
                    nPatAlloc = nMinTotalToUse;
                    break;

                case 0:
                    nPatAlloc = GetPatAlloc(
                        ProcTotCharge,
                        nPayerPlanTypePatCoPay,
                        nPayerPlanTypeInsPCT);
                    break;
            }

            // The patient amount becomes a per-unit figure in cents, or 0 when either the amount
            // or the units is 0. The allowed amount per unit is the greater of that figure and
            // ProcAllowed. For example, 40 over 2 units is 20, and with ProcAllowed 12 the row is
            // allowed 20 per unit.
            if (nPatAlloc == 0.00m || ProcUnits == 0.00m)
            {
                tempPatAlloc = 0;
            }
            else
            {
                tempPatAlloc = Math.Round(nPatAlloc / ProcUnits, 2);
            }

            allowedAmtPerUnit =
                copayIfGreater > tempPatAlloc
                    ? copayIfGreater : tempPatAlloc;

            // nAllowedAmt is the whole-row amount, and the insurance percent is the rest of
            // TotalCharge as a share of TotalCharge, or 100 when TotalCharge is 0. For example,
            // 200 − 40 = 160 gives 80.
            nAllowedAmt = allowedAmtPerUnit * ProcUnits;
            nInsAlloc = ProcTotCharge - nAllowedAmt;
            if (ProcTotCharge == 0) {
                dInsPCT = 100.00m;
            } else {
                dInsPCT = Math.Round(Convert.ToDecimal(nInsAlloc / ProcTotCharge), 7) * 100.00m;
            }

            short new_inspct = Convert.ToInt16(Math.Round(dInsPCT, 0));
            short old_inspct;
            if (!spAllocSetLoop.InsurancePercentNull.HasValue) {
                old_inspct = 0;
            } else {
                old_inspct = spAllocSetLoop.InsurancePercent;
            }
            decimal already_defined_copay_amt;
            if (!spAllocSetLoop.FixedCopayAmountNull.HasValue)
            {
                already_defined_copay_amt = 0.00m;
            }
            else
            {
                already_defined_copay_amt = Convert.ToDecimal(spAllocSetLoop.FixedCopayAmount);
            }

            // Update the master superbillprocedure record
            if (old_inspct != new_inspct || allowedAmtPerUnit != copayIfGreater || already_defined_copay_amt != 0.0000m)
            {
                // The row is rewritten when the insurance percent differs, when the per-unit
                // patient amount exceeded ProcAllowed, or when a fixed copay is already set. It
                // then becomes a manual fee with InsurancePercent 100; in the example above that
                // means allowed 20 and fixed copay 40. Its charge is raised to the allowed amount
                // when lower.
                spAllocSetLoop.ManuallySetFeeAllowed = true;
                spAllocSetLoop.InsurancePercent = 100;
                spAllocSetLoop.ProcedureAllowed = Math.Round(allowedAmtPerUnit, 2);

                spAllocSetLoop.FixedCopayAmount = Math.Round(allowedAmtPerUnit * ProcUnits, 2);

                // If declared better visit allowed amt the greater of charges and new allowed amount to charge.
                if (spAllocSetLoop.ProcedureCharge < spAllocSetLoop.ProcedureAllowed)
                {
                    spAllocSetLoop.ProcedureCharge = spAllocSetLoop.ProcedureAllowed;
                }

                changes = true;
            }

            return true;
        }

        #endregion

        #region "Sliding Fee Carrier Methods"

        protected bool SlidingFeeCarrierAdjusment(WorkflowLog workflowLog = null)
        {
            WorkflowLog workflowLogContext = WorkflowLog.Create("Sliding Fee Carrier Adjusment", workflowLog);
            workflowLogContext.Add("Currently Not used");
            return true;
        }

        #endregion

        #region "UI Updates"

        /// <summary>
        /// isFromSuperbill becomes true when the text contains FormSuperbill anywhere.
        /// ProcessCharges uses the flag to go on with an empty superbill.
        /// </summary>
        private void SetFromSuperBillFlag(string parentForm)
        {
            isFromSuperbill = (parentForm.IndexOf("FormSuperbill") > -1);
        }

        #endregion

        #region IAddIn Members

        /// <summary>
        /// Only the parent window is used. A null parent leaves isFromSuperbill as it was.
        /// </summary>
        public void Init(ListAddIn addIn, System.Windows.Forms.IWin32Window parent)
        {
            if (parent != null)
            SetFromSuperBillFlag(parent.ToString());
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

    }
}
