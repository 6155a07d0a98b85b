/*
 * Maps rows of the regKontoplan table onto AccountPlan objects for LINQ to SQL, and reports each
 * change made through a setter via INotifyPropertyChanging and INotifyPropertyChanged. Each mapped
 * property keeps its value in the private field named as Storage in its Column attribute. Each
 * setter runs the same steps in order: its partial Changing hook, the PropertyChanging event, the
 * assignment, the PropertyChanged event, then its partial Changed hook. tfKontoNr and tfFtgID
 * together form the key. The missing-XML-documentation warning is switched off for the file and
 * restored at its end.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="regKontoplan")]
	internal partial class AccountPlan : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance and every property, so PropertyChanging always carries an empty
		/// name: a handler learns that something on the object is about to change, not which
		/// member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Named as Storage in the Column attribute, so LINQ to SQL writes loaded values straight
		/// into this field without running the setter or raising any event.
		/// </summary>
		private int _tfKontoNr;

		private int _tfFtgID;

		private string _tfBeskrivning;

		private string _tfKontotyp;

		private string _tfSRUkod;

		private System.Nullable<int> _tfMomskod;

		private System.Nullable<int> _tfResEnhetKoll;

		private System.Nullable<int> _tfProjKoll;

		private bool _tfBetalkonto;

		private bool _tfVisible;

		#region Extensibility Method Definitions
		/// <summary>
		/// This part gives these partial hooks no body; another part of the class may implement any
		/// of them, and calls to unimplemented ones are dropped. A Changing hook sees the new value
		/// while the field still holds the old one.
		/// </summary>
		partial void OnCreated();
		partial void OntfKontoNrChanging(int value);
		partial void OntfKontoNrChanged();
		partial void OntfFtgIDChanging(int value);
		partial void OntfFtgIDChanged();
		partial void OntfBeskrivningChanging(string value);
		partial void OntfBeskrivningChanged();
		partial void OntfKontotypChanging(string value);
		partial void OntfKontotypChanged();
		partial void OntfSRUkodChanging(string value);
		partial void OntfSRUkodChanged();
		partial void OntfMomskodChanging(System.Nullable<int> value);
		partial void OntfMomskodChanged();
		partial void OntfResEnhetKollChanging(System.Nullable<int> value);
		partial void OntfResEnhetKollChanged();
		partial void OntfProjKollChanging(System.Nullable<int> value);
		partial void OntfProjKollChanged();
		partial void OntfBetalkontoChanging(bool value);
		partial void OntfBetalkontoChanged();
		partial void OntfVisibleChanging(bool value);
		partial void OntfVisibleChanged();
		#endregion
		
		public AccountPlan()
		{
			OnCreated();
		}
		
		/// <summary>
		/// One half of a two-column key: the same tfKontoNr may appear under different tfFtgID
		/// values, and only the pair identifies a row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKontoNr", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfKontoNr
		{
			get
			{
				return this._tfKontoNr;
			}
			set
			{
				// Assigning the value already held runs no hook and raises no event.
				// PropertyChanging fires before the assignment because LINQ to SQL listens to it
				// to keep the original values before they are overwritten.
				if ((this._tfKontoNr != value))
				{
					this.OntfKontoNrChanging(value);
					this.SendPropertyChanging();
					this._tfKontoNr = value;
					this.SendPropertyChanged("tfKontoNr");
					this.OntfKontoNrChanged();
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
		
		/// <summary>
		/// The 50-character width is declared only in the mapping; the setter accepts a string of
		/// any length, or null. String != compares content, so an equal but separate string raises
		/// nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBeskrivning", DbType="NVarChar(50)")]
		public string tfBeskrivning
		{
			get
			{
				return this._tfBeskrivning;
			}
			set
			{
				if ((this._tfBeskrivning != value))
				{
					this.OntfBeskrivningChanging(value);
					this.SendPropertyChanging();
					this._tfBeskrivning = value;
					this.SendPropertyChanged("tfBeskrivning");
					this.OntfBeskrivningChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKontotyp", DbType="NVarChar(2)")]
		public string tfKontotyp
		{
			get
			{
				return this._tfKontotyp;
			}
			set
			{
				if ((this._tfKontotyp != value))
				{
					this.OntfKontotypChanging(value);
					this.SendPropertyChanging();
					this._tfKontotyp = value;
					this.SendPropertyChanged("tfKontotyp");
					this.OntfKontotypChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSRUkod", DbType="NVarChar(4)")]
		public string tfSRUkod
		{
			get
			{
				return this._tfSRUkod;
			}
			set
			{
				if ((this._tfSRUkod != value))
				{
					this.OntfSRUkodChanging(value);
					this.SendPropertyChanging();
					this._tfSRUkod = value;
					this.SendPropertyChanged("tfSRUkod");
					this.OntfSRUkodChanged();
				}
			}
		}
		
		/// <summary>
		/// For nullable ints, != treats null and a number as different and two nulls as equal:
		/// going from null to 5 raises both events, while null over null does nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMomskod", DbType="Int")]
		public System.Nullable<int> tfMomskod
		{
			get
			{
				return this._tfMomskod;
			}
			set
			{
				if ((this._tfMomskod != value))
				{
					this.OntfMomskodChanging(value);
					this.SendPropertyChanging();
					this._tfMomskod = value;
					this.SendPropertyChanged("tfMomskod");
					this.OntfMomskodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfResEnhetKoll", DbType="Int")]
		public System.Nullable<int> tfResEnhetKoll
		{
			get
			{
				return this._tfResEnhetKoll;
			}
			set
			{
				if ((this._tfResEnhetKoll != value))
				{
					this.OntfResEnhetKollChanging(value);
					this.SendPropertyChanging();
					this._tfResEnhetKoll = value;
					this.SendPropertyChanged("tfResEnhetKoll");
					this.OntfResEnhetKollChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfProjKoll", DbType="Int")]
		public System.Nullable<int> tfProjKoll
		{
			get
			{
				return this._tfProjKoll;
			}
			set
			{
				if ((this._tfProjKoll != value))
				{
					this.OntfProjKollChanging(value);
					this.SendPropertyChanging();
					this._tfProjKoll = value;
					this.SendPropertyChanged("tfProjKoll");
					this.OntfProjKollChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBetalkonto", DbType="Bit NOT NULL")]
		public bool tfBetalkonto
		{
			get
			{
				return this._tfBetalkonto;
			}
			set
			{
				if ((this._tfBetalkonto != value))
				{
					this.OntfBetalkontoChanging(value);
					this.SendPropertyChanging();
					this._tfBetalkonto = value;
					this.SendPropertyChanged("tfBetalkonto");
					this.OntfBetalkontoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfVisible", DbType="Bit NOT NULL")]
		public bool tfVisible
		{
			get
			{
				return this._tfVisible;
			}
			set
			{
				if ((this._tfVisible != value))
				{
					this.OntfVisibleChanging(value);
					this.SendPropertyChanging();
					this._tfVisible = value;
					this.SendPropertyChanged("tfVisible");
					this.OntfVisibleChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by each setter before its field changes; with no subscriber the event is null and
		/// nothing happens. Being virtual, a subclass may change how it is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this builds a new argument carrying the name, for example
		/// "tfVisible".
		/// </summary>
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
