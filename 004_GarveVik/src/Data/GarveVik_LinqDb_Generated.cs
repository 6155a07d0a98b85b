/*
 * Maps two database tables, Fakturarad and Inbetrader, onto entity classes for LINQ to SQL, with
 * one private backing field per column and one public property that carries that column's mapping
 * attribute. Every mapping attribute names its backing field as Storage, so when LINQ to SQL loads
 * a row it writes the fields directly and no change events fire during the load. Later assignments
 * go through setters that compare, raise PropertyChanging, store, then raise PropertyChanged, so
 * listeners see each real edit. The missing-XML-comment warning is switched off here and switched
 * back on after the namespace, so the undocumented public members build without warnings.
 */
#pragma warning disable 1591

namespace GarveVik.Data
{
	/// <summary>
	/// Each instance holds one row of the Fakturarad table. The class declares no association
	/// members, so columns such as tfOrdernr and tfFakturanr are plain nullable ints rather than
	/// references to other entities, and any joins have to match on these values.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Fakturarad")]
	internal class InvoiceRow : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Created once and shared by every instance and every setter, so raising PropertyChanging
		/// allocates nothing. The cost is that handlers get no property name and cannot tell from
		/// the arguments which column is about to change.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);
		
		private int _tfFakturaradsnr;
		
		private System.Nullable<int> _tfOrdernr;
		
		private string _tfArtikelnr;

		private System.Nullable<short> _tfForsaljningskonto;

		private System.Nullable<short> _tfExportkonto;

		private System.Nullable<short> _tfEUforsaljkonto;

		private System.Nullable<int> _tfResultatenhet;

		private string _tfBeskrv;
		
		private System.Nullable<float> _tfMomssats;
		
		private System.Nullable<byte> _tfMomsgrupp;

		private System.Nullable<short> _tfMomskonto;

		private System.Nullable<float> _tfAntalenheterlev;

		private System.Nullable<decimal> _tfPrisperenhet;

		private System.Nullable<float> _tfVarurabatt;

		private System.Nullable<byte> _tfRabattstatus;

		private System.Nullable<int> _tfIcaKfFaktSpecnr;

		private System.Nullable<int> _tfFakturanr;

		private System.Nullable<int> _tfFöljesedelsnr;
		
		private System.Nullable<System.DateTime> _tfFöljesedelsdatum;
		
		private string _tfEnhet;

		private System.Nullable<float> _tfProvision;

		private string _tfFakturaRadAnm;

		private string _tfAnstalldId;

		private System.Nullable<int> _tfFtgID;

		private System.Nullable<int> _tfArtTillhorFtg;

		private System.Nullable<System.DateTime> _tfUtfortDatum;

		private System.Nullable<float> _tfProvisionRaderad;

		private System.Nullable<decimal> _tfSumTot;

		private System.Nullable<int> _tfSorteringsNr;

		private System.Nullable<decimal> _tfOrdPris;
		
		/// <summary>
		/// Unlike the other money fields, this one is a plain decimal to match the NOT NULL column,
		/// so a new row carries 0 here rather than null.
		/// </summary>
		private decimal _tfProvisionKr;
		
		private System.Nullable<System.DateTime> _tfProvisionUttagenDatum;
		
    /// <summary>
    /// Sets nothing, so every field keeps its default: strings and nullable columns are null, and
    /// tfFakturaradsnr and tfProvisionKr are 0.
    /// </summary>
    public InvoiceRow()
		{
		}
		
