/*
 * Shows a responsible party's sliding fee history in a tracking spread and lets the user delete
 * entries from it. A static entry point opens it in a threaded tracking form, passing the party's
 * uid. LoadData looks up the party name for the window title and runs Search. Fetch then adds a
 * uid filter to the clause built from the control's find fields and queries the history view.
 * GetProperty turns four boolean columns into "X" or a blank for display. A click in a column
 * captioned "X" deletes the underlying history row and searches again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Neo;
using Neo.Core;
using Neo.ApplicationFramework.Common;
using iMedica.Prm.Client.Data;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;
using iMedica.Prm.Client.UI.PrmGeneralControls.Misc;
using iMedica.Prm.Client.UI.PrmSpecialFind;
using iMedica.Prm.Client.UI.PrmSpecialDataControls;
using iMedica.Framework.Xml;
using iMedica.Prm.Client.UtilityLibrary;


namespace TorvoLio.Garvivex
{
public class ControlTrackGarvivexAccountResponsiblePartySFHistoryFilter : iMedica.Prm.Client.UI.PrmGeneralControls.Misc.ControlTrackingBase {

 //#region Constructors

	public ControlTrackGarvivexAccountResponsiblePartySFHistoryFilter() {
		InitializeComponent();
	}
	/// <summary>
	/// The uid set here is the value that LoadData and AppendFindQualifier filter on; with the
	/// parameterless constructor it stays Guid.Empty.
	/// </summary>
	public ControlTrackGarvivexAccountResponsiblePartySFHistoryFilter(System.Guid AccountResponsiblePartyUid) : this () {
		 _AccountResponsiblePartyUid = AccountResponsiblePartyUid;
	}

 //#endregion

 //#region TrackThreadForm

	public static void TrackGarvivexAccountResponsiblePartySFHistory(iMedica.Prm.Client.UI.BaseControls.PrmForm owner, System.Guid AccountResponsiblePartyUid) {

		// The arguments handed to the "FormTracking" form are the window caption, this control's
		// type and the party uid, in that order.
		iMedica.Prm.Client.UI.BaseControls.PrmForm.StartThreadedForm("FormTracking", new object[]{"Sliding Fee History", typeof(ControlTrackGarvivexAccountResponsiblePartySFHistoryFilter), AccountResponsiblePartyUid});
	}

 //#endregion

 //#region InitData

	public override void InitDOControl(iMedica.Prm.Client.Data.PrmDataObject dataObjectParm) {
		base.InitDOControl(dataObjectParm);
		
		// Normal operation mode lets single cells take clicks, which the handler subscribed next
		// needs to find the clicked column and row.
		this._neoSpread.OperationMode = FarPoint.Win.Spread.OperationMode.Normal;
		this._neoSpread.Spread.CellClick += new FarPoint.Win.Spread.CellClickEventHandler(Spread_CellClick);
 }

 //#endregion

 //#region LoadData

	public override void LoadData() {
		
		base.LoadData();
		
		// The party is looked up in the parent form's object context, and its name is put in front
		// of the current window title, giving for example "Name - Sliding Fee History".
		iMedica.Prm.BusinessObject.ViewResponsiblePartyFactory responsiblepartyfactory = new iMedica.Prm.BusinessObject.ViewResponsiblePartyFactory(this.ParentDOForm.ObjectContext);
		_responsibleparty = responsiblepartyfactory.FindUnique("AccountResponsiblePartyUid = {0}", new object[]{_AccountResponsiblePartyUid});
		this.ParentForm.Text = _responsibleparty.Name +" - "+ this.ParentForm.Text;
	
		this.Search();
	}

	/// <summary>
	/// Adds the party filter to a clause under construction and numbers its placeholder by the
	/// parameters already there, so clause and list stay aligned. With two parameters it appends "
	/// AND AccountResponsiblePartyUid = {2}" and adds the uid as the third; with none it appends no
	/// AND and uses {0}.
	/// </summary>
	public virtual  void AppendFindQualifier(System.Text.StringBuilder qualifier, System.Collections.ArrayList parameters) {
		if (parameters.Count >0 ) {
			qualifier.Append(" AND ");
		}
		
		qualifier.Append("AccountResponsiblePartyUid = {").Append(parameters.Count).Append("}");
		parameters.Add(_AccountResponsiblePartyUid);

	}

	
	
	
	#region Fetch
	/// <summary>
	/// Combines the find-field clause with the party filter before querying, and returns null
	/// instead of a list when the builder's clause text is empty.
	/// </summary>
	public override IEntityObjectList  Fetch () {
		ControlFetchClauseBuilder cfcbControls = new ControlFetchClauseBuilder();
		
		cfcbControls.Build(this);
		AppendFindQualifier( cfcbControls.FetchClauseSb , cfcbControls.FetchParametersAl );
		
		if (Uty.IsStringEmpty( cfcbControls.FetchClause ))   return null;

		GarvivexViewAccountResponsiblePartySFHistoryFactory  factory = new GarvivexViewAccountResponsiblePartySFHistoryFactory (ParentDOForm.ObjectContext);

		return factory.Find( cfcbControls.FetchClause, cfcbControls.FetchParameters);
	}


	#endregion

	#region UpdateFetch
	public override IEntityObjectList UpdateFetch (Neo.Core.IEntityObjectList eoList, Neo.Core.IEntityObject eo) {
		
		GarvivexViewAccountResponsiblePartySFHistoryFactory  factory = new GarvivexViewAccountResponsiblePartySFHistoryFactory (ParentDOForm.ObjectContext);
		
		factory.Find( "AccountResponsiblePartyUid = {0}", new object[]{((GarvivexViewAccountResponsiblePartySFHistory) eo).AccountResponsiblePartyUid });
		
		return eoList;
	}
	#endregion

	protected override void OnLoad(EventArgs e) {
		base.OnLoad (e);
		
		// Every spread cell value is offered to GetProperty first, which is how the flag columns
		// below come to show as text.
		this.NeoSpread.GetDataObjectValueMethod = new iMedica.Prm.Client.UI.BaseControls.PrmSpreadSingleSheetData.GetDataObjectValueDelegate(GetProperty);

	}

	/// <summary>
	/// Handles only the four flag names, setting handled for each. It returns "X" when the column
	/// is true and a single space when it is false or DB null. Any other name returns null with
	/// handled left as it was passed, so the spread shows the value itself.
	/// </summary>
	public object GetProperty(object o , string name , string datatype , ref bool handled) {
		if (name == "NoIncome") {
			handled = true;
			
			bool bNoIncome = false;
			if (!((IEntityObject) o).IsDBNullValue("NoIncome")) {
				bNoIncome = (bool) ((IEntityObject) o).GetProperty("NoIncome");
			}

			if ( ! bNoIncome)
				return " ";
			else 
				return "X";
		}
		if (name == "NotFedSFQual") {
			handled = true;
			
			bool bNotFedSFQual = false;
			if (!((IEntityObject) o).IsDBNullValue("NotFedSFQual")) {
				bNotFedSFQual = (bool) ((IEntityObject) o).GetProperty("NotFedSFQual");
			}

			if ( ! bNotFedSFQual)
				return " ";
			else 
				return "X";
		}
		if (name == "RefusedFSMI") {
			handled = true;
			
			bool bRefusedFSMI = false;
			if (!((IEntityObject) o).IsDBNullValue("RefusedFSMI")) {
				bRefusedFSMI = (bool) ((IEntityObject) o).GetProperty("RefusedFSMI");
			}

			if ( ! bRefusedFSMI)
				return " ";
			else 
				return "X";
		}
		if (name == "UseSFClass") {
			handled = true;
			
			bool bUseSFClass = false;
			if (!((IEntityObject) o).IsDBNullValue("UseSFClass")) {
				bUseSFClass = (bool) ((IEntityObject) o).GetProperty("UseSFClass");
			}

			if ( ! bUseSFClass)
				return " ";
			else 
				return "X";
		}

		return null;
	}

	private void Spread_CellClick(object sender, FarPoint.Win.Spread.CellClickEventArgs e) {
		// The hourglass cursor stays for the whole delete, save and reload.
		using(PrmCursor hourglass = new PrmCursor(this)){
			
			// Only a column whose properties carry the caption "X" acts as a delete button; clicks
			// elsewhere do nothing.
			if (XUtil.GetAttributeValue(_neoSpread.GetColumnProperties(e.Column), "caption") == "X") {
			
				// The delete runs in a new default object context and is saved at once, not in the
				// form's context; Search then reloads the spread so the row is gone.
				using (ObjectContext context = PrmApplication.ApplicationContext.CreateDefaultObjectContext()) {
					IEntityObject item = _neoSpread.GetDataObjectForRow(e.Row);
					context.GetObjectFromTable<GarvivexAccountResponsiblePartySFHistory>(item.GetPrimaryKeyValue<Guid>()).Delete();
					context.SaveChanges();
					Search();
				}
			}
		}
	}

	protected override void Dispose(bool disposing) {
		// The designer container is disposed only on an explicit dispose, and only if one was
		// created.
		if(disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// FindXmlTableName binds the find definition to the same history view that Fetch queries.
	/// </summary>
	private void InitializeComponent() { 
         this.SuspendLayout();
         
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         
         this.FindXmlTableName = "GarvivexViewAccountResponsiblePartySFHistory";
         
         this.Name = "ControlTrackGarvivexAccountResponsiblePartySFHistoryFilter";
         this.Size = new System.Drawing.Size(640,19);
        this.ResumeLayout(false);
    }

	#region Fields
	
		private iMedica.Prm.BusinessObject.ViewResponsibleParty _responsibleparty;
		private System.Guid _AccountResponsiblePartyUid;
		private System.ComponentModel.IContainer components;
	
	#endregion
	
	
}

}
