/*
 * Maps the Inbetalningsjournal table to PaymentJournal objects for LINQ to SQL, keyed by the pair
 * tfInbetalningsjournalnr and tfFtgID, with an optional DateTime in tfInbetalningsjournaldatum.
 * Each setter ignores an unchanged value. Otherwise it runs its partial Changing hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged with the property's name and runs its
 * partial Changed hook. These events let LINQ to SQL track edits.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Inbetalningsjournal")]
	internal partial class PaymentJournal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _tfInbetalningsjournalnr;

		/// <summary>
		/// Nullable because the DateTime column allows null; a row with no date leaves null here.
		/// </summary>
		private System.Nullable<System.DateTime> _tfInbetalningsjournaldatum;

		private int _tfFtgID;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OntfInbetalningsjournalnrChanging(int value);
		partial void OntfInbetalningsjournalnrChanged();
		partial void OntfInbetalningsjournaldatumChanging(System.Nullable<System.DateTime> value);
		partial void OntfInbetalningsjournaldatumChanged();
		partial void OntfFtgIDChanging(int value);
		partial void OntfFtgIDChanged();
		#endregion
		
		public PaymentJournal()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Together with tfFtgID this forms the key, so the same journal number may repeat under
		/// different tfFtgID values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInbetalningsjournalnr", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfInbetalningsjournalnr
		{
			get
			{
				return this._tfInbetalningsjournalnr;
			}
			set
			{
				if ((this._tfInbetalningsjournalnr != value))
				{
					this.OntfInbetalningsjournalnrChanging(value);
					this.SendPropertyChanging();
					this._tfInbetalningsjournalnr = value;
					this.SendPropertyChanged("tfInbetalningsjournalnr");
					this.OntfInbetalningsjournalnrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInbetalningsjournaldatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfInbetalningsjournaldatum
		{
			get
			{
				return this._tfInbetalningsjournaldatum;
			}
			set
			{
				// Nullable DateTime comparison looks at the tick count only, not Kind. A Utc value
				// with the same ticks as a stored Local value counts as unchanged, raises nothing
				// and keeps the old Kind.
				if ((this._tfInbetalningsjournaldatum != value))
				{
					this.OntfInbetalningsjournaldatumChanging(value);
					this.SendPropertyChanging();
					this._tfInbetalningsjournaldatum = value;
					this.SendPropertyChanged("tfInbetalningsjournaldatum");
					this.OntfInbetalningsjournaldatumChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFtgID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfFtgID
		{
			get
			{
				return this._tfFtgID;
			}
			set
			{
				if ((this._tfFtgID != value))
				{
					this.OntfFtgIDChanging(value);
					this.SendPropertyChanging();
					this._tfFtgID = value;
					this.SendPropertyChanged("tfFtgID");
					this.OntfFtgIDChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Skipped when no handler is attached; the shared empty-name argument tells
				// listeners only that this object is about to change.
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
