/*
 * Maps one row of the database table Faktura onto an object that LINQ to SQL can load, track and
 * write back. Each column is held in a private field and exposed through a property whose
 * ColumnAttribute names that field as Storage and gives the column's SQL type. A setter acts only
 * when the new value differs from the stored one: it raises PropertyChanging, writes the field,
 * then raises PropertyChanged with the property's name. These two events, from
 * INotifyPropertyChanging and INotifyPropertyChanged, let a DataContext and data-bound code notice
 * edits. Two columns together form the primary key, so a row's identity is the pair tfFakturaNr
 * and tfFtgID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
namespace GarveVik.Data
{
	/// <summary>
	/// Table maps the class to Faktura, and because the class is internal only code in the same
	/// assembly can use it directly. Every mapped member is a plain column property, and there are
	/// no association members, so any related rows have to be fetched separately by key values.
	/// </summary>
	[Table(Name="Faktura")]
	internal class Invoice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One PropertyChangingEventArgs shared by every instance and every setter, with
		/// String.Empty as its property name, so raising the changing event allocates nothing. The
		/// cost is that PropertyChanging listeners can't tell which property is about to change;
		/// only PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// First half of the composite key. Because the mapping names this field as Storage, LINQ
		/// to SQL writes it directly when it materializes a row, so loading from the database
		/// raises no change events.
		/// </summary>
		private int _tfFakturaNr;
		
		/// <summary>
		/// Nullable DateTime fields stand for nullable DateTime columns, where null means SQL NULL;
		/// default(DateTime?) is null, so a new instance starts with every date unset.
		/// </summary>
		private System.Nullable<System.DateTime> _tfFakturadatum;
		
		private System.Nullable<System.DateTime> _tfFörfallodatum;
		
		private System.Nullable<System.DateTime> _tfBetaldatum;
		
		private System.Nullable<System.DateTime> _tfSenastpåmind;
		
		/// <summary>
		/// String fields start as null, so an NVarChar column that is never set is written as NULL.
		/// No setter trims a value or checks its length against the NVarChar size in the mapping.
		/// </summary>
		private string _tfKundId;
		
		private System.Nullable<int> _tfKundNyckel;
		
		private string _tfKundadress;
		
		private string _tfKundnamn;
		
		private System.Nullable<int> _tfFakturajournalnr;
		
		private System.Nullable<int> _tfInbetalningsjournalnr;
		
		private string _tfFakturaanm;
		
		/// <summary>
		/// SmallInt status held as short?; the class gives its numbers no meaning and accepts any
		/// short value, or null.
		/// </summary>
		private System.Nullable<short> _tfFakturastatus;
		
		/// <summary>
		/// Money columns are held as nullable decimal, which stores amounts such as 0.10 exactly; a
		/// new instance leaves them null rather than zero.
		/// </summary>
		private System.Nullable<decimal> _tfÖresutjämning;
		
		private System.Nullable<decimal> _tfFraktavg;
		
		private System.Nullable<decimal> _tfExpedavg;
		
		private System.Nullable<decimal> _tfBetalt;
		
		private System.Nullable<decimal> _tfSummaexkl;
		
		private System.Nullable<decimal> _tfSummamoms;
		
		private System.Nullable<decimal> _tfSummainkl;
		
		/// <summary>
		/// Bit NOT NULL columns use plain bool, so they can never be null and start as false on a
		/// new instance.
		/// </summary>
		private bool _tfFakturajournalförd;
		
		private bool _tfInbetalningsjournalförd;
		
		private System.Nullable<decimal> _tfAktuellbetalning;
		
		private string _tfAvikandebeloppkontonr;
		
		private string _tfBetalningsvillkor;
		
		private System.Nullable<decimal> _tfSummamoms1;
		
		private System.Nullable<decimal> _tfSummamoms2;
		
		private System.Nullable<decimal> _tfSummamoms3;
		
		private System.Nullable<short> _tfMomskontonr1;
		
		private System.Nullable<short> _tfMomskontonr2;
		
		private System.Nullable<short> _tfMomskontonr3;
		
		/// <summary>
		/// The three Real columns are the only ones held as float, and every other fractional
		/// column uses decimal. Single precision stores 0.25 exactly but 0.12 only approximately.
		/// </summary>
		private System.Nullable<float> _tfMomssats1;
		
		private System.Nullable<float> _tfMomssats2;
		
		private System.Nullable<float> _tfMomssats3;
		
		private System.Nullable<int> _tfProjektNr;
		
		private bool _tfSlutbetald;
		
		private bool _tfUtredning;
		
		private string _tfUtredSattAvAnv;
		
		private System.Nullable<decimal> _tfInkassoKostnaderInkl;
		
		private System.Nullable<decimal> _tfInkassoMoms;
		
		/// <summary>
		/// Second half of the composite key; as an int it starts at 0, just like _tfFakturaNr.
		/// </summary>
		private int _tfFtgID;
		
		private System.Nullable<System.DateTime> _tfInternDebDatum;
		
		private bool _tfAvtal;
		
		private System.Nullable<short> _tfAvtalsTyp;
		
		private System.Nullable<int> _tfeBrevID;
		
		private System.Nullable<decimal> _tfSummaNetto;
		
		private string _tfFaktExp;
		
		private string _tfMeddelandeKund;
		
		private bool _tfAutogiro;
		
		/// <summary>
		/// Plain short because its column is SmallInt NOT NULL, so it starts at 0, while the
		/// nullable SmallInt fields start as null.
		/// </summary>
		private short _tfAntalFoljesedlar;
		
		private string _tfSkickadEpost;
		
		private System.Nullable<System.DateTime> _tfSkickadDatum;
		
		/// <summary>
		/// Sets nothing, so every field keeps its default (0, false or null) and no events fire. A
		/// new Invoice therefore has the key pair (0, 0) until both key properties are assigned, so
		/// set them before the object is added to a DataContext.
		/// </summary>
		public Invoice()
		{
		}
		
		/// <summary>
		/// IsPrimaryKey here and on tfFtgID makes the key composite. LINQ to SQL identifies a row
		/// by both values, so two invoices may share a tfFakturaNr as long as their tfFtgID
		/// differs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturaNr", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfFakturaNr
		{
			get
			{
				return this._tfFakturaNr;
			}
			set
			{
				// For an int this is plain equality, and the guard stops a repeated assignment
				// from raising events or marking the entity modified. Example: setting 5 when the
				// field already holds 5 does nothing, while setting 6 raises each event once.
				if ((this._tfFakturaNr != value))
				{
					// The order matters. PropertyChanging has to fire while the field still holds
					// the old value, because a tracking DataContext records the entity's original
					// state at that moment; writing the field first would lose the old value it
					// needs to build the UPDATE.
					this.SendPropertyChanging();
					this._tfFakturaNr = value;
					// This literal must match the property name exactly, because binding listeners
					// match on it; renaming the property without changing the string stops their
					// updates.
					this.SendPropertyChanged("tfFakturaNr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturadatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfFakturadatum
		{
			get
			{
				return this._tfFakturadatum;
			}
			set
			{
				// For nullable values != is lifted: null against null counts as equal, null
				// against a date counts as different, and two dates are compared by value. So
				// clearing an already-null date raises nothing, while putting a date into a null
				// field raises both events.
				if ((this._tfFakturadatum != value))
				{
					this.SendPropertyChanging();
					this._tfFakturadatum = value;
					this.SendPropertyChanged("tfFakturadatum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFörfallodatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfFörfallodatum
		{
			get
			{
				return this._tfFörfallodatum;
			}
			set
			{
				if ((this._tfFörfallodatum != value))
				{
					this.SendPropertyChanging();
					this._tfFörfallodatum = value;
					this.SendPropertyChanged("tfFörfallodatum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBetaldatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfBetaldatum
		{
			get
			{
				return this._tfBetaldatum;
			}
			set
			{
				if ((this._tfBetaldatum != value))
				{
					this.SendPropertyChanging();
					this._tfBetaldatum = value;
					this.SendPropertyChanged("tfBetaldatum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSenastpåmind", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfSenastpåmind
		{
			get
			{
				return this._tfSenastpåmind;
			}
			set
			{
				if ((this._tfSenastpåmind != value))
				{
					this.SendPropertyChanging();
					this._tfSenastpåmind = value;
					this.SendPropertyChanged("tfSenastpåmind");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKundId", DbType="NVarChar(20)")]
		public string tfKundId
		{
			get
			{
				return this._tfKundId;
			}
			set
			{
				// String != compares contents ordinally and case-sensitively. An equal but
				// separate string instance raises nothing, a change in letter case alone raises
				// both events, and assigning null to a null field raises nothing.
				if ((this._tfKundId != value))
				{
					this.SendPropertyChanging();
					this._tfKundId = value;
					this.SendPropertyChanged("tfKundId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKundNyckel", DbType="Int")]
		public System.Nullable<int> tfKundNyckel
		{
			get
			{
				return this._tfKundNyckel;
			}
			set
			{
				if ((this._tfKundNyckel != value))
				{
					this.SendPropertyChanging();
					this._tfKundNyckel = value;
					this.SendPropertyChanged("tfKundNyckel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKundadress", DbType="NVarChar(140)")]
		public string tfKundadress
		{
			get
			{
				return this._tfKundadress;
			}
			set
			{
				if ((this._tfKundadress != value))
				{
					this.SendPropertyChanging();
					this._tfKundadress = value;
					this.SendPropertyChanged("tfKundadress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKundnamn", DbType="NVarChar(50)")]
		public string tfKundnamn
		{
			get
			{
				return this._tfKundnamn;
			}
			set
			{
				if ((this._tfKundnamn != value))
				{
					this.SendPropertyChanging();
					this._tfKundnamn = value;
					this.SendPropertyChanged("tfKundnamn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturajournalnr", DbType="Int")]
		public System.Nullable<int> tfFakturajournalnr
		{
			get
			{
				return this._tfFakturajournalnr;
			}
			set
			{
				if ((this._tfFakturajournalnr != value))
				{
					this.SendPropertyChanging();
					this._tfFakturajournalnr = value;
					this.SendPropertyChanged("tfFakturajournalnr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInbetalningsjournalnr", DbType="Int")]
		public System.Nullable<int> tfInbetalningsjournalnr
		{
			get
			{
				return this._tfInbetalningsjournalnr;
			}
			set
			{
				if ((this._tfInbetalningsjournalnr != value))
				{
					this.SendPropertyChanging();
					this._tfInbetalningsjournalnr = value;
					this.SendPropertyChanged("tfInbetalningsjournalnr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturaanm", DbType="NVarChar(150)")]
		public string tfFakturaanm
		{
			get
			{
				return this._tfFakturaanm;
			}
			set
			{
				if ((this._tfFakturaanm != value))
				{
					this.SendPropertyChanging();
					this._tfFakturaanm = value;
					this.SendPropertyChanged("tfFakturaanm");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturastatus", DbType="SmallInt")]
		public System.Nullable<short> tfFakturastatus
		{
			get
			{
				return this._tfFakturastatus;
			}
			set
			{
				if ((this._tfFakturastatus != value))
				{
					this.SendPropertyChanging();
					this._tfFakturastatus = value;
					this.SendPropertyChanged("tfFakturastatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfÖresutjämning", DbType="Money")]
		public System.Nullable<decimal> tfÖresutjämning
		{
			get
			{
				return this._tfÖresutjämning;
			}
			set
			{
				// Decimal equality ignores trailing zeros, so replacing 10.0 with 10.00 raises no
				// events and the field keeps its old scale.
				if ((this._tfÖresutjämning != value))
				{
					this.SendPropertyChanging();
					this._tfÖresutjämning = value;
					this.SendPropertyChanged("tfÖresutjämning");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFraktavg", DbType="Money")]
		public System.Nullable<decimal> tfFraktavg
		{
			get
			{
				return this._tfFraktavg;
			}
			set
			{
				if ((this._tfFraktavg != value))
				{
					this.SendPropertyChanging();
					this._tfFraktavg = value;
					this.SendPropertyChanged("tfFraktavg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfExpedavg", DbType="Money")]
		public System.Nullable<decimal> tfExpedavg
		{
			get
			{
				return this._tfExpedavg;
			}
			set
			{
				if ((this._tfExpedavg != value))
				{
					this.SendPropertyChanging();
					this._tfExpedavg = value;
					this.SendPropertyChanged("tfExpedavg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBetalt", DbType="Money")]
		public System.Nullable<decimal> tfBetalt
		{
			get
			{
				return this._tfBetalt;
			}
			set
			{
				if ((this._tfBetalt != value))
				{
					this.SendPropertyChanging();
					this._tfBetalt = value;
					this.SendPropertyChanged("tfBetalt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSummaexkl", DbType="Money")]
		public System.Nullable<decimal> tfSummaexkl
		{
			get
			{
				return this._tfSummaexkl;
			}
			set
			{
				if ((this._tfSummaexkl != value))
				{
					this.SendPropertyChanging();
					this._tfSummaexkl = value;
					this.SendPropertyChanged("tfSummaexkl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSummamoms", DbType="Money")]
		public System.Nullable<decimal> tfSummamoms
		{
			get
			{
				return this._tfSummamoms;
			}
			set
			{
				if ((this._tfSummamoms != value))
				{
					this.SendPropertyChanging();
					this._tfSummamoms = value;
					this.SendPropertyChanged("tfSummamoms");
				}
			}
		}
		
		/// <summary>
		/// Every total here is stored as assigned; nothing in the class computes tfSummainkl from
		/// tfSummaexkl and tfSummamoms or checks that they agree.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSummainkl", DbType="Money")]
		public System.Nullable<decimal> tfSummainkl
		{
			get
			{
				return this._tfSummainkl;
			}
			set
			{
				if ((this._tfSummainkl != value))
				{
					this.SendPropertyChanging();
					this._tfSummainkl = value;
					this.SendPropertyChanged("tfSummainkl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturajournalförd", DbType="Bit NOT NULL")]
		public bool tfFakturajournalförd
		{
			get
			{
				return this._tfFakturajournalförd;
			}
			set
			{
				if ((this._tfFakturajournalförd != value))
				{
					this.SendPropertyChanging();
					this._tfFakturajournalförd = value;
					this.SendPropertyChanged("tfFakturajournalförd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInbetalningsjournalförd", DbType="Bit NOT NULL")]
		public bool tfInbetalningsjournalförd
		{
			get
			{
				return this._tfInbetalningsjournalförd;
			}
			set
			{
				if ((this._tfInbetalningsjournalförd != value))
				{
					this.SendPropertyChanging();
					this._tfInbetalningsjournalförd = value;
					this.SendPropertyChanged("tfInbetalningsjournalförd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAktuellbetalning", DbType="Money")]
		public System.Nullable<decimal> tfAktuellbetalning
		{
			get
			{
				return this._tfAktuellbetalning;
			}
			set
			{
				if ((this._tfAktuellbetalning != value))
				{
					this.SendPropertyChanging();
					this._tfAktuellbetalning = value;
					this.SendPropertyChanged("tfAktuellbetalning");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(6) is the narrowest string column in the mapping, yet the setter accepts a
		/// string of any length, so the width only applies when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAvikandebeloppkontonr", DbType="NVarChar(6)")]
		public string tfAvikandebeloppkontonr
		{
			get
			{
				return this._tfAvikandebeloppkontonr;
			}
			set
			{
				if ((this._tfAvikandebeloppkontonr != value))
				{
					this.SendPropertyChanging();
					this._tfAvikandebeloppkontonr = value;
					this.SendPropertyChanged("tfAvikandebeloppkontonr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBetalningsvillkor", DbType="NVarChar(50)")]
		public string tfBetalningsvillkor
		{
			get
			{
				return this._tfBetalningsvillkor;
			}
			set
			{
				if ((this._tfBetalningsvillkor != value))
				{
					this.SendPropertyChanging();
					this._tfBetalningsvillkor = value;
					this.SendPropertyChanged("tfBetalningsvillkor");
				}
			}
		}
		
		/// <summary>
		/// The numbered Summamoms, Momskontonr and Momssats properties come in three sets of three.
		/// No setter derives one of them from another or checks them against each other; each
		/// setter stores only its own value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSummamoms1", DbType="Money")]
		public System.Nullable<decimal> tfSummamoms1
		{
			get
			{
				return this._tfSummamoms1;
			}
			set
			{
				if ((this._tfSummamoms1 != value))
				{
					this.SendPropertyChanging();
					this._tfSummamoms1 = value;
					this.SendPropertyChanged("tfSummamoms1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSummamoms2", DbType="Money")]
		public System.Nullable<decimal> tfSummamoms2
		{
			get
			{
				return this._tfSummamoms2;
			}
			set
			{
				if ((this._tfSummamoms2 != value))
				{
					this.SendPropertyChanging();
					this._tfSummamoms2 = value;
					this.SendPropertyChanged("tfSummamoms2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSummamoms3", DbType="Money")]
		public System.Nullable<decimal> tfSummamoms3
		{
			get
			{
				return this._tfSummamoms3;
			}
			set
			{
				if ((this._tfSummamoms3 != value))
				{
					this.SendPropertyChanging();
					this._tfSummamoms3 = value;
					this.SendPropertyChanged("tfSummamoms3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMomskontonr1", DbType="SmallInt")]
		public System.Nullable<short> tfMomskontonr1
		{
			get
			{
				return this._tfMomskontonr1;
			}
			set
			{
				if ((this._tfMomskontonr1 != value))
				{
					this.SendPropertyChanging();
					this._tfMomskontonr1 = value;
					this.SendPropertyChanged("tfMomskontonr1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMomskontonr2", DbType="SmallInt")]
		public System.Nullable<short> tfMomskontonr2
		{
			get
			{
				return this._tfMomskontonr2;
			}
			set
			{
				if ((this._tfMomskontonr2 != value))
				{
					this.SendPropertyChanging();
					this._tfMomskontonr2 = value;
					this.SendPropertyChanged("tfMomskontonr2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMomskontonr3", DbType="SmallInt")]
		public System.Nullable<short> tfMomskontonr3
		{
			get
			{
				return this._tfMomskontonr3;
			}
			set
			{
				if ((this._tfMomskontonr3 != value))
				{
					this.SendPropertyChanging();
					this._tfMomskontonr3 = value;
					this.SendPropertyChanged("tfMomskontonr3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMomssats1", DbType="Real")]
		public System.Nullable<float> tfMomssats1
		{
			get
			{
				return this._tfMomssats1;
			}
			set
			{
				// Float comparison has one odd case: NaN never equals itself, so assigning NaN to
				// a field that already holds NaN raises both events every time. Any other repeated
				// value is filtered out as usual.
				if ((this._tfMomssats1 != value))
				{
					this.SendPropertyChanging();
					this._tfMomssats1 = value;
					this.SendPropertyChanged("tfMomssats1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMomssats2", DbType="Real")]
		public System.Nullable<float> tfMomssats2
		{
			get
			{
				return this._tfMomssats2;
			}
			set
			{
				if ((this._tfMomssats2 != value))
				{
					this.SendPropertyChanging();
					this._tfMomssats2 = value;
					this.SendPropertyChanged("tfMomssats2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMomssats3", DbType="Real")]
		public System.Nullable<float> tfMomssats3
		{
			get
			{
				return this._tfMomssats3;
			}
			set
			{
				if ((this._tfMomssats3 != value))
				{
					this.SendPropertyChanging();
					this._tfMomssats3 = value;
					this.SendPropertyChanged("tfMomssats3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfProjektNr", DbType="Int")]
		public System.Nullable<int> tfProjektNr
		{
			get
			{
				return this._tfProjektNr;
			}
			set
			{
				if ((this._tfProjektNr != value))
				{
					this.SendPropertyChanging();
					this._tfProjektNr = value;
					this.SendPropertyChanged("tfProjektNr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSlutbetald", DbType="Bit NOT NULL")]
		public bool tfSlutbetald
		{
			get
			{
				return this._tfSlutbetald;
			}
			set
			{
				if ((this._tfSlutbetald != value))
				{
					this.SendPropertyChanging();
					this._tfSlutbetald = value;
					this.SendPropertyChanged("tfSlutbetald");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfUtredning", DbType="Bit NOT NULL")]
		public bool tfUtredning
		{
			get
			{
				return this._tfUtredning;
			}
			set
			{
				if ((this._tfUtredning != value))
				{
					this.SendPropertyChanging();
					this._tfUtredning = value;
					this.SendPropertyChanged("tfUtredning");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfUtredSattAvAnv", DbType="NVarChar(20)")]
		public string tfUtredSattAvAnv
		{
			get
			{
				return this._tfUtredSattAvAnv;
			}
			set
			{
				if ((this._tfUtredSattAvAnv != value))
				{
					this.SendPropertyChanging();
					this._tfUtredSattAvAnv = value;
					this.SendPropertyChanged("tfUtredSattAvAnv");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInkassoKostnaderInkl", DbType="Money")]
		public System.Nullable<decimal> tfInkassoKostnaderInkl
		{
			get
			{
				return this._tfInkassoKostnaderInkl;
			}
			set
			{
				if ((this._tfInkassoKostnaderInkl != value))
				{
					this.SendPropertyChanging();
					this._tfInkassoKostnaderInkl = value;
					this.SendPropertyChanged("tfInkassoKostnaderInkl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInkassoMoms", DbType="Money")]
		public System.Nullable<decimal> tfInkassoMoms
		{
			get
			{
				return this._tfInkassoMoms;
			}
			set
			{
				if ((this._tfInkassoMoms != value))
				{
					this.SendPropertyChanging();
					this._tfInkassoMoms = value;
					this.SendPropertyChanged("tfInkassoMoms");
				}
			}
		}
		
		/// <summary>
		/// Paired with tfFakturaNr as the key. While object tracking is on, the DataContext's
		/// identity cache looks entities up by both values, so a query that returns an already
		/// tracked pair gives back the existing object instead of a fresh copy.
		/// </summary>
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
					this.SendPropertyChanging();
					this._tfFtgID = value;
					this.SendPropertyChanged("tfFtgID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInternDebDatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfInternDebDatum
		{
			get
			{
				return this._tfInternDebDatum;
			}
			set
			{
				if ((this._tfInternDebDatum != value))
				{
					this.SendPropertyChanging();
					this._tfInternDebDatum = value;
					this.SendPropertyChanged("tfInternDebDatum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAvtal", DbType="Bit NOT NULL")]
		public bool tfAvtal
		{
			get
			{
				return this._tfAvtal;
			}
			set
			{
				if ((this._tfAvtal != value))
				{
					this.SendPropertyChanging();
					this._tfAvtal = value;
					this.SendPropertyChanged("tfAvtal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAvtalsTyp", DbType="SmallInt")]
		public System.Nullable<short> tfAvtalsTyp
		{
			get
			{
				return this._tfAvtalsTyp;
			}
			set
			{
				if ((this._tfAvtalsTyp != value))
				{
					this.SendPropertyChanging();
					this._tfAvtalsTyp = value;
					this.SendPropertyChanged("tfAvtalsTyp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfeBrevID", DbType="Int")]
		public System.Nullable<int> tfeBrevID
		{
			get
			{
				return this._tfeBrevID;
			}
			set
			{
				if ((this._tfeBrevID != value))
				{
					this.SendPropertyChanging();
					this._tfeBrevID = value;
					this.SendPropertyChanged("tfeBrevID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSummaNetto", DbType="Money")]
		public System.Nullable<decimal> tfSummaNetto
		{
			get
			{
				return this._tfSummaNetto;
			}
			set
			{
				if ((this._tfSummaNetto != value))
				{
					this.SendPropertyChanging();
					this._tfSummaNetto = value;
					this.SendPropertyChanged("tfSummaNetto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFaktExp", DbType="NVarChar(15)")]
		public string tfFaktExp
		{
			get
			{
				return this._tfFaktExp;
			}
			set
			{
				if ((this._tfFaktExp != value))
				{
					this.SendPropertyChanging();
					this._tfFaktExp = value;
					this.SendPropertyChanged("tfFaktExp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMeddelandeKund", DbType="NVarChar(255)")]
		public string tfMeddelandeKund
		{
			get
			{
				return this._tfMeddelandeKund;
			}
			set
			{
				if ((this._tfMeddelandeKund != value))
				{
					this.SendPropertyChanging();
					this._tfMeddelandeKund = value;
					this.SendPropertyChanged("tfMeddelandeKund");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAutogiro", DbType="Bit NOT NULL")]
		public bool tfAutogiro
		{
			get
			{
				return this._tfAutogiro;
			}
			set
			{
				if ((this._tfAutogiro != value))
				{
					this.SendPropertyChanging();
					this._tfAutogiro = value;
					this.SendPropertyChanged("tfAutogiro");
				}
			}
		}
		
		/// <summary>
		/// Because the column is NOT NULL, an instance whose value was never set writes 0 here, not
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAntalFoljesedlar", DbType="SmallInt NOT NULL")]
		public short tfAntalFoljesedlar
		{
			get
			{
				return this._tfAntalFoljesedlar;
			}
			set
			{
				if ((this._tfAntalFoljesedlar != value))
				{
					this.SendPropertyChanging();
					this._tfAntalFoljesedlar = value;
					this.SendPropertyChanged("tfAntalFoljesedlar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSkickadEpost", DbType="NVarChar(100)")]
		public string tfSkickadEpost
		{
			get
			{
				return this._tfSkickadEpost;
			}
			set
			{
				if ((this._tfSkickadEpost != value))
				{
					this.SendPropertyChanging();
					this._tfSkickadEpost = value;
					this.SendPropertyChanged("tfSkickadEpost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSkickadDatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfSkickadDatum
		{
			get
			{
				return this._tfSkickadDatum;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind, so assigning the same moment
				// with a different Kind counts as unchanged and raises nothing.
				if ((this._tfSkickadDatum != value))
				{
					this.SendPropertyChanging();
					this._tfSkickadDatum = value;
					this.SendPropertyChanged("tfSkickadDatum");
				}
			}
		}
		
		/// <summary>
		/// Always raised with the shared empty-named args, before the field changes. A DataContext
		/// subscribes here once it starts tracking the entity.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field changes and carries the property name, which is what bound
		/// controls and other observers match on.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected virtual so a subclass can run code before every change. It always passes the
		/// static args, so an override can't learn the property name from them.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// The event field is null when there are no subscribers, and this check keeps the
			// invocation from throwing NullReferenceException.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Runs only after the field has been written, so a handler that reads the property sees
		/// the new value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new PropertyChangedEventArgs is allocated for each change, unlike the shared
				// args used for PropertyChanging.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