		/// <summary>
		/// IsDbGenerated together with AutoSync.OnInsert means the database assigns this identity
		/// value and LINQ to SQL reads it back into the field after the insert is submitted. Until
		/// then a new row holds 0, the int default.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturaradsnr", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int tfFakturaradsnr
		{
			get
			{
				return this._tfFakturaradsnr;
			}
			set
			{
				// The guard means assigning the current value again raises no events and records
				// no change.
				if ((this._tfFakturaradsnr != value))
				{
					// PropertyChanging is raised before the field is overwritten, so a listener
					// can still read the old value. PropertyChanged follows the store, once the
					// new value is visible.
					this.SendPropertyChanging();
					this._tfFakturaradsnr = value;
					this.SendPropertyChanged("tfFakturaradsnr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfOrdernr", DbType="Int")]
		public System.Nullable<int> tfOrdernr
		{
			get
			{
				return this._tfOrdernr;
			}
			set
			{
				// Lifted != on Nullable<int> treats two nulls as equal and treats null versus any
				// number as different. For example, setting null on a null field or 5 on a field
				// holding 5 does nothing, while 5 to null raises both events.
				if ((this._tfOrdernr != value))
				{
					this.SendPropertyChanging();
					this._tfOrdernr = value;
					this.SendPropertyChanged("tfOrdernr");
				}
			}
		}
		
    /// <summary>
    /// String != compares contents, not references, so assigning an equal copy raises nothing. The
    /// setter neither trims nor checks length: the 30-character limit appears only in the DbType.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtikelnr", DbType="NVarChar(30)")]
		public string tfArtikelnr
		{
			get
			{
				return this._tfArtikelnr;
			}
			set
			{
				if ((this._tfArtikelnr != value))
				{
					this.SendPropertyChanging();
					this._tfArtikelnr = value;
					this.SendPropertyChanged("tfArtikelnr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfForsaljningskonto", DbType="SmallInt")]
		public System.Nullable<short> tfForsaljningskonto
		{
			get
			{
				return this._tfForsaljningskonto;
			}
			set
			{
				if ((this._tfForsaljningskonto != value))
				{
					this.SendPropertyChanging();
					this._tfForsaljningskonto = value;
					this.SendPropertyChanged("tfForsaljningskonto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfExportkonto", DbType="SmallInt")]
		public System.Nullable<short> tfExportkonto
		{
			get
			{
				return this._tfExportkonto;
			}
			set
			{
				if ((this._tfExportkonto != value))
				{
					this.SendPropertyChanging();
					this._tfExportkonto = value;
					this.SendPropertyChanged("tfExportkonto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfEUforsaljkonto", DbType="SmallInt")]
		public System.Nullable<short> tfEUforsaljkonto
		{
			get
			{
				return this._tfEUforsaljkonto;
			}
			set
			{
				if ((this._tfEUforsaljkonto != value))
				{
					this.SendPropertyChanging();
					this._tfEUforsaljkonto = value;
					this.SendPropertyChanged("tfEUforsaljkonto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfResultatenhet", DbType="Int")]
		public System.Nullable<int> tfResultatenhet
		{
			get
			{
				return this._tfResultatenhet;
			}
			set
			{
				if ((this._tfResultatenhet != value))
				{
					this.SendPropertyChanging();
					this._tfResultatenhet = value;
					this.SendPropertyChanged("tfResultatenhet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBeskrv", DbType="NVarChar(200)")]
		public string tfBeskrv
		{
			get
			{
				return this._tfBeskrv;
			}
			set
			{
				if ((this._tfBeskrv != value))
				{
					this.SendPropertyChanging();
					this._tfBeskrv = value;
					this.SendPropertyChanged("tfBeskrv");
				}
			}
		}
		
		/// <summary>
		/// Real columns surface as float. Because NaN != NaN is true, assigning NaN to a field that
		/// already holds NaN passes the guard and raises both events on every assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMomssats", DbType="Real")]
		public System.Nullable<float> tfMomssats
		{
			get
			{
				return this._tfMomssats;
			}
			set
			{
				if ((this._tfMomssats != value))
				{
					this.SendPropertyChanging();
					this._tfMomssats = value;
					this.SendPropertyChanged("tfMomssats");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMomsgrupp", DbType="TinyInt")]
		public System.Nullable<byte> tfMomsgrupp
		{
			get
			{
				return this._tfMomsgrupp;
			}
			set
			{
				if ((this._tfMomsgrupp != value))
				{
					this.SendPropertyChanging();
					this._tfMomsgrupp = value;
					this.SendPropertyChanged("tfMomsgrupp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMomskonto", DbType="SmallInt")]
		public System.Nullable<short> tfMomskonto
		{
			get
			{
				return this._tfMomskonto;
			}
			set
			{
				if ((this._tfMomskonto != value))
				{
					this.SendPropertyChanging();
					this._tfMomskonto = value;
					this.SendPropertyChanged("tfMomskonto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAntalenheterlev", DbType="Real")]
		public System.Nullable<float> tfAntalenheterlev
		{
			get
			{
				return this._tfAntalenheterlev;
			}
			set
			{
				if ((this._tfAntalenheterlev != value))
				{
					this.SendPropertyChanging();
					this._tfAntalenheterlev = value;
					this.SendPropertyChanged("tfAntalenheterlev");
				}
			}
		}
		
		/// <summary>
		/// Money columns surface as nullable decimal, so prices keep decimal arithmetic in C#. Null
		/// and 0 stay distinct, and the guard treats null as unequal to any number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfPrisperenhet", DbType="Money")]
		public System.Nullable<decimal> tfPrisperenhet
		{
			get
			{
				return this._tfPrisperenhet;
			}
			set
			{
				if ((this._tfPrisperenhet != value))
				{
					this.SendPropertyChanging();
					this._tfPrisperenhet = value;
					this.SendPropertyChanged("tfPrisperenhet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfVarurabatt", DbType="Real")]
		public System.Nullable<float> tfVarurabatt
		{
			get
			{
				return this._tfVarurabatt;
			}
			set
			{
				if ((this._tfVarurabatt != value))
				{
					this.SendPropertyChanging();
					this._tfVarurabatt = value;
					this.SendPropertyChanged("tfVarurabatt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfRabattstatus", DbType="TinyInt")]
		public System.Nullable<byte> tfRabattstatus
		{
			get
			{
				return this._tfRabattstatus;
			}
			set
			{
				if ((this._tfRabattstatus != value))
				{
					this.SendPropertyChanging();
					this._tfRabattstatus = value;
					this.SendPropertyChanged("tfRabattstatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfIcaKfFaktSpecnr", DbType="Int")]
		public System.Nullable<int> tfIcaKfFaktSpecnr
		{
			get
			{
				return this._tfIcaKfFaktSpecnr;
			}
			set
			{
				if ((this._tfIcaKfFaktSpecnr != value))
				{
					this.SendPropertyChanging();
					this._tfIcaKfFaktSpecnr = value;
					this.SendPropertyChanged("tfIcaKfFaktSpecnr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturanr", DbType="Int")]
		public System.Nullable<int> tfFakturanr
		{
			get
			{
				return this._tfFakturanr;
			}
			set
			{
				if ((this._tfFakturanr != value))
				{
					this.SendPropertyChanging();
					this._tfFakturanr = value;
					this.SendPropertyChanged("tfFakturanr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFöljesedelsnr", DbType="Int")]
		public System.Nullable<int> tfFöljesedelsnr
		{
			get
			{
				return this._tfFöljesedelsnr;
			}
			set
			{
				if ((this._tfFöljesedelsnr != value))
				{
					this.SendPropertyChanging();
					this._tfFöljesedelsnr = value;
					this.SendPropertyChanged("tfFöljesedelsnr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFöljesedelsdatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfFöljesedelsdatum
		{
			get
			{
				return this._tfFöljesedelsdatum;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind. Replacing a value with one
				// that has the same ticks but a different Kind therefore raises no events and
				// leaves the old Kind in the field.
				if ((this._tfFöljesedelsdatum != value))
				{
					this.SendPropertyChanging();
					this._tfFöljesedelsdatum = value;
					this.SendPropertyChanged("tfFöljesedelsdatum");
				}
			}
		}
		
		/// <summary>
		/// Five-character column. A longer string passes this setter unchanged, and the column size
		/// is the only place the limit is stated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfEnhet", DbType="NVarChar(5)")]
		public string tfEnhet
		{
			get
			{
				return this._tfEnhet;
			}
			set
			{
				if ((this._tfEnhet != value))
				{
					this.SendPropertyChanging();
					this._tfEnhet = value;
					this.SendPropertyChanged("tfEnhet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfProvision", DbType="Real")]
		public System.Nullable<float> tfProvision
		{
			get
			{
				return this._tfProvision;
			}
			set
			{
				if ((this._tfProvision != value))
				{
					this.SendPropertyChanging();
					this._tfProvision = value;
					this.SendPropertyChanged("tfProvision");
				}
			}
		}
		
		/// <summary>
		/// The largest text column at 3000 characters. As with the other strings, null and an empty
		/// string are different values and switching between them raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturaRadAnm", DbType="NVarChar(3000)")]
		public string tfFakturaRadAnm
		{
			get
			{
				return this._tfFakturaRadAnm;
			}
			set
			{
				if ((this._tfFakturaRadAnm != value))
				{
					this.SendPropertyChanging();
					this._tfFakturaRadAnm = value;
					this.SendPropertyChanged("tfFakturaRadAnm");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAnstalldId", DbType="NVarChar(20)")]
		public string tfAnstalldId
		{
			get
			{
				return this._tfAnstalldId;
			}
			set
			{
				if ((this._tfAnstalldId != value))
				{
					this.SendPropertyChanging();
					this._tfAnstalldId = value;
					this.SendPropertyChanged("tfAnstalldId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFtgID", DbType="Int")]
		public System.Nullable<int> tfFtgID
		{
			get
			{
				return this._tfFtgID;
			}
			set
			{
				if ((this._tfFtgID != value))
				{
					this.SendPropertyChanging();
					this._tfFtgID = value;
					this.SendPropertyChanged("tfFtgID");
				}
			}
		}
		
[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtTillhorFtg", DbType="Int")]
		public System.Nullable<int> tfArtTillhorFtg
		{
			get
			{
				return this._tfArtTillhorFtg;
			}
			set
			{
				if ((this._tfArtTillhorFtg != value))
				{
					this.SendPropertyChanging();
					this._tfArtTillhorFtg = value;
					this.SendPropertyChanged("tfArtTillhorFtg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfUtfortDatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfUtfortDatum
		{
			get
			{
				return this._tfUtfortDatum;
			}
			set
			{
				if ((this._tfUtfortDatum != value))
				{
					this.SendPropertyChanging();
					this._tfUtfortDatum = value;
					this.SendPropertyChanged("tfUtfortDatum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfProvisionRaderad", DbType="Real")]
		public System.Nullable<float> tfProvisionRaderad
		{
			get
			{
				return this._tfProvisionRaderad;
			}
			set
			{
				if ((this._tfProvisionRaderad != value))
				{
					this.SendPropertyChanging();
					this._tfProvisionRaderad = value;
					this.SendPropertyChanged("tfProvisionRaderad");
				}
			}
		}
		
		/// <summary>
		/// Stored as its own column. Nothing in this class derives it from quantity, price or
		/// discount, so it holds whatever was loaded or assigned, even if those other columns
		/// change afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSumTot", DbType="Money")]
		public System.Nullable<decimal> tfSumTot
		{
			get
			{
				return this._tfSumTot;
			}
			set
			{
				if ((this._tfSumTot != value))
				{
					this.SendPropertyChanging();
					this._tfSumTot = value;
					this.SendPropertyChanged("tfSumTot");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSorteringsNr", DbType="Int")]
		public System.Nullable<int> tfSorteringsNr
		{
			get
			{
				return this._tfSorteringsNr;
			}
			set
			{
				if ((this._tfSorteringsNr != value))
				{
					this.SendPropertyChanging();
					this._tfSorteringsNr = value;
					this.SendPropertyChanged("tfSorteringsNr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfOrdPris", DbType="Money")]
		public System.Nullable<decimal> tfOrdPris
		{
			get
			{
				return this._tfOrdPris;
			}
			set
			{
				if ((this._tfOrdPris != value))
				{
					this.SendPropertyChanging();
					this._tfOrdPris = value;
					this.SendPropertyChanged("tfOrdPris");
				}
			}
		}
		
		/// <summary>
		/// The property is non-nullable, so callers cannot assign null. Decimal equality ignores
		/// scale: after 1.0 is stored, assigning 1.00 compares equal, raises nothing and keeps the
		/// old scale.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfProvisionKr", DbType="Money NOT NULL")]
		public decimal tfProvisionKr
		{
			get
			{
				return this._tfProvisionKr;
			}
			set
			{
				// Plain decimal comparison, with no lifted-null case as in the nullable money
				// columns.
				if ((this._tfProvisionKr != value))
				{
					this.SendPropertyChanging();
					this._tfProvisionKr = value;
					this.SendPropertyChanged("tfProvisionKr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfProvisionUttagenDatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfProvisionUttagenDatum
		{
			get
			{
				return this._tfProvisionUttagenDatum;
			}
			set
			{
				if ((this._tfProvisionUttagenDatum != value))
				{
					this.SendPropertyChanging();
					this._tfProvisionUttagenDatum = value;
					this.SendPropertyChanged("tfProvisionUttagenDatum");
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty argument object, just before a column field changes.
		/// </summary>
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised with the property's own name after the field changes; a new argument object is
		/// created for each raise.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived class can override it to intercept every pending change. With no
		/// handler attached it does nothing, and the setters reduce to compare and store.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The name arrives as a string literal written in each setter. Renaming a property without
		/// editing its literal would announce the old name to listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Holds one row of the Inbetrader table, using the same field, setter and event pattern as the
	/// class above over five columns: an identity key, three nullable ints and one text column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Inbetrader")]
	internal class PaymentOrderRow : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// A separate static instance from the one in InvoiceRow, because each class declares its
		/// own field; it is shared across all PaymentOrderRow objects.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);
		
		private int _tfInbetradId;
		
		private System.Nullable<int> _tfFakturanr;
		
		private System.Nullable<int> _tfInbetalningsId;

		private System.Nullable<int> _tfFtgID;

		private string _tfAnnanInbetInfo;
		
		/// <summary>
		/// Leaves the key at 0 and the other four columns at null until they are assigned or
		/// loaded.
		/// </summary>
		public PaymentOrderRow()
		{
		}
		
		/// <summary>
		/// Identity handling works as for tfFakturaradsnr: the database generates the value and
		/// LINQ to SQL copies it back after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInbetradId", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int tfInbetradId
		{
			get
			{
				return this._tfInbetradId;
			}
			set
			{
				if ((this._tfInbetradId != value))
				{
					this.SendPropertyChanging();
					this._tfInbetradId = value;
					this.SendPropertyChanged("tfInbetradId");
				}
			}
		}
		
		/// <summary>
		/// Stores the number only. No association links it to an InvoiceRow, so a matching
		/// tfFakturanr on an invoice row is not checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturanr", DbType="Int")]
		public System.Nullable<int> tfFakturanr
		{
			get
			{
				return this._tfFakturanr;
			}
			set
			{
				// Same lifted comparison as the nullable int columns above: null to null is no
				// change, while null to a number is a change.
				if ((this._tfFakturanr != value))
				{
					this.SendPropertyChanging();
					this._tfFakturanr = value;
					this.SendPropertyChanged("tfFakturanr");
				}
			}
		}
		
[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInbetalningsId", DbType="Int")]
		public System.Nullable<int> tfInbetalningsId
		{
			get
			{
				return this._tfInbetalningsId;
			}
			set
			{
				if ((this._tfInbetalningsId != value))
				{
					this.SendPropertyChanging();
					this._tfInbetalningsId = value;
					this.SendPropertyChanged("tfInbetalningsId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFtgID", DbType="Int")]
		public System.Nullable<int> tfFtgID
		{
			get
			{
				return this._tfFtgID;
			}
			set
			{
				if ((this._tfFtgID != value))
				{
					this.SendPropertyChanging();
					this._tfFtgID = value;
					this.SendPropertyChanged("tfFtgID");
				}
			}
		}
		
		/// <summary>
		/// The 100-character limit is declared only in the DbType; the setter accepts any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAnnanInbetInfo", DbType="NVarChar(100)")]
		public string tfAnnanInbetInfo
		{
			get
			{
				return this._tfAnnanInbetInfo;
			}
			set
			{
				if ((this._tfAnnanInbetInfo != value))
				{
					this.SendPropertyChanging();
					this._tfAnnanInbetInfo = value;
					this.SendPropertyChanged("tfAnnanInbetInfo");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same contract as in InvoiceRow: it fires before the store, only when a handler exists,
		/// and carries no property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fires after the store and passes the literal name given by the setter, so listeners can
		/// identify which of the five columns changed.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
