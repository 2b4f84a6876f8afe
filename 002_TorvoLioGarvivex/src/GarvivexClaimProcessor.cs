/*
 * Picks the claim form layout, the renderer arguments and the transmitter for a batch of
 * superbills. The choice is made from the claim format type and, for transmission, from the
 * clearing house. Process matches the format by exact name, or for the two GARVIVEX formats also
 * by tag substring. It fills the ref layout only when the caller passed none, builds the args
 * array, and returns the layout's assembly and type names. TransmitAndReceive either names an EDI
 * 837 transmitter type and builds an XML request listing the claim batch guids, or returns false
 * with an inactive request. The class keeps no state of its own, so the two methods share nothing
 * but their parameters.
 */
using System;
using System.Xml;
using Neo.Core;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI;
using iMedica.Framework.Configuration;
using iMedica.Framework.Context;
using iMedica.Framework.Data;
using iMedica.Framework.Security;
using iMedica.Prm.Client.UI.TrackClaims;
using Prm.Client.UtilityLibrary;
using Prm.Client.UtilityLibrary.ClaimUtil;

namespace TorvoLio.Garvivex
{
	/// <summary>
	/// Chooses the claim form layout and transmitter for GARVIVEX claim format types; anything unmatched
	/// falls through to a default layout.
	/// </summary>
	public class GarvivexClaimProcessor : ClaimProcessor
	{
		public GarvivexClaimProcessor()
		{
		}

		/// <summary>
		/// The branches are tested top to bottom and the first match wins. A format named
		/// "Electronic Institutional 837" whose tag contains "e837i_garvivex" therefore gets the
		/// GARVIVEX layout, not the generic one. Process returns true on every path that completes.
		/// </summary>
		public override bool Process(IEntityObjectList selectedSuperbillList, Guid[] InsuranceUids, ListClaimFormatType claimFormatType, ref ListClaimFormLayout claimFormLayout, int InsuranceOrder, ListClaimClearingHouse claimClearingHouse, out string sAssemblyName, out string sTypeName, out object[] args)
		{
			
			// The GARVIVEX formats match on either the display name or a tag substring, so a renamed
			// format type still routes here while its tag holds "e837i_garvivex" or "ub04_garvivex".
			if (claimFormatType.Name == "GARVIVEX Electronic Institutional 837" || claimFormatType.Tag.Contains("e837i_garvivex"))
			{
				// A layout supplied by the caller is kept as is. Only a null one is looked up by
				// its fixed uid, and the ref parameter hands the found layout back to the caller.
				if (claimFormLayout == null)
				{
					claimFormLayout = new ListClaimFormLayoutFactory(claimFormatType.Context).FindObject(Guid.Parse("E635C058-5B33-44C4-A132-60406943B8C4"));
				}
				// The electronic formats take their args from the base class helper, while the
				// paper formats below build a single batch inline.
				args = (object[])base.getClaimBatchArray(selectedSuperbillList, InsuranceUids, InsuranceOrder, claimFormatType, claimClearingHouse);
			}
			else if (claimFormatType.Name == "GARVIVEX Paper UB04" || claimFormatType.Tag.Contains("ub04_garvivex"))
			{
				if (claimFormLayout == null)
				{
					claimFormLayout = new ListClaimFormLayoutFactory(claimFormatType.Context).FindObject(new Guid("62F5EA0F-DF8C-46EF-A7B5-46ABCF99C2DF"));
				}
				// Paper formats pass three values: a one-element array holding the new claim batch
				// uid, the insurance order raised to at least 1, and the layout uid. For example,
				// InsuranceOrder 0 becomes 1 and 2 stays 2. This line reads claimFormLayout, so
				// the layout must already be non-null here.
				args = new object[] { new Guid[] {
  ClaimBatch.CreateClaimBatch(PrmApplication.RuntimeContext.Server, PrmApplication.RuntimeContext.CurrentUserGuid, base.GetGuidArray(selectedSuperbillList, "SuperbillUid"), InsuranceUids, InsuranceOrder, claimFormatType.ClaimFormatTypeUid, claimClearingHouse.ClaimClearingHouseUid, Guid.Empty )
				}, InsuranceOrder > 1 ? InsuranceOrder : 1, claimFormLayout.ClaimFormLayoutUid };
			}
			else if (claimFormatType.Name == "Paper CMS-1500")
			{
				// "Paper CMS-1500", "Paper UB04" and "Electronic Institutional 837" match only on
				// the exact name, with no tag check.
				if (claimFormLayout == null)
				{
					claimFormLayout = new ListClaimFormLayoutFactory(claimFormatType.Context).FindObject(new Guid("2D9F2A0E-AB20-4DAE-A41E-2D540C8DD662"));
				}
				args = new object[] { new Guid[] {
  ClaimBatch.CreateClaimBatch(PrmApplication.RuntimeContext.Server, PrmApplication.RuntimeContext.CurrentUserGuid, base.GetGuidArray(selectedSuperbillList, "SuperbillUid"), InsuranceUids, InsuranceOrder, claimFormatType.ClaimFormatTypeUid, claimClearingHouse.ClaimClearingHouseUid, Guid.Empty )
				}, InsuranceOrder > 1 ? InsuranceOrder : 1,  claimFormLayout.ClaimFormLayoutUid };
			}
			else if( claimFormatType.Name == "Paper UB04" )
			{
				if (claimFormLayout == null)
				{
					claimFormLayout = new ListClaimFormLayoutFactory(claimFormatType.Context).FindObject(new Guid("b897b0fb-611d-41fe-8816-b22f9ce306d2"));
				}
				args = new object[] { new Guid[] {
  ClaimBatch.CreateClaimBatch(PrmApplication.RuntimeContext.Server, PrmApplication.RuntimeContext.CurrentUserGuid, base.GetGuidArray(selectedSuperbillList, "SuperbillUid"), InsuranceUids, InsuranceOrder, claimFormatType.ClaimFormatTypeUid, claimClearingHouse.ClaimClearingHouseUid, Guid.Empty )
				}, InsuranceOrder > 1 ? InsuranceOrder : 1,  claimFormLayout.ClaimFormLayoutUid };
			}
			else if( claimFormatType.Name == "Electronic Institutional 837" )
			{
				if (claimFormLayout == null)
				{
					claimFormLayout = new ListClaimFormLayoutFactory(claimFormatType.Context).FindObject(new Guid("A8A458F6-5B39-4D05-B9E1-437FB57BAB1F"));
				}
				args = (object[])base.getClaimBatchArray(selectedSuperbillList, InsuranceUids, InsuranceOrder, claimFormatType, claimClearingHouse);
			
			}
			else
			{
				if (claimFormLayout == null)
				{
					// Any format not named above, including names differing only in case or
					// spacing, gets this default layout and the base helper's args.
					claimFormLayout = new ListClaimFormLayoutFactory(claimFormatType.Context).FindObject(new Guid("D6BBF610-7A47-49AC-90B5-7964EB2A4058"));
				}
				args = (object[])base.getClaimBatchArray(selectedSuperbillList, InsuranceUids, InsuranceOrder, claimFormatType, claimClearingHouse);
			}
			// The assembly and type come from the layout, so a layout lookup that finds nothing
			// fails here on the member reads.
			sAssemblyName = claimFormLayout.AssemblyName;
			sTypeName = claimFormLayout.TypeName;
			return true;
		}

