/*
 * Maps the Fakturastatus table to InvoiceStatus objects for LINQ to SQL, with a small-integer key
 * in tfFakturastatusId and a name of up to 30 characters. Both setters follow the same guarded
 * sequence of partial hook, PropertyChanging, assignment, PropertyChanged and partial hook, and do
 * nothing when the new value equals the stored one.
 */
#pragma warning disable 1591

namespace GarveVik.Data
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Fakturastatus")]
	internal partial class InvoiceStatus : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// short matches the SmallInt column, so keys are limited to -32768 through 32767.
		/// </summary>
		private short _tfFakturastatusId;
		
		private string _tfFakturastatusnamn;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OntfFakturastatusIdChanging(short value);
		partial void OntfFakturastatusIdChanged();
		partial void OntfFakturastatusnamnChanging(string value);
		partial void OntfFakturastatusnamnChanged();
		#endregion
		
		public InvoiceStatus()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturastatusId", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short tfFakturastatusId
		{
			get
			{
				return this._tfFakturastatusId;
			}
			set
			{
				if ((this._tfFakturastatusId != value))
				{
					// The Changing hook runs before any event, so an implementation that throws
					// leaves both the field and the listeners untouched.
					this.OntfFakturastatusIdChanging(value);
					this.SendPropertyChanging();
					this._tfFakturastatusId = value;
					this.SendPropertyChanged("tfFakturastatusId");
					this.OntfFakturastatusIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturastatusnamn", DbType="NVarChar(30)")]
		public string tfFakturastatusnamn
		{
			get
			{
				return this._tfFakturastatusnamn;
			}
			set
			{
				// Strings compare by content: setting "Paid" over an existing "Paid" raises
				// nothing.
				if ((this._tfFakturastatusnamn != value))
				{
					this.OntfFakturastatusnamnChanging(value);
					this.SendPropertyChanging();
					this._tfFakturastatusnamn = value;
					this.SendPropertyChanged("tfFakturastatusnamn");
					this.OntfFakturastatusnamnChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Every instance passes this same shared argument object with an empty name.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
