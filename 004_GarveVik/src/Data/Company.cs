/*
 * Maps one row of the regEgnaUppgifter table to the LINQ to SQL entity Company, with one public
 * property and one private backing field per column. Every setter runs the same sequence: compare
 * with the stored value, call the property's Changing hook, raise PropertyChanging, write the
 * field, raise PropertyChanged with the property name, then call the Changed hook. A DataContext
 * that tracks a Company listens to these two events to learn which objects were modified before it
 * builds update statements. The partial hook methods let code elsewhere in the partial class check
 * or react to one property without editing the setters.
 */
namespace GarveVik.Data {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="regEgnaUppgifter")]
	internal partial class Company : INotifyPropertyChanging, INotifyPropertyChanged {
		/// <summary>
		/// One args object is shared by every PropertyChanging raised from any Company instance, so
		/// no allocation happens before a write. Because its property name is empty, a listener
		/// learns only that this object is about to change, not which member. Anything that needs
		/// the name must wait for PropertyChanged, which carries it. Sharing is harmless because
		/// the args object exposes no way to alter its name after construction.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Backing field for the primary key. A new instance starts at 0, and the mapping does not
		/// mark the column as generated by the database, so whatever value this field holds at
		/// insert time is the key that gets written.
		/// </summary>
		private int _tfID;

		/// <summary>
		/// Starts null on a new instance, which suits the nullable NVarChar(50) column. When LINQ
		/// to SQL loads a row it writes the Storage field named in the column attribute directly,
		/// so loading raises neither the change events nor the partial hooks.
		/// </summary>
		private string _tfNamn;

		private string _tfNamn2;

		private string _tfOrgNr;

		private string _tfAdress1A;

		private string _tfAdress1B;

		private string _tfPostNr1;

		private string _tfOrt1;

		private string _tfAdress2A;

		private string _tfAdress2B;

		private string _tfPostNr2;

		private string _tfOrt2;

		private string _tfTelefon;

		private string _tfFax;

		private string _tfMobil;

		private string _tfEpost;

		private string _tfHemsida;

		private string _tfPostgiro;

		private string _tfBankgiro;

		private string _tfBankkonto;

		private string _tfMvsNr;

		private string _tfBild;

		private string _tfBildText;

		/// <summary>
		/// Nullable&lt;int&gt; lets a NULL in the Int column come back as null rather than being
		/// forced to 0. Callers must test HasValue or use GetValueOrDefault(), which returns 0 for
		/// null.
		/// </summary>
		private System.Nullable<int> _tfBakFarg;

		private System.Nullable<int> _tfFraktsedelMinNr;

		private System.Nullable<int> _tfFraktsedelMaxNr;

		private System.Nullable<int> _tfFraktsedelSenasteNr;

		/// <summary>
		/// Nullable&lt;short&gt; matches the SmallInt column. The C# short range of -32768 to 32767
		/// equals the SmallInt range, so every value this field can hold fits the column.
		/// </summary>
		private System.Nullable<short> _tfFraktsedelFilTyp;

		private string _tfFraktsedelSokvag;

		private string _tfFakturaInfo;

		/// <summary>
		/// A plain bool, because the Bit column is NOT NULL. A new instance starts false, and false
		/// is what an insert writes unless the property is set first.
		/// </summary>
		private bool _tfProvision;

		private System.Nullable<short> _tfSaljbarEfterDagnr;

		private string _tfKundBetalningsvillkor;

		private string _tfKundLevSatt;

		private string _tfKundLevVillkor;

		private string _tfKundRabattKod;

		private string _tfKundPrislisteKod;

		private string _tfArtGruppKod;

		private string _tfArtEnhetsKod;

		private string _tfArtRabattKod;

		private string _tfArtKontKod;

		private string _tfArtLevKod;

		private bool _tfArtAngeFarg;

		private bool _tfArtAngeStorlek;

		private string _tfArtProvisionsKod;

		private bool _tfKanSankaPris;

		/// <summary>
		/// Nullable&lt;float&gt; mirrors the single-precision SQL Real column. A value such as 8.5
		/// is held exactly, but 0.1 is only approximated: widened to double, 0.1f reads about
		/// 0.100000001490116. Exact comparisons against decimal or double literals can therefore
		/// fail.
		/// </summary>
		private System.Nullable<float> _tfKravRanta;

		private string _tfKravText1;

		private string _tfKravText2;

		private string _tfInkassoText;

		private System.Nullable<short> _tfKravIntervall;

		/// <summary>
		/// Nullable&lt;decimal&gt; mirrors a Money column. Money keeps four decimal places, so a
		/// decimal with more places, such as 12.34567, cannot keep its fifth digit once stored.
		/// </summary>
		private System.Nullable<decimal> _tfKravAvg;

		private System.Nullable<decimal> _tfInkassoAvg;

		private bool _tfFarGeRabatt;

		private System.Nullable<decimal> _tfExpedAvg;

		private string _tfOrderText;

		private string _tfOffertText;

		private string _tfFoljesedelsText;

		private System.Nullable<short> _tfAntalFakturaKopior;

		private string _tfFakturaDatabas;

		private System.Nullable<short> _tfFakturaLoggoStatus;

		private System.Nullable<short> _tfAntalForstaPaminDgr;

		private System.Nullable<int> _tfSaljbarStatus;

		private System.Nullable<float> _tfSaljledarProvision;

		private string _tfInkassoKonto;

		private string _tfDatabas;

		private string _tfBestText;

		private System.Nullable<float> _tfPrisPalagg;

		private System.Nullable<float> _tfMaxRabatt;

		private System.Nullable<float> _tfSemErs;

		private System.Nullable<float> _tfSocKost;

		private System.Nullable<float> _tfVinstfaktor;

		private string _tfStandardRef;

		private System.Nullable<int> _tfStartNrOrder;

		private System.Nullable<int> _tfStartNrFoljesedel;

		private System.Nullable<int> _tfStartNrFaktura;

		private System.Nullable<short> _tfTidUtloggning;

		private string _tfExtraFakturaInfo;

		private string _tfKvittohuvud;

		private string _tfKvittofot;

		private string _tfHyreskontraktsvillkor;

		private string _tfIBAN;

		private string _tfSWIFT;

		private bool _tfFskatt;

		/// <summary>
		/// A new instance holds null here, but the column is declared NOT NULL, so this property
		/// must be given a value before the object is inserted. Otherwise the insert is rejected by
		/// the database.
		/// </summary>
		private string _tfLandkod;

		private string _tfBankgiro2;

		private string _tfBankgiro3;

		private string _tfBankgiro4;

		#region Extensibility Method Definitions
		partial void OnLoaded();
		/// <summary>
		/// Called from the constructor only. LINQ to SQL also goes through the parameterless
		/// constructor when it materializes rows, and it fills the storage fields afterwards, so
		/// code in this hook sees default values rather than loaded column values.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Each Changing hook receives the incoming value before anything is written or raised. An
		/// implementation can inspect the value or throw to block the assignment, and throwing here
		/// leaves both the field and any tracking DataContext untouched.
		/// </summary>
		partial void OntfIDChanging(int value);
		/// <summary>
		/// Each Changed hook runs last, after the field holds the new value and PropertyChanged has
		/// gone out, so it sees the final state. An unimplemented partial method and every call to
		/// it vanish, so these hooks cost nothing until a body is written.
		/// </summary>
		partial void OntfIDChanged();
		partial void OntfNamnChanging(string value);
		partial void OntfNamnChanged();
		partial void OntfNamn2Changing(string value);
		partial void OntfNamn2Changed();
		partial void OntfOrgNrChanging(string value);
		partial void OntfOrgNrChanged();
		partial void OntfAdress1AChanging(string value);
		partial void OntfAdress1AChanged();
		partial void OntfAdress1BChanging(string value);
		partial void OntfAdress1BChanged();
		partial void OntfPostNr1Changing(string value);
		partial void OntfPostNr1Changed();
		partial void OntfOrt1Changing(string value);
		partial void OntfOrt1Changed();
		partial void OntfAdress2AChanging(string value);
		partial void OntfAdress2AChanged();
		partial void OntfAdress2BChanging(string value);
		partial void OntfAdress2BChanged();
		partial void OntfPostNr2Changing(string value);
		partial void OntfPostNr2Changed();
		partial void OntfOrt2Changing(string value);
		partial void OntfOrt2Changed();
		partial void OntfTelefonChanging(string value);
		partial void OntfTelefonChanged();
		partial void OntfFaxChanging(string value);
		partial void OntfFaxChanged();
		partial void OntfMobilChanging(string value);
		partial void OntfMobilChanged();
		partial void OntfEpostChanging(string value);
		partial void OntfEpostChanged();
		partial void OntfHemsidaChanging(string value);
		partial void OntfHemsidaChanged();
		partial void OntfPostgiroChanging(string value);
		partial void OntfPostgiroChanged();
		partial void OntfBankgiroChanging(string value);
		partial void OntfBankgiroChanged();
		partial void OntfBankkontoChanging(string value);
		partial void OntfBankkontoChanged();
		partial void OntfMvsNrChanging(string value);
		partial void OntfMvsNrChanged();
		partial void OntfBildChanging(string value);
		partial void OntfBildChanged();
		partial void OntfBildTextChanging(string value);
		partial void OntfBildTextChanged();
		partial void OntfBakFargChanging(System.Nullable<int> value);
		partial void OntfBakFargChanged();
		partial void OntfFraktsedelMinNrChanging(System.Nullable<int> value);
		partial void OntfFraktsedelMinNrChanged();
		partial void OntfFraktsedelMaxNrChanging(System.Nullable<int> value);
		partial void OntfFraktsedelMaxNrChanged();
		partial void OntfFraktsedelSenasteNrChanging(System.Nullable<int> value);
		partial void OntfFraktsedelSenasteNrChanged();
		partial void OntfFraktsedelFilTypChanging(System.Nullable<short> value);
		partial void OntfFraktsedelFilTypChanged();
		partial void OntfFraktsedelSokvagChanging(string value);
		partial void OntfFraktsedelSokvagChanged();
		partial void OntfFakturaInfoChanging(string value);
		partial void OntfFakturaInfoChanged();
		partial void OntfProvisionChanging(bool value);
		partial void OntfProvisionChanged();
		partial void OntfSaljbarEfterDagnrChanging(System.Nullable<short> value);
		partial void OntfSaljbarEfterDagnrChanged();
		partial void OntfKundBetalningsvillkorChanging(string value);
		partial void OntfKundBetalningsvillkorChanged();
		partial void OntfKundLevSattChanging(string value);
		partial void OntfKundLevSattChanged();
		partial void OntfKundLevVillkorChanging(string value);
		partial void OntfKundLevVillkorChanged();
		partial void OntfKundRabattKodChanging(string value);
		partial void OntfKundRabattKodChanged();
		partial void OntfKundPrislisteKodChanging(string value);
		partial void OntfKundPrislisteKodChanged();
		partial void OntfArtGruppKodChanging(string value);
		partial void OntfArtGruppKodChanged();
		partial void OntfArtEnhetsKodChanging(string value);
		partial void OntfArtEnhetsKodChanged();
		partial void OntfArtRabattKodChanging(string value);
		partial void OntfArtRabattKodChanged();
		partial void OntfArtKontKodChanging(string value);
		partial void OntfArtKontKodChanged();
		partial void OntfArtLevKodChanging(string value);
		partial void OntfArtLevKodChanged();
		partial void OntfArtAngeFargChanging(bool value);
		partial void OntfArtAngeFargChanged();
		partial void OntfArtAngeStorlekChanging(bool value);
		partial void OntfArtAngeStorlekChanged();
		partial void OntfArtProvisionsKodChanging(string value);
		partial void OntfArtProvisionsKodChanged();
		partial void OntfKanSankaPrisChanging(bool value);
		partial void OntfKanSankaPrisChanged();
		partial void OntfKravRantaChanging(System.Nullable<float> value);
		partial void OntfKravRantaChanged();
		partial void OntfKravText1Changing(string value);
		partial void OntfKravText1Changed();
		partial void OntfKravText2Changing(string value);
		partial void OntfKravText2Changed();
		partial void OntfInkassoTextChanging(string value);
		partial void OntfInkassoTextChanged();
		partial void OntfKravIntervallChanging(System.Nullable<short> value);
		partial void OntfKravIntervallChanged();
		partial void OntfKravAvgChanging(System.Nullable<decimal> value);
		partial void OntfKravAvgChanged();
		partial void OntfInkassoAvgChanging(System.Nullable<decimal> value);
		partial void OntfInkassoAvgChanged();
		partial void OntfFarGeRabattChanging(bool value);
		partial void OntfFarGeRabattChanged();
		partial void OntfExpedAvgChanging(System.Nullable<decimal> value);
		partial void OntfExpedAvgChanged();
		partial void OntfOrderTextChanging(string value);
		partial void OntfOrderTextChanged();
		partial void OntfOffertTextChanging(string value);
		partial void OntfOffertTextChanged();
		partial void OntfFoljesedelsTextChanging(string value);
		partial void OntfFoljesedelsTextChanged();
		partial void OntfAntalFakturaKopiorChanging(System.Nullable<short> value);
		partial void OntfAntalFakturaKopiorChanged();
		partial void OntfFakturaDatabasChanging(string value);
		partial void OntfFakturaDatabasChanged();
		partial void OntfFakturaLoggoStatusChanging(System.Nullable<short> value);
		partial void OntfFakturaLoggoStatusChanged();
		partial void OntfAntalForstaPaminDgrChanging(System.Nullable<short> value);
		partial void OntfAntalForstaPaminDgrChanged();
		partial void OntfSaljbarStatusChanging(System.Nullable<int> value);
		partial void OntfSaljbarStatusChanged();
		partial void OntfSaljledarProvisionChanging(System.Nullable<float> value);
		partial void OntfSaljledarProvisionChanged();
		partial void OntfInkassoKontoChanging(string value);
		partial void OntfInkassoKontoChanged();
		partial void OntfDatabasChanging(string value);
		partial void OntfDatabasChanged();
		partial void OntfBestTextChanging(string value);
		partial void OntfBestTextChanged();
		partial void OntfPrisPalaggChanging(System.Nullable<float> value);
		partial void OntfPrisPalaggChanged();
		partial void OntfMaxRabattChanging(System.Nullable<float> value);
		partial void OntfMaxRabattChanged();
		partial void OntfSemErsChanging(System.Nullable<float> value);
		partial void OntfSemErsChanged();
		partial void OntfSocKostChanging(System.Nullable<float> value);
		partial void OntfSocKostChanged();
		partial void OntfVinstfaktorChanging(System.Nullable<float> value);
		partial void OntfVinstfaktorChanged();
		partial void OntfStandardRefChanging(string value);
		partial void OntfStandardRefChanged();
		partial void OntfStartNrOrderChanging(System.Nullable<int> value);
		partial void OntfStartNrOrderChanged();
		partial void OntfStartNrFoljesedelChanging(System.Nullable<int> value);
		partial void OntfStartNrFoljesedelChanged();
		partial void OntfStartNrFakturaChanging(System.Nullable<int> value);
		partial void OntfStartNrFakturaChanged();
		partial void OntfTidUtloggningChanging(System.Nullable<short> value);
		partial void OntfTidUtloggningChanged();
		partial void OntfExtraFakturaInfoChanging(string value);
		partial void OntfExtraFakturaInfoChanged();
		partial void OntfKvittohuvudChanging(string value);
		partial void OntfKvittohuvudChanged();
		partial void OntfKvittofotChanging(string value);
		partial void OntfKvittofotChanged();
		partial void OntfHyreskontraktsvillkorChanging(string value);
		partial void OntfHyreskontraktsvillkorChanged();
		partial void OntfIBANChanging(string value);
		partial void OntfIBANChanged();
		partial void OntfSWIFTChanging(string value);
		partial void OntfSWIFTChanged();
		partial void OntfFskattChanging(bool value);
		partial void OntfFskattChanged();
		partial void OntfLandkodChanging(string value);
		partial void OntfLandkodChanged();
		partial void OntfBankgiro2Changing(string value);
		partial void OntfBankgiro2Changed();
		partial void OntfBankgiro3Changing(string value);
		partial void OntfBankgiro3Changed();
		partial void OntfBankgiro4Changing(string value);
		partial void OntfBankgiro4Changed();
		#endregion

		/// <summary>
		/// Leaves every field at its default (0, false or null) and then runs OnCreated, which is
		/// the place for starting values. Assignments made there through the properties go through
		/// the full setter sequence, but the events have no subscribers yet at that point.
		/// </summary>
		public Company() {
			OnCreated();
		}

		/// <summary>
		/// The only identity member of the entity. LINQ to SQL refuses a change to the identity of
		/// an object it already tracks and reports this when changes are submitted, so assign tfID
		/// only on instances that have not been attached or loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfID {
			get {
				return this._tfID;
			}
			set {
				// The equality guard makes repeat assignments free: setting 5 over 5 raises no
				// events, calls no hooks and does not mark the object as modified. Only a real
				// change reaches the rest of the sequence.
				if ((this._tfID != value)) {
					this.OntfIDChanging(value);
					// PropertyChanging must fire before the field is overwritten, because a
					// tracking DataContext uses it to capture the object's current values as
					// originals. If it were raised after the write, the new value would be
					// recorded as the original and the update would find nothing to send.
					this.SendPropertyChanging();
					// The write sits between the two events, so a PropertyChanging listener still
					// reads the old value through the getter and a PropertyChanged listener reads
					// the new one.
					this._tfID = value;
					// The name passed here must match the property name exactly. Bindings and
					// listeners that filter by name ignore an event whose string differs, for
					// example after a rename that skipped this literal.
					this.SendPropertyChanged("tfID");
					this.OntfIDChanged();
				}
			}
		}

		/// <summary>
		/// No UpdateCheck is set, so the default applies. With no version column mapped, an update
		/// puts this column's original value into its WHERE clause. If another user changed the row
		/// in the meantime, no row matches and SubmitChanges reports a change conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfNamn", DbType="NVarChar(50)")]
		public string tfNamn {
			get {
				return this._tfNamn;
			}
			set {
				// String inequality compares contents, not references. A different string instance
				// with the same characters is ignored, while null and the empty string count as
				// different, so replacing null with "" raises both events and marks the object
				// modified.
				if ((this._tfNamn != value)) {
					this.OntfNamnChanging(value);
					this.SendPropertyChanging();
					this._tfNamn = value;
					this.SendPropertyChanged("tfNamn");
					this.OntfNamnChanged();
				}
			}
		}

		/// <summary>
		/// Same shape as tfNamn. The setter does not trim or limit the string, so whitespace and
		/// length pass through unchanged to the NVarChar(50) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfNamn2", DbType="NVarChar(50)")]
		public string tfNamn2 {
			get {
				return this._tfNamn2;
			}
			set {
				if ((this._tfNamn2 != value)) {
					this.OntfNamn2Changing(value);
					this.SendPropertyChanging();
					this._tfNamn2 = value;
					this.SendPropertyChanged("tfNamn2");
					this.OntfNamn2Changed();
				}
			}
		}

		/// <summary>
		/// Nothing here checks length or format. A string longer than 11 characters is accepted by
		/// the setter and only refused when the database receives it at submit time, which makes
		/// the whole submit fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfOrgNr", DbType="NVarChar(11)")]
		public string tfOrgNr {
			get {
				return this._tfOrgNr;
			}
			set {
				if ((this._tfOrgNr != value)) {
					this.OntfOrgNrChanging(value);
					this.SendPropertyChanging();
					this._tfOrgNr = value;
					this.SendPropertyChanged("tfOrgNr");
					this.OntfOrgNrChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAdress1A", DbType="NVarChar(50)")]
		public string tfAdress1A {
			get {
				return this._tfAdress1A;
			}
			set {
				if ((this._tfAdress1A != value)) {
					this.OntfAdress1AChanging(value);
					this.SendPropertyChanging();
					this._tfAdress1A = value;
					this.SendPropertyChanged("tfAdress1A");
					this.OntfAdress1AChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAdress1B", DbType="NVarChar(50)")]
		public string tfAdress1B {
			get {
				return this._tfAdress1B;
			}
			set {
				if ((this._tfAdress1B != value)) {
					this.OntfAdress1BChanging(value);
					this.SendPropertyChanging();
					this._tfAdress1B = value;
					this.SendPropertyChanged("tfAdress1B");
					this.OntfAdress1BChanged();
				}
			}
		}

		/// <summary>
		/// The column holds at most 6 characters. A seven-character value such as "123 456" with an
		/// extra character passes the setter and fails only at submit, so callers that build this
		/// value should limit it first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfPostNr1", DbType="NVarChar(6)")]
		public string tfPostNr1 {
			get {
				return this._tfPostNr1;
			}
			set {
				if ((this._tfPostNr1 != value)) {
					this.OntfPostNr1Changing(value);
					this.SendPropertyChanging();
					this._tfPostNr1 = value;
					this.SendPropertyChanged("tfPostNr1");
					this.OntfPostNr1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfOrt1", DbType="NVarChar(30)")]
		public string tfOrt1 {
			get {
				return this._tfOrt1;
			}
			set {
				if ((this._tfOrt1 != value)) {
					this.OntfOrt1Changing(value);
					this.SendPropertyChanging();
					this._tfOrt1 = value;
					this.SendPropertyChanged("tfOrt1");
					this.OntfOrt1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAdress2A", DbType="NVarChar(50)")]
		public string tfAdress2A {
			get {
				return this._tfAdress2A;
			}
			set {
				if ((this._tfAdress2A != value)) {
					this.OntfAdress2AChanging(value);
					this.SendPropertyChanging();
					this._tfAdress2A = value;
					this.SendPropertyChanged("tfAdress2A");
					this.OntfAdress2AChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAdress2B", DbType="NVarChar(50)")]
		public string tfAdress2B {
			get {
				return this._tfAdress2B;
			}
			set {
				if ((this._tfAdress2B != value)) {
					this.OntfAdress2BChanging(value);
					this.SendPropertyChanging();
					this._tfAdress2B = value;
					this.SendPropertyChanged("tfAdress2B");
					this.OntfAdress2BChanged();
				}
			}
		}

		/// <summary>
		/// Second-address postal field, with the same 6-character limit as tfPostNr1. The two
		/// address groups are stored independently; nothing here copies or compares one to the
		/// other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfPostNr2", DbType="NVarChar(6)")]
		public string tfPostNr2 {
			get {
				return this._tfPostNr2;
			}
			set {
				if ((this._tfPostNr2 != value)) {
					this.OntfPostNr2Changing(value);
					this.SendPropertyChanging();
					this._tfPostNr2 = value;
					this.SendPropertyChanged("tfPostNr2");
					this.OntfPostNr2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfOrt2", DbType="NVarChar(30)")]
		public string tfOrt2 {
			get {
				return this._tfOrt2;
			}
			set {
				if ((this._tfOrt2 != value)) {
					this.OntfOrt2Changing(value);
					this.SendPropertyChanging();
					this._tfOrt2 = value;
					this.SendPropertyChanged("tfOrt2");
					this.OntfOrt2Changed();
				}
			}
		}

		/// <summary>
		/// NVarChar(20), unchecked by the setter. The fields tfFax and tfMobil below share the same
		/// limit and the same lack of format checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfTelefon", DbType="NVarChar(20)")]
		public string tfTelefon {
			get {
				return this._tfTelefon;
			}
			set {
				if ((this._tfTelefon != value)) {
					this.OntfTelefonChanging(value);
					this.SendPropertyChanging();
					this._tfTelefon = value;
					this.SendPropertyChanged("tfTelefon");
					this.OntfTelefonChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFax", DbType="NVarChar(20)")]
		public string tfFax {
			get {
				return this._tfFax;
			}
			set {
				if ((this._tfFax != value)) {
					this.OntfFaxChanging(value);
					this.SendPropertyChanging();
					this._tfFax = value;
					this.SendPropertyChanged("tfFax");
					this.OntfFaxChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMobil", DbType="NVarChar(20)")]
		public string tfMobil {
			get {
				return this._tfMobil;
			}
			set {
				if ((this._tfMobil != value)) {
					this.OntfMobilChanging(value);
					this.SendPropertyChanging();
					this._tfMobil = value;
					this.SendPropertyChanged("tfMobil");
					this.OntfMobilChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfEpost", DbType="NVarChar(50)")]
		public string tfEpost {
			get {
				return this._tfEpost;
			}
			set {
				if ((this._tfEpost != value)) {
					this.OntfEpostChanging(value);
					this.SendPropertyChanging();
					this._tfEpost = value;
					this.SendPropertyChanged("tfEpost");
					this.OntfEpostChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfHemsida", DbType="NVarChar(50)")]
		public string tfHemsida {
			get {
				return this._tfHemsida;
			}
			set {
				if ((this._tfHemsida != value)) {
					this.OntfHemsidaChanging(value);
					this.SendPropertyChanging();
					this._tfHemsida = value;
					this.SendPropertyChanged("tfHemsida");
					this.OntfHemsidaChanged();
				}
			}
		}

		/// <summary>
		/// NVarChar(15), like tfBankgiro and tfBankgiro2 to tfBankgiro4. Each is stored as text, so
		/// leading zeros or separators in the value survive exactly as assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfPostgiro", DbType="NVarChar(15)")]
		public string tfPostgiro {
			get {
				return this._tfPostgiro;
			}
			set {
				if ((this._tfPostgiro != value)) {
					this.OntfPostgiroChanging(value);
					this.SendPropertyChanging();
					this._tfPostgiro = value;
					this.SendPropertyChanged("tfPostgiro");
					this.OntfPostgiroChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBankgiro", DbType="NVarChar(15)")]
		public string tfBankgiro {
			get {
				return this._tfBankgiro;
			}
			set {
				if ((this._tfBankgiro != value)) {
					this.OntfBankgiroChanging(value);
					this.SendPropertyChanging();
					this._tfBankgiro = value;
					this.SendPropertyChanged("tfBankgiro");
					this.OntfBankgiroChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBankkonto", DbType="NVarChar(20)")]
		public string tfBankkonto {
			get {
				return this._tfBankkonto;
			}
			set {
				if ((this._tfBankkonto != value)) {
					this.OntfBankkontoChanging(value);
					this.SendPropertyChanging();
					this._tfBankkonto = value;
					this.SendPropertyChanged("tfBankkonto");
					this.OntfBankkontoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMvsNr", DbType="NVarChar(20)")]
		public string tfMvsNr {
			get {
				return this._tfMvsNr;
			}
			set {
				if ((this._tfMvsNr != value)) {
					this.OntfMvsNrChanging(value);
					this.SendPropertyChanging();
					this._tfMvsNr = value;
					this.SendPropertyChanged("tfMvsNr");
					this.OntfMvsNrChanged();
				}
			}
		}

		/// <summary>
		/// At 255 characters, this is one of the widest plain text columns here. Like every
		/// NVarChar mapping, the setter accepts any length and only the database enforces the
		/// limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBild", DbType="NVarChar(255)")]
		public string tfBild {
			get {
				return this._tfBild;
			}
			set {
				if ((this._tfBild != value)) {
					this.OntfBildChanging(value);
					this.SendPropertyChanging();
					this._tfBild = value;
					this.SendPropertyChanged("tfBild");
					this.OntfBildChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBildText", DbType="NVarChar(50)")]
		public string tfBildText {
			get {
				return this._tfBildText;
			}
			set {
				if ((this._tfBildText != value)) {
					this.OntfBildTextChanging(value);
					this.SendPropertyChanging();
					this._tfBildText = value;
					this.SendPropertyChanged("tfBildText");
					this.OntfBildTextChanged();
				}
			}
		}

		/// <summary>
		/// Lifted nullable comparison. Null against null is equal, so nothing happens. Null against
		/// 0 differs, so clearing a 0 to null raises the events and a later submit writes NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBakFarg", DbType="Int")]
		public System.Nullable<int> tfBakFarg {
			get {
				return this._tfBakFarg;
			}
			set {
				if ((this._tfBakFarg != value)) {
					this.OntfBakFargChanging(value);
					this.SendPropertyChanging();
					this._tfBakFarg = value;
					this.SendPropertyChanged("tfBakFarg");
					this.OntfBakFargChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFraktsedelMinNr", DbType="Int")]
		public System.Nullable<int> tfFraktsedelMinNr {
			get {
				return this._tfFraktsedelMinNr;
			}
			set {
				if ((this._tfFraktsedelMinNr != value)) {
					this.OntfFraktsedelMinNrChanging(value);
					this.SendPropertyChanging();
					this._tfFraktsedelMinNr = value;
					this.SendPropertyChanged("tfFraktsedelMinNr");
					this.OntfFraktsedelMinNrChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFraktsedelMaxNr", DbType="Int")]
		public System.Nullable<int> tfFraktsedelMaxNr {
			get {
				return this._tfFraktsedelMaxNr;
			}
			set {
				if ((this._tfFraktsedelMaxNr != value)) {
					this.OntfFraktsedelMaxNrChanging(value);
					this.SendPropertyChanging();
					this._tfFraktsedelMaxNr = value;
					this.SendPropertyChanged("tfFraktsedelMaxNr");
					this.OntfFraktsedelMaxNrChanged();
				}
			}
		}

		/// <summary>
		/// Lifted arithmetic carries null through: tfFraktsedelSenasteNr + 1 on a null value yields
		/// null, not 1. Code that advances this number must therefore handle the null case before
		/// it assigns back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFraktsedelSenasteNr", DbType="Int")]
		public System.Nullable<int> tfFraktsedelSenasteNr {
			get {
				return this._tfFraktsedelSenasteNr;
			}
			set {
				if ((this._tfFraktsedelSenasteNr != value)) {
					this.OntfFraktsedelSenasteNrChanging(value);
					this.SendPropertyChanging();
					this._tfFraktsedelSenasteNr = value;
					this.SendPropertyChanged("tfFraktsedelSenasteNr");
					this.OntfFraktsedelSenasteNrChanged();
				}
			}
		}

		/// <summary>
		/// Assigning from an int needs a cast to short. In an unchecked context (short)40000 wraps
		/// to -25536, because 40000 - 65536 = -25536, so range should be checked before the cast
		/// rather than after.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFraktsedelFilTyp", DbType="SmallInt")]
		public System.Nullable<short> tfFraktsedelFilTyp {
			get {
				return this._tfFraktsedelFilTyp;
			}
			set {
				if ((this._tfFraktsedelFilTyp != value)) {
					this.OntfFraktsedelFilTypChanging(value);
					this.SendPropertyChanging();
					this._tfFraktsedelFilTyp = value;
					this.SendPropertyChanged("tfFraktsedelFilTyp");
					this.OntfFraktsedelFilTypChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFraktsedelSokvag", DbType="NVarChar(255)")]
		public string tfFraktsedelSokvag {
			get {
				return this._tfFraktsedelSokvag;
			}
			set {
				if ((this._tfFraktsedelSokvag != value)) {
					this.OntfFraktsedelSokvagChanging(value);
					this.SendPropertyChanging();
					this._tfFraktsedelSokvag = value;
					this.SendPropertyChanged("tfFraktsedelSokvag");
					this.OntfFraktsedelSokvagChanged();
				}
			}
		}

		/// <summary>
		/// The limit here is 250 characters, not the 255 used by several neighbouring text columns.
		/// Code that shares one length check across these fields must use the smaller figure for
		/// this one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturaInfo", DbType="NVarChar(250)")]
		public string tfFakturaInfo {
			get {
				return this._tfFakturaInfo;
			}
			set {
				if ((this._tfFakturaInfo != value)) {
					this.OntfFakturaInfoChanging(value);
					this.SendPropertyChanging();
					this._tfFakturaInfo = value;
					this.SendPropertyChanged("tfFakturaInfo");
					this.OntfFakturaInfoChanged();
				}
			}
		}

		/// <summary>
		/// Bit NOT NULL maps to a non-nullable bool. A loaded row can never produce null here, and
		/// a new instance inserts false unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfProvision", DbType="Bit NOT NULL")]
		public bool tfProvision {
			get {
				return this._tfProvision;
			}
			set {
				if ((this._tfProvision != value)) {
					this.OntfProvisionChanging(value);
					this.SendPropertyChanging();
					this._tfProvision = value;
					this.SendPropertyChanged("tfProvision");
					this.OntfProvisionChanged();
				}
			}
		}

		/// <summary>
		/// Nullable short. GetValueOrDefault() turns a NULL column into 0, so a caller that needs
		/// to tell "not set" from 0 must test HasValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSaljbarEfterDagnr", DbType="SmallInt")]
		public System.Nullable<short> tfSaljbarEfterDagnr {
			get {
				return this._tfSaljbarEfterDagnr;
			}
			set {
				if ((this._tfSaljbarEfterDagnr != value)) {
					this.OntfSaljbarEfterDagnrChanging(value);
					this.SendPropertyChanging();
					this._tfSaljbarEfterDagnr = value;
					this.SendPropertyChanged("tfSaljbarEfterDagnr");
					this.OntfSaljbarEfterDagnrChanged();
				}
			}
		}

		/// <summary>
		/// This and the next three customer code columns are short NVarChar fields of 8 or 5
		/// characters. They are plain text here; nothing in this class ties them to rows of any
		/// other table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKundBetalningsvillkor", DbType="NVarChar(8)")]
		public string tfKundBetalningsvillkor {
			get {
				return this._tfKundBetalningsvillkor;
			}
			set {
				if ((this._tfKundBetalningsvillkor != value)) {
					this.OntfKundBetalningsvillkorChanging(value);
					this.SendPropertyChanging();
					this._tfKundBetalningsvillkor = value;
					this.SendPropertyChanged("tfKundBetalningsvillkor");
					this.OntfKundBetalningsvillkorChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKundLevSatt", DbType="NVarChar(8)")]
		public string tfKundLevSatt {
			get {
				return this._tfKundLevSatt;
			}
			set {
				if ((this._tfKundLevSatt != value)) {
					this.OntfKundLevSattChanging(value);
					this.SendPropertyChanging();
					this._tfKundLevSatt = value;
					this.SendPropertyChanged("tfKundLevSatt");
					this.OntfKundLevSattChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKundLevVillkor", DbType="NVarChar(8)")]
		public string tfKundLevVillkor {
			get {
				return this._tfKundLevVillkor;
			}
			set {
				if ((this._tfKundLevVillkor != value)) {
					this.OntfKundLevVillkorChanging(value);
					this.SendPropertyChanging();
					this._tfKundLevVillkor = value;
					this.SendPropertyChanged("tfKundLevVillkor");
					this.OntfKundLevVillkorChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKundRabattKod", DbType="NVarChar(5)")]
		public string tfKundRabattKod {
			get {
				return this._tfKundRabattKod;
			}
			set {
				if ((this._tfKundRabattKod != value)) {
					this.OntfKundRabattKodChanging(value);
					this.SendPropertyChanging();
					this._tfKundRabattKod = value;
					this.SendPropertyChanged("tfKundRabattKod");
					this.OntfKundRabattKodChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKundPrislisteKod", DbType="NVarChar(8)")]
		public string tfKundPrislisteKod {
			get {
				return this._tfKundPrislisteKod;
			}
			set {
				if ((this._tfKundPrislisteKod != value)) {
					this.OntfKundPrislisteKodChanging(value);
					this.SendPropertyChanging();
					this._tfKundPrislisteKod = value;
					this.SendPropertyChanged("tfKundPrislisteKod");
					this.OntfKundPrislisteKodChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtGruppKod", DbType="NVarChar(6)")]
		public string tfArtGruppKod {
			get {
				return this._tfArtGruppKod;
			}
			set {
				if ((this._tfArtGruppKod != value)) {
					this.OntfArtGruppKodChanging(value);
					this.SendPropertyChanging();
					this._tfArtGruppKod = value;
					this.SendPropertyChanged("tfArtGruppKod");
					this.OntfArtGruppKodChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtEnhetsKod", DbType="NVarChar(5)")]
		public string tfArtEnhetsKod {
			get {
				return this._tfArtEnhetsKod;
			}
			set {
				if ((this._tfArtEnhetsKod != value)) {
					this.OntfArtEnhetsKodChanging(value);
					this.SendPropertyChanging();
					this._tfArtEnhetsKod = value;
					this.SendPropertyChanged("tfArtEnhetsKod");
					this.OntfArtEnhetsKodChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtRabattKod", DbType="NVarChar(5)")]
		public string tfArtRabattKod {
			get {
				return this._tfArtRabattKod;
			}
			set {
				if ((this._tfArtRabattKod != value)) {
					this.OntfArtRabattKodChanging(value);
					this.SendPropertyChanging();
					this._tfArtRabattKod = value;
					this.SendPropertyChanged("tfArtRabattKod");
					this.OntfArtRabattKodChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtKontKod", DbType="NVarChar(6)")]
		public string tfArtKontKod {
			get {
				return this._tfArtKontKod;
			}
			set {
				if ((this._tfArtKontKod != value)) {
					this.OntfArtKontKodChanging(value);
					this.SendPropertyChanging();
					this._tfArtKontKod = value;
					this.SendPropertyChanged("tfArtKontKod");
					this.OntfArtKontKodChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtLevKod", DbType="NVarChar(20)")]
		public string tfArtLevKod {
			get {
				return this._tfArtLevKod;
			}
			set {
				if ((this._tfArtLevKod != value)) {
					this.OntfArtLevKodChanging(value);
					this.SendPropertyChanging();
					this._tfArtLevKod = value;
					this.SendPropertyChanged("tfArtLevKod");
					this.OntfArtLevKodChanged();
				}
			}
		}

		/// <summary>
		/// For bool properties the guard compares plain values: setting true when the field is
		/// already true does nothing, and only a flip from false to true or back raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtAngeFarg", DbType="Bit NOT NULL")]
		public bool tfArtAngeFarg {
			get {
				return this._tfArtAngeFarg;
			}
			set {
				if ((this._tfArtAngeFarg != value)) {
					this.OntfArtAngeFargChanging(value);
					this.SendPropertyChanging();
					this._tfArtAngeFarg = value;
					this.SendPropertyChanged("tfArtAngeFarg");
					this.OntfArtAngeFargChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtAngeStorlek", DbType="Bit NOT NULL")]
		public bool tfArtAngeStorlek {
			get {
				return this._tfArtAngeStorlek;
			}
			set {
				if ((this._tfArtAngeStorlek != value)) {
					this.OntfArtAngeStorlekChanging(value);
					this.SendPropertyChanging();
					this._tfArtAngeStorlek = value;
					this.SendPropertyChanged("tfArtAngeStorlek");
					this.OntfArtAngeStorlekChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtProvisionsKod", DbType="NVarChar(5)")]
		public string tfArtProvisionsKod {
			get {
				return this._tfArtProvisionsKod;
			}
			set {
				if ((this._tfArtProvisionsKod != value)) {
					this.OntfArtProvisionsKodChanging(value);
					this.SendPropertyChanging();
					this._tfArtProvisionsKod = value;
					this.SendPropertyChanged("tfArtProvisionsKod");
					this.OntfArtProvisionsKodChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKanSankaPris", DbType="Bit NOT NULL")]
		public bool tfKanSankaPris {
			get {
				return this._tfKanSankaPris;
			}
			set {
				if ((this._tfKanSankaPris != value)) {
					this.OntfKanSankaPrisChanging(value);
					this.SendPropertyChanging();
					this._tfKanSankaPris = value;
					this.SendPropertyChanged("tfKanSankaPris");
					this.OntfKanSankaPrisChanged();
				}
			}
		}

		/// <summary>
		/// Float inequality under lifting has one odd case: NaN is never equal to NaN. Assigning
		/// float.NaN over a stored NaN therefore passes the guard and raises both events again on
		/// every assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKravRanta", DbType="Real")]
		public System.Nullable<float> tfKravRanta {
			get {
				return this._tfKravRanta;
			}
			set {
				if ((this._tfKravRanta != value)) {
					this.OntfKravRantaChanging(value);
					this.SendPropertyChanging();
					this._tfKravRanta = value;
					this.SendPropertyChanged("tfKravRanta");
					this.OntfKravRantaChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKravText1", DbType="NVarChar(100)")]
		public string tfKravText1 {
			get {
				return this._tfKravText1;
			}
			set {
				if ((this._tfKravText1 != value)) {
					this.OntfKravText1Changing(value);
					this.SendPropertyChanging();
					this._tfKravText1 = value;
					this.SendPropertyChanged("tfKravText1");
					this.OntfKravText1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKravText2", DbType="NVarChar(100)")]
		public string tfKravText2 {
			get {
				return this._tfKravText2;
			}
			set {
				if ((this._tfKravText2 != value)) {
					this.OntfKravText2Changing(value);
					this.SendPropertyChanging();
					this._tfKravText2 = value;
					this.SendPropertyChanged("tfKravText2");
					this.OntfKravText2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInkassoText", DbType="NVarChar(100)")]
		public string tfInkassoText {
			get {
				return this._tfInkassoText;
			}
			set {
				if ((this._tfInkassoText != value)) {
					this.OntfInkassoTextChanging(value);
					this.SendPropertyChanging();
					this._tfInkassoText = value;
					this.SendPropertyChanged("tfInkassoText");
					this.OntfInkassoTextChanged();
				}
			}
		}

		/// <summary>
		/// SmallInt nullable. With a stored value of 32767, incrementing and casting back in
		/// unchecked code wraps to -32768.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKravIntervall", DbType="SmallInt")]
		public System.Nullable<short> tfKravIntervall {
			get {
				return this._tfKravIntervall;
			}
			set {
				if ((this._tfKravIntervall != value)) {
					this.OntfKravIntervallChanging(value);
					this.SendPropertyChanging();
					this._tfKravIntervall = value;
					this.SendPropertyChanged("tfKravIntervall");
					this.OntfKravIntervallChanged();
				}
			}
		}

		/// <summary>
		/// Decimal equality ignores scale, so 1.0m equals 1.00m. Assigning 1.00 over 1.0 passes no
		/// change through, and the field keeps the old scale.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKravAvg", DbType="Money")]
		public System.Nullable<decimal> tfKravAvg {
			get {
				return this._tfKravAvg;
			}
			set {
				if ((this._tfKravAvg != value)) {
					this.OntfKravAvgChanging(value);
					this.SendPropertyChanging();
					this._tfKravAvg = value;
					this.SendPropertyChanged("tfKravAvg");
					this.OntfKravAvgChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInkassoAvg", DbType="Money")]
		public System.Nullable<decimal> tfInkassoAvg {
			get {
				return this._tfInkassoAvg;
			}
			set {
				if ((this._tfInkassoAvg != value)) {
					this.OntfInkassoAvgChanging(value);
					this.SendPropertyChanging();
					this._tfInkassoAvg = value;
					this.SendPropertyChanged("tfInkassoAvg");
					this.OntfInkassoAvgChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFarGeRabatt", DbType="Bit NOT NULL")]
		public bool tfFarGeRabatt {
			get {
				return this._tfFarGeRabatt;
			}
			set {
				if ((this._tfFarGeRabatt != value)) {
					this.OntfFarGeRabattChanging(value);
					this.SendPropertyChanging();
					this._tfFarGeRabatt = value;
					this.SendPropertyChanged("tfFarGeRabatt");
					this.OntfFarGeRabattChanged();
				}
			}
		}

		/// <summary>
		/// Money also bounds magnitude: its range is about plus or minus 922 trillion, well below
		/// decimal's. A larger decimal is accepted by the setter and fails only when the database
		/// receives it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfExpedAvg", DbType="Money")]
		public System.Nullable<decimal> tfExpedAvg {
			get {
				return this._tfExpedAvg;
			}
			set {
				if ((this._tfExpedAvg != value)) {
					this.OntfExpedAvgChanging(value);
					this.SendPropertyChanging();
					this._tfExpedAvg = value;
					this.SendPropertyChanged("tfExpedAvg");
					this.OntfExpedAvgChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfOrderText", DbType="NVarChar(100)")]
		public string tfOrderText {
			get {
				return this._tfOrderText;
			}
			set {
				if ((this._tfOrderText != value)) {
					this.OntfOrderTextChanging(value);
					this.SendPropertyChanging();
					this._tfOrderText = value;
					this.SendPropertyChanged("tfOrderText");
					this.OntfOrderTextChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfOffertText", DbType="NVarChar(100)")]
		public string tfOffertText {
			get {
				return this._tfOffertText;
			}
			set {
				if ((this._tfOffertText != value)) {
					this.OntfOffertTextChanging(value);
					this.SendPropertyChanging();
					this._tfOffertText = value;
					this.SendPropertyChanged("tfOffertText");
					this.OntfOffertTextChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFoljesedelsText", DbType="NVarChar(100)")]
		public string tfFoljesedelsText {
			get {
				return this._tfFoljesedelsText;
			}
			set {
				if ((this._tfFoljesedelsText != value)) {
					this.OntfFoljesedelsTextChanging(value);
					this.SendPropertyChanging();
					this._tfFoljesedelsText = value;
					this.SendPropertyChanged("tfFoljesedelsText");
					this.OntfFoljesedelsTextChanged();
				}
			}
		}

		/// <summary>
		/// Nullable short, so null and 0 are distinct stored states. Code that reads this as a
		/// count should decide explicitly what null means instead of relying on GetValueOrDefault.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAntalFakturaKopior", DbType="SmallInt")]
		public System.Nullable<short> tfAntalFakturaKopior {
			get {
				return this._tfAntalFakturaKopior;
			}
			set {
				if ((this._tfAntalFakturaKopior != value)) {
					this.OntfAntalFakturaKopiorChanging(value);
					this.SendPropertyChanging();
					this._tfAntalFakturaKopior = value;
					this.SendPropertyChanged("tfAntalFakturaKopior");
					this.OntfAntalFakturaKopiorChanged();
				}
			}
		}

		/// <summary>
		/// Holds up to 255 characters of text. The setter stores the string as given and does
		/// nothing else with it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturaDatabas", DbType="NVarChar(255)")]
		public string tfFakturaDatabas {
			get {
				return this._tfFakturaDatabas;
			}
			set {
				if ((this._tfFakturaDatabas != value)) {
					this.OntfFakturaDatabasChanging(value);
					this.SendPropertyChanging();
					this._tfFakturaDatabas = value;
					this.SendPropertyChanged("tfFakturaDatabas");
					this.OntfFakturaDatabasChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFakturaLoggoStatus", DbType="SmallInt")]
		public System.Nullable<short> tfFakturaLoggoStatus {
			get {
				return this._tfFakturaLoggoStatus;
			}
			set {
				if ((this._tfFakturaLoggoStatus != value)) {
					this.OntfFakturaLoggoStatusChanging(value);
					this.SendPropertyChanging();
					this._tfFakturaLoggoStatus = value;
					this.SendPropertyChanged("tfFakturaLoggoStatus");
					this.OntfFakturaLoggoStatusChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAntalForstaPaminDgr", DbType="SmallInt")]
		public System.Nullable<short> tfAntalForstaPaminDgr {
			get {
				return this._tfAntalForstaPaminDgr;
			}
			set {
				if ((this._tfAntalForstaPaminDgr != value)) {
					this.OntfAntalForstaPaminDgrChanging(value);
					this.SendPropertyChanging();
					this._tfAntalForstaPaminDgr = value;
					this.SendPropertyChanged("tfAntalForstaPaminDgr");
					this.OntfAntalForstaPaminDgrChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSaljbarStatus", DbType="Int")]
		public System.Nullable<int> tfSaljbarStatus {
			get {
				return this._tfSaljbarStatus;
			}
			set {
				if ((this._tfSaljbarStatus != value)) {
					this.OntfSaljbarStatusChanging(value);
					this.SendPropertyChanging();
					this._tfSaljbarStatus = value;
					this.SendPropertyChanged("tfSaljbarStatus");
					this.OntfSaljbarStatusChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSaljledarProvision", DbType="Real")]
		public System.Nullable<float> tfSaljledarProvision {
			get {
				return this._tfSaljledarProvision;
			}
			set {
				if ((this._tfSaljledarProvision != value)) {
					this.OntfSaljledarProvisionChanging(value);
					this.SendPropertyChanging();
					this._tfSaljledarProvision = value;
					this.SendPropertyChanged("tfSaljledarProvision");
					this.OntfSaljledarProvisionChanged();
				}
			}
		}

		/// <summary>
		/// Limited to 6 characters like tfArtKontKod. It is stored as text, so a value such as
		/// "001234" keeps its leading zeros.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInkassoKonto", DbType="NVarChar(6)")]
		public string tfInkassoKonto {
			get {
				return this._tfInkassoKonto;
			}
			set {
				if ((this._tfInkassoKonto != value)) {
					this.OntfInkassoKontoChanging(value);
					this.SendPropertyChanging();
					this._tfInkassoKonto = value;
					this.SendPropertyChanged("tfInkassoKonto");
					this.OntfInkassoKontoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfDatabas", DbType="NVarChar(255)")]
		public string tfDatabas {
			get {
				return this._tfDatabas;
			}
			set {
				if ((this._tfDatabas != value)) {
					this.OntfDatabasChanging(value);
					this.SendPropertyChanging();
					this._tfDatabas = value;
					this.SendPropertyChanged("tfDatabas");
					this.OntfDatabasChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBestText", DbType="NVarChar(200)")]
		public string tfBestText {
			get {
				return this._tfBestText;
			}
			set {
				if ((this._tfBestText != value)) {
					this.OntfBestTextChanging(value);
					this.SendPropertyChanging();
					this._tfBestText = value;
					this.SendPropertyChanged("tfBestText");
					this.OntfBestTextChanged();
				}
			}
		}

		/// <summary>
		/// Real column as float?. Arithmetic with double values widens the float, so 0.1f
		/// multiplied by 100.0 gives about 10.0000001490116 rather than exactly 10.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfPrisPalagg", DbType="Real")]
		public System.Nullable<float> tfPrisPalagg {
			get {
				return this._tfPrisPalagg;
			}
			set {
				if ((this._tfPrisPalagg != value)) {
					this.OntfPrisPalaggChanging(value);
					this.SendPropertyChanging();
					this._tfPrisPalagg = value;
					this.SendPropertyChanged("tfPrisPalagg");
					this.OntfPrisPalaggChanged();
				}
			}
		}

		/// <summary>
		/// A comparison such as tfMaxRabatt &gt; 5.0 is lifted: it is false when the value is null,
		/// and so is tfMaxRabatt &lt;= 5.0. A null here passes neither test.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMaxRabatt", DbType="Real")]
		public System.Nullable<float> tfMaxRabatt {
			get {
				return this._tfMaxRabatt;
			}
			set {
				if ((this._tfMaxRabatt != value)) {
					this.OntfMaxRabattChanging(value);
					this.SendPropertyChanging();
					this._tfMaxRabatt = value;
					this.SendPropertyChanged("tfMaxRabatt");
					this.OntfMaxRabattChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSemErs", DbType="Real")]
		public System.Nullable<float> tfSemErs {
			get {
				return this._tfSemErs;
			}
			set {
				if ((this._tfSemErs != value)) {
					this.OntfSemErsChanging(value);
					this.SendPropertyChanging();
					this._tfSemErs = value;
					this.SendPropertyChanged("tfSemErs");
					this.OntfSemErsChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSocKost", DbType="Real")]
		public System.Nullable<float> tfSocKost {
			get {
				return this._tfSocKost;
			}
			set {
				if ((this._tfSocKost != value)) {
					this.OntfSocKostChanging(value);
					this.SendPropertyChanging();
					this._tfSocKost = value;
					this.SendPropertyChanged("tfSocKost");
					this.OntfSocKostChanged();
				}
			}
		}

		/// <summary>
		/// Same float? mapping as the other Real columns. Any rounding seen after a save comes from
		/// single precision, not from this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfVinstfaktor", DbType="Real")]
		public System.Nullable<float> tfVinstfaktor {
			get {
				return this._tfVinstfaktor;
			}
			set {
				if ((this._tfVinstfaktor != value)) {
					this.OntfVinstfaktorChanging(value);
					this.SendPropertyChanging();
					this._tfVinstfaktor = value;
					this.SendPropertyChanged("tfVinstfaktor");
					this.OntfVinstfaktorChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfStandardRef", DbType="NVarChar(50)")]
		public string tfStandardRef {
			get {
				return this._tfStandardRef;
			}
			set {
				if ((this._tfStandardRef != value)) {
					this.OntfStandardRefChanging(value);
					this.SendPropertyChanging();
					this._tfStandardRef = value;
					this.SendPropertyChanged("tfStandardRef");
					this.OntfStandardRefChanged();
				}
			}
		}

		/// <summary>
		/// The three StartNr properties are separate nullable Int columns. Each setter changes only
		/// its own field, and no ordering between them is enforced here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfStartNrOrder", DbType="Int")]
		public System.Nullable<int> tfStartNrOrder {
			get {
				return this._tfStartNrOrder;
			}
			set {
				if ((this._tfStartNrOrder != value)) {
					this.OntfStartNrOrderChanging(value);
					this.SendPropertyChanging();
					this._tfStartNrOrder = value;
					this.SendPropertyChanged("tfStartNrOrder");
					this.OntfStartNrOrderChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfStartNrFoljesedel", DbType="Int")]
		public System.Nullable<int> tfStartNrFoljesedel {
			get {
				return this._tfStartNrFoljesedel;
			}
			set {
				if ((this._tfStartNrFoljesedel != value)) {
					this.OntfStartNrFoljesedelChanging(value);
					this.SendPropertyChanging();
					this._tfStartNrFoljesedel = value;
					this.SendPropertyChanged("tfStartNrFoljesedel");
					this.OntfStartNrFoljesedelChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfStartNrFaktura", DbType="Int")]
		public System.Nullable<int> tfStartNrFaktura {
			get {
				return this._tfStartNrFaktura;
			}
			set {
				if ((this._tfStartNrFaktura != value)) {
					this.OntfStartNrFakturaChanging(value);
					this.SendPropertyChanging();
					this._tfStartNrFaktura = value;
					this.SendPropertyChanged("tfStartNrFaktura");
					this.OntfStartNrFakturaChanged();
				}
			}
		}

		/// <summary>
		/// Nullable SmallInt, with the same wrapping concern as the other short properties when
		/// values are derived from int arithmetic.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfTidUtloggning", DbType="SmallInt")]
		public System.Nullable<short> tfTidUtloggning {
			get {
				return this._tfTidUtloggning;
			}
			set {
				if ((this._tfTidUtloggning != value)) {
					this.OntfTidUtloggningChanging(value);
					this.SendPropertyChanging();
					this._tfTidUtloggning = value;
					this.SendPropertyChanged("tfTidUtloggning");
					this.OntfTidUtloggningChanged();
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never keeps this NText column out of the WHERE clause of updates, because
		/// SQL Server cannot compare NText values with equality. Without it, any update of a
		/// Company row would fail. It also means a concurrent change to this column alone never
		/// raises a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfExtraFakturaInfo", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string tfExtraFakturaInfo {
			get {
				return this._tfExtraFakturaInfo;
			}
			set {
				if ((this._tfExtraFakturaInfo != value)) {
					this.OntfExtraFakturaInfoChanging(value);
					this.SendPropertyChanging();
					this._tfExtraFakturaInfo = value;
					this.SendPropertyChanged("tfExtraFakturaInfo");
					this.OntfExtraFakturaInfoChanged();
				}
			}
		}

		/// <summary>
		/// NVarChar(255) and, unlike the NText columns, included in the update concurrency check by
		/// default.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKvittohuvud", DbType="NVarChar(255)")]
		public string tfKvittohuvud {
			get {
				return this._tfKvittohuvud;
			}
			set {
				if ((this._tfKvittohuvud != value)) {
					this.OntfKvittohuvudChanging(value);
					this.SendPropertyChanging();
					this._tfKvittohuvud = value;
					this.SendPropertyChanged("tfKvittohuvud");
					this.OntfKvittohuvudChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKvittofot", DbType="NVarChar(255)")]
		public string tfKvittofot {
			get {
				return this._tfKvittofot;
			}
			set {
				if ((this._tfKvittofot != value)) {
					this.OntfKvittofotChanging(value);
					this.SendPropertyChanging();
					this._tfKvittofot = value;
					this.SendPropertyChanged("tfKvittofot");
					this.OntfKvittofotChanged();
				}
			}
		}

		/// <summary>
		/// Second NText column, excluded from conflict checks for the same reason as
		/// tfExtraFakturaInfo. If two users edit only this text, the row keeps whichever submit
		/// arrives last.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfHyreskontraktsvillkor", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string tfHyreskontraktsvillkor {
			get {
				return this._tfHyreskontraktsvillkor;
			}
			set {
				if ((this._tfHyreskontraktsvillkor != value)) {
					this.OntfHyreskontraktsvillkorChanging(value);
					this.SendPropertyChanging();
					this._tfHyreskontraktsvillkor = value;
					this.SendPropertyChanged("tfHyreskontraktsvillkor");
					this.OntfHyreskontraktsvillkorChanged();
				}
			}
		}

		/// <summary>
		/// NVarChar(50), with no format or checksum validation in the setter. Whatever string is
		/// assigned is what gets stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfIBAN", DbType="NVarChar(50)")]
		public string tfIBAN {
			get {
				return this._tfIBAN;
			}
			set {
				if ((this._tfIBAN != value)) {
					this.OntfIBANChanging(value);
					this.SendPropertyChanging();
					this._tfIBAN = value;
					this.SendPropertyChanged("tfIBAN");
					this.OntfIBANChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSWIFT", DbType="NVarChar(50)")]
		public string tfSWIFT {
			get {
				return this._tfSWIFT;
			}
			set {
				if ((this._tfSWIFT != value)) {
					this.OntfSWIFTChanging(value);
					this.SendPropertyChanging();
					this._tfSWIFT = value;
					this.SendPropertyChanged("tfSWIFT");
					this.OntfSWIFTChanged();
				}
			}
		}

		/// <summary>
		/// NOT NULL Bit, so a new instance saves false unless this is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFskatt", DbType="Bit NOT NULL")]
		public bool tfFskatt {
			get {
				return this._tfFskatt;
			}
			set {
				if ((this._tfFskatt != value)) {
					this.OntfFskattChanging(value);
					this.SendPropertyChanging();
					this._tfFskatt = value;
					this.SendPropertyChanged("tfFskatt");
					this.OntfFskattChanged();
				}
			}
		}

		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column rejects NULL. The setter itself still
		/// accepts null, so the check happens only when the object reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLandkod", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string tfLandkod {
			get {
				return this._tfLandkod;
			}
			set {
				if ((this._tfLandkod != value)) {
					this.OntfLandkodChanging(value);
					this.SendPropertyChanging();
					this._tfLandkod = value;
					this.SendPropertyChanged("tfLandkod");
					this.OntfLandkodChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBankgiro2", DbType="NVarChar(15)")]
		public string tfBankgiro2 {
			get {
				return this._tfBankgiro2;
			}
			set {
				if ((this._tfBankgiro2 != value)) {
					this.OntfBankgiro2Changing(value);
					this.SendPropertyChanging();
					this._tfBankgiro2 = value;
					this.SendPropertyChanged("tfBankgiro2");
					this.OntfBankgiro2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBankgiro3", DbType="NVarChar(15)")]
		public string tfBankgiro3 {
			get {
				return this._tfBankgiro3;
			}
			set {
				if ((this._tfBankgiro3 != value)) {
					this.OntfBankgiro3Changing(value);
					this.SendPropertyChanging();
					this._tfBankgiro3 = value;
					this.SendPropertyChanged("tfBankgiro3");
					this.OntfBankgiro3Changed();
				}
			}
		}

		/// <summary>
		/// Last of the four giro text columns, each independent. Setting one never clears or copies
		/// into another.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBankgiro4", DbType="NVarChar(15)")]
		public string tfBankgiro4 {
			get {
				return this._tfBankgiro4;
			}
			set {
				if ((this._tfBankgiro4 != value)) {
					this.OntfBankgiro4Changing(value);
					this.SendPropertyChanging();
					this._tfBankgiro4 = value;
					this.SendPropertyChanged("tfBankgiro4");
					this.OntfBankgiro4Changed();
				}
			}
		}

		/// <summary>
		/// Raised only from the property setters, never when LINQ to SQL fills storage fields from
		/// a query. A tracking DataContext subscribes here to learn that an object is about to
		/// change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Carries the changed property's name, so UI bindings and other listeners can refresh just
		/// that member. Like PropertyChanging, it does not fire while rows are loaded.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// When no handler is attached, as for an object no DataContext tracks, the call does
		/// nothing. Because the method is virtual, a derived class can add work, but an override
		/// that skips the event would hide changes from a tracking context.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike SendPropertyChanging, this allocates a fresh args object per change, because each
		/// one carries a different property name. The call does nothing when no handler is
		/// attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

	}
}
#pragma warning restore 1591