		/// <summary>
		/// Both name tests are case-sensitive, so a name with "electronic" in lower case falls to
		/// the inactive branch.
		/// </summary>
		public override bool TransmitAndReceive(int insertedClaimCount, ListClaimFormatType claimFormatType, out string sAssemblyName, out string sTypeName, out XmlDocument xmlDoc, object[] clmBatchUid, ListClaimClearingHouse lcch)
		{
			// Both substrings must appear in the name, so "GARVIVEX Electronic Institutional 837" and
			// "Electronic Institutional 837" both transmit.
			if ( claimFormatType.Name.Contains("Electronic") 
				&& claimFormatType.Name.Contains("837") )
			{
				sAssemblyName = "EDI837Xmitter";
				sTypeName = "EDI837Xmitter.Xmitter";
				// Clearing house names are checked in order, and an unmatched name keeps the
				// generic Xmitter type. "Practice" and "Insight" are case-sensitive substrings.
				// Availity and PayerPath are compared after lowering and trimming, so " Availity "
				// matches. "Alaska Medicaid" must match exactly.
				string lcchName = lcch.Name;
				if( lcchName.Contains("Practice") 
					&& lcchName.Contains("Insight") )
				{
					sTypeName = "EDI837Xmitter.XmitterPracticeInsight";
				}
				else if( lcchName.ToLower().Trim() == "availity" )
				{
					sTypeName = "EDI837Xmitter.XmitterAvaility";
				}
				else if( lcchName.ToLower().Trim() == "payerpath" )
				{
					sTypeName = "EDI837Xmitter.XmitterPayerPath";
				}
				else if( lcchName.Equals("Alaska Medicaid") )
				{
					sTypeName = "EDI837Xmitter.XmitterAlaska";
				}

				xmlDoc = new XmlDocument();
				XmlNode myRoot;
				myRoot = xmlDoc.CreateNode(XmlNodeType.Element, "Xmitter", "");
				// Each element of clmBatchUid must be a boxed Guid, or the cast throws. An empty
				// array gives a root element with no ClaimBatch children.
				foreach(var u in clmBatchUid)
				{
					XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, "ClaimBatch", "");
					node.InnerText = ((Guid)u).ToString();
					myRoot.AppendChild(node);
				}
				XmlAttribute attr;
				attr = xmlDoc.CreateAttribute("IsUploading");
				// Uploading is flagged only when claims were inserted (for example, a count of 0
				// gives "0"), while downloading is always requested in this branch.
				attr.Value = insertedClaimCount > 0 ? "1" : "0";
				myRoot.Attributes.Append(attr);
				attr = xmlDoc.CreateAttribute("IsDownloading");
				attr.Value = "1";
				myRoot.Attributes.Append(attr);

				xmlDoc.AppendChild(myRoot);
				return true;
			}
			else
			{
				// For non-837 formats the document carries Guid.Empty as a ClaimBatchUid attribute
				// with both flags "0". The transmitter names are empty and the false return tells
				// the caller nothing is sent.
				sAssemblyName = "";
				sTypeName = "";
				xmlDoc = new XmlDocument();
				XmlElement myRoot;
				myRoot = xmlDoc.CreateElement("Xmitter");
				XmlAttribute attr;
				attr = xmlDoc.CreateAttribute("ClaimBatchUid");
				attr.Value = Guid.Empty.ToString();
				myRoot.Attributes.Append(attr);
				attr = xmlDoc.CreateAttribute("IsUploading");
				attr.Value = "0";
				myRoot.Attributes.Append(attr);
				attr = xmlDoc.CreateAttribute("IsDownloading");
				attr.Value = "0";
				myRoot.Attributes.Append(attr);
				xmlDoc.AppendChild(myRoot);
				return false;
			}
		}
	}
}
