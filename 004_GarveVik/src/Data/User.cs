/*
 * Maps one row of the regAnvandare table to a LINQ to SQL entity keyed by the string tfId. Each
 * column has a private backing field and a property whose setter compares the new value with the
 * stored one. Only on a real change does it raise PropertyChanging, store the value, and then
 * raise PropertyChanged with the property's name. Because the changing event comes before the
 * write, a change tracker listening to it can capture the old state. The class maps no
 * associations, so no setter here is blocked by a loaded reference, and none updates another
 * entity.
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
    /// NOT NULL columns map to plain bool or int, and nullable ones to Nullable types. A database
    /// NULL can therefore reach the object only through the Nullable properties.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "regAnvandare")]
    internal class User : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One args instance with an empty property name is reused for every changing notification
        /// on every User, so no allocation is made per write.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// LINQ to SQL reads and writes these fields through the Storage names, so loading a row
        /// fills them without calling the setters or raising events.
        /// </summary>
        private string _tfId;

        private bool _tfProvisionsLon;

        /// <summary>
        /// As a Nullable short, a database NULL stays null here instead of becoming 0.
        /// </summary>
        private System.Nullable<short> _tfStatus;

        private string _tfFNamn;

        private string _tfENamn;

        private string _tfDatornamn;

        private System.Nullable<int> _tfStandardForetag;

        private bool _tfAdmin;

        private string _tfGammaltID;

        private bool _tfLjudVidMeddelande;

        private string _tfSaljledareID;

        private string _tfAnställningsNr;

        private string _tfLösenord;

        private System.Nullable<int> _tfNr;

        private System.Nullable<int> _tfKundID;

        private string _tfEpost;

        private bool _tfInaktiverad;

        private string _tfStandardGrupp;

        private string _tfStandardArtGrupp;

        private System.Nullable<bool> _tfAvtal;

        /// <summary>
        /// _tfFtgID and _tfGruppID are non-nullable ints, so they start at 0 on a new User.
        /// </summary>
        private int _tfFtgID;

        private int _tfGruppID;

        private bool _tfSpecialBehorigheter;

        private System.Nullable<int> _tfResEnhet;

        private bool _tfReceivesAttestEmail;

        private bool _tfReceivesResultUnitEmail;

        private string _tfIDNrHex;

        private string _tfIDNrDec;

        #region Konstruktorer
        /// <summary>
        /// The constructor sets nothing. Each string starts null, each bool false, each int 0 and
        /// each Nullable field null until a row is loaded or the caller assigns values.
        /// </summary>
        public User()
        {
        }
        #endregion


        /// <summary>
        /// tfId alone forms the primary key, declared NOT NULL with at most 20 characters. The
        /// setter enforces neither limit, so both apply only when the row reaches the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfId", DbType = "NVarChar(20) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string tfId
        {
            get
            {
                return this._tfId;
            }
            set
            {
                // String != compares contents, not references, so assigning an equal but separate
                // string raises no notification.
                if ((this._tfId != value))
                {
                    this.SendPropertyChanging();
                    // The field is written between the two notifications. PropertyChanging
                    // handlers still read the old tfId, and PropertyChanged handlers read the new
                    // one.
                    this._tfId = value;
                    this.SendPropertyChanged("tfId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfProvisionsLon", DbType = "Bit NOT NULL")]
        public bool tfProvisionsLon
        {
            get
            {
                return this._tfProvisionsLon;
            }
            set
            {
                // On a new User, assigning false matches the default and raises nothing; only
                // assigning true raises both events.
                if ((this._tfProvisionsLon != value))
                {
                    this.SendPropertyChanging();
                    this._tfProvisionsLon = value;
                    this.SendPropertyChanged("tfProvisionsLon");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfStatus", DbType = "SmallInt")]
        public System.Nullable<short> tfStatus
        {
            get
            {
                return this._tfStatus;
            }
            set
            {
                // The lifted != treats null and 0 as different. Changing from null to 0 raises
                // both events, while null to null raises neither.
                if ((this._tfStatus != value))
                {
                    this.SendPropertyChanging();
                    this._tfStatus = value;
                    this.SendPropertyChanged("tfStatus");
                }
            }
        }

        /// <summary>
        /// The column is NVarChar(20) and nullable, so null is a valid value. The setter neither
        /// trims nor checks length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfFNamn", DbType = "NVarChar(20)")]
        public string tfFNamn
        {
            get
            {
                return this._tfFNamn;
            }
            set
            {
                if ((this._tfFNamn != value))
                {
                    this.SendPropertyChanging();
                    this._tfFNamn = value;
                    this.SendPropertyChanged("tfFNamn");
                }
            }
        }

        /// <summary>
        /// The DbType allows 30 characters, ten more than tfFNamn. As before, only the declared
        /// DbType carries the limit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfENamn", DbType = "NVarChar(30)")]
        public string tfENamn
        {
            get
            {
                return this._tfENamn;
            }
            set
            {
                if ((this._tfENamn != value))
                {
                    this.SendPropertyChanging();
                    this._tfENamn = value;
                    this.SendPropertyChanged("tfENamn");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfDatornamn", DbType = "NVarChar(20)")]
        public string tfDatornamn
        {
            get
            {
                return this._tfDatornamn;
            }
            set
            {
                // A change from null to any text, or back to null, counts as a change and raises
                // both events.
                if ((this._tfDatornamn != value))
                {
                    this.SendPropertyChanging();
                    this._tfDatornamn = value;
                    this.SendPropertyChanged("tfDatornamn");
                }
            }
        }

        /// <summary>
        /// This Nullable int has no association attribute, so setting it only changes this value
        /// and neither loads nor checks another entity.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfStandardForetag", DbType = "Int")]
        public System.Nullable<int> tfStandardForetag
        {
            get
            {
                return this._tfStandardForetag;
            }
            set
            {
                if ((this._tfStandardForetag != value))
                {
                    this.SendPropertyChanging();
                    this._tfStandardForetag = value;
                    this.SendPropertyChanged("tfStandardForetag");
                }
            }
        }

        /// <summary>
        /// Because the column is Bit NOT NULL, a loaded row always supplies true or false here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfAdmin", DbType = "Bit NOT NULL")]
        public bool tfAdmin
        {
            get
            {
                return this._tfAdmin;
            }
            set
            {
                if ((this._tfAdmin != value))
                {
                    this.SendPropertyChanging();
                    this._tfAdmin = value;
                    this.SendPropertyChanged("tfAdmin");
                }
            }
        }

        /// <summary>
        /// The DbType limits this to 10 characters, but the property itself accepts any length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfGammaltID", DbType = "NVarChar(10)")]
        public string tfGammaltID
        {
            get
            {
                return this._tfGammaltID;
            }
            set
            {
                if ((this._tfGammaltID != value))
                {
                    this.SendPropertyChanging();
                    this._tfGammaltID = value;
                    this.SendPropertyChanged("tfGammaltID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfLjudVidMeddelande", DbType = "Bit NOT NULL")]
        public bool tfLjudVidMeddelande
        {
            get
            {
                return this._tfLjudVidMeddelande;
            }
            set
            {
                // Notifications fire only when the value flips between true and false; assigning
                // the current value again does nothing.
                if ((this._tfLjudVidMeddelande != value))
                {
                    this.SendPropertyChanging();
                    this._tfLjudVidMeddelande = value;
                    this.SendPropertyChanged("tfLjudVidMeddelande");
                }
            }
        }

        /// <summary>
        /// This is a plain string column with no mapped association, so nothing related is loaded
        /// or validated through it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfSaljledareID", DbType = "NVarChar(20)")]
        public string tfSaljledareID
        {
            get
            {
                return this._tfSaljledareID;
            }
            set
            {
                if ((this._tfSaljledareID != value))
                {
                    this.SendPropertyChanging();
                    this._tfSaljledareID = value;
                    this.SendPropertyChanged("tfSaljledareID");
                }
            }
        }

        /// <summary>
        /// The non-ASCII letter in the name also appears in the Storage value. Storage must spell
        /// the backing field exactly for LINQ to SQL to find it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfAnställningsNr", DbType = "NVarChar(50)")]
        public string tfAnställningsNr
        {
            get
            {
                return this._tfAnställningsNr;
            }
            set
            {
                if ((this._tfAnställningsNr != value))
                {
                    this.SendPropertyChanging();
                    this._tfAnställningsNr = value;
                    this.SendPropertyChanged("tfAnställningsNr");
                }
            }
        }

        /// <summary>
        /// This column is stored and notified like any other string column. PropertyChanged carries
        /// only the name, not the old or new value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfLösenord", DbType = "NVarChar(50)")]
        public string tfLösenord
        {
            get
            {
                return this._tfLösenord;
            }
            set
            {
                if ((this._tfLösenord != value))
                {
                    this.SendPropertyChanging();
                    this._tfLösenord = value;
                    this.SendPropertyChanged("tfLösenord");
                }
            }
        }

        /// <summary>
        /// Going from null to 5, or from 5 to null, raises both events; 5 to 5 raises none.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfNr", DbType = "Int")]
        public System.Nullable<int> tfNr
        {
            get
            {
                return this._tfNr;
            }
            set
            {
                if ((this._tfNr != value))
                {
                    this.SendPropertyChanging();
                    this._tfNr = value;
                    this.SendPropertyChanged("tfNr");
                }
            }
        }

        /// <summary>
        /// Like tfStandardForetag, this is a Nullable int column whose setter only stores and
        /// notifies.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfKundID", DbType = "Int")]
        public System.Nullable<int> tfKundID
        {
            get
            {
                return this._tfKundID;
            }
            set
            {
                if ((this._tfKundID != value))
                {
                    this.SendPropertyChanging();
                    this._tfKundID = value;
                    this.SendPropertyChanged("tfKundID");
                }
            }
        }

        /// <summary>
        /// The setter stores any text as given, and NVarChar(50) is the only stated bound.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfEpost", DbType = "NVarChar(50)")]
        public string tfEpost
        {
            get
            {
                return this._tfEpost;
            }
            set
            {
                if ((this._tfEpost != value))
                {
                    this.SendPropertyChanging();
                    this._tfEpost = value;
                    this.SendPropertyChanged("tfEpost");
                }
            }
        }

        /// <summary>
        /// This is a non-nullable bool, so a new User holds false here before any value is assigned
        /// or loaded.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfInaktiverad", DbType = "Bit NOT NULL")]
        public bool tfInaktiverad
        {
            get
            {
                return this._tfInaktiverad;
            }
            set
            {
                if ((this._tfInaktiverad != value))
                {
                    this.SendPropertyChanging();
                    this._tfInaktiverad = value;
                    this.SendPropertyChanged("tfInaktiverad");
                }
            }
        }

        /// <summary>
        /// NVarChar(6) is the tightest string limit in this class, shared with tfStandardArtGrupp.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfStandardGrupp", DbType = "NVarChar(6)")]
        public string tfStandardGrupp
        {
            get
            {
                return this._tfStandardGrupp;
            }
            set
            {
                if ((this._tfStandardGrupp != value))
                {
                    this.SendPropertyChanging();
                    this._tfStandardGrupp = value;
                    this.SendPropertyChanged("tfStandardGrupp");
                }
            }
        }

        /// <summary>
        /// This has the same six-character bound as tfStandardGrupp, but the two properties are
        /// independent and neither setter touches the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfStandardArtGrupp", DbType = "NVarChar(6)")]
        public string tfStandardArtGrupp
        {
            get
            {
                return this._tfStandardArtGrupp;
            }
            set
            {
                if ((this._tfStandardArtGrupp != value))
                {
                    this.SendPropertyChanging();
                    this._tfStandardArtGrupp = value;
                    this.SendPropertyChanged("tfStandardArtGrupp");
                }
            }
        }

        /// <summary>
        /// As a Nullable bool it has three distinct states: null, false and true. Going from null
        /// to false therefore counts as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfAvtal", DbType = "Bit")]
        public System.Nullable<bool> tfAvtal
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

        /// <summary>
        /// Unlike ExtraFieldsData.tfFtgID, this int has no association guard, so it can change at
        /// any time without an exception.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfFtgID", DbType = "Int NOT NULL")]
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

        /// <summary>
        /// A new User holds 0 here until it is set, since the field has no initializer and the
        /// column is NOT NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfGruppID", DbType = "Int NOT NULL")]
        public int tfGruppID
        {
            get
            {
                return this._tfGruppID;
            }
            set
            {
                if ((this._tfGruppID != value))
                {
                    this.SendPropertyChanging();
                    this._tfGruppID = value;
                    this.SendPropertyChanged("tfGruppID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfSpecialBehorigheter", DbType = "Bit NOT NULL")]
        public bool tfSpecialBehorigheter
        {
            get
            {
                return this._tfSpecialBehorigheter;
            }
            set
            {
                // The two events are raised in order: PropertyChanging with the shared empty args,
                // then PropertyChanged naming tfSpecialBehorigheter.
                if ((this._tfSpecialBehorigheter != value))
                {
                    this.SendPropertyChanging();
                    this._tfSpecialBehorigheter = value;
                    this.SendPropertyChanged("tfSpecialBehorigheter");
                }
            }
        }

        /// <summary>
        /// A database NULL arrives as null and is kept distinct from 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfResEnhet", DbType = "Int")]
        public System.Nullable<int> tfResEnhet
        {
            get
            {
                return this._tfResEnhet;
            }
            set
            {
                if ((this._tfResEnhet != value))
                {
                    this.SendPropertyChanging();
                    this._tfResEnhet = value;
                    this.SendPropertyChanged("tfResEnhet");
                }
            }
        }

        /// <summary>
        /// Each email flag is a separate Bit NOT NULL column with its own notifications, and
        /// setting one leaves the other unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfReceivesAttestEmail", DbType = "Bit NOT NULL")]
        public bool tfReceivesAttestEmail
        {
            get
            {
                return this._tfReceivesAttestEmail;
            }
            set
            {
                if ((this._tfReceivesAttestEmail != value))
                {
                    this.SendPropertyChanging();
                    this._tfReceivesAttestEmail = value;
                    this.SendPropertyChanged("tfReceivesAttestEmail");
                }
            }
        }

        /// <summary>
        /// The PropertyChanged name matches the property name, which is how handlers tell the two
        /// email flags apart.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfReceivesResultUnitEmail", DbType = "Bit NOT NULL")]
        public bool tfReceivesResultUnitEmail
        {
            get
            {
                return this._tfReceivesResultUnitEmail;
            }
            set
            {
                if ((this._tfReceivesResultUnitEmail != value))
                {
                    this.SendPropertyChanging();
                    this._tfReceivesResultUnitEmail = value;
                    this.SendPropertyChanged("tfReceivesResultUnitEmail");
                }
            }
        }

        /// <summary>
        /// The value is stored as text with no conversion, and nothing in this class keeps it in
        /// step with tfIDNrDec.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfIDNrHex", DbType = "NVarChar(20)")]
        public string tfIDNrHex
        {
            get
            {
                return this._tfIDNrHex;
            }
            set
            {
                if ((this._tfIDNrHex != value))
                {
                    this.SendPropertyChanging();
                    this._tfIDNrHex = value;
                    this.SendPropertyChanged("tfIDNrHex");
                }
            }
        }

        /// <summary>
        /// Assigning this value leaves tfIDNrHex untouched, and each property raises its own
        /// events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tfIDNrDec", DbType = "NVarChar(20)")]
        public string tfIDNrDec
        {
            get
            {
                return this._tfIDNrDec;
            }
            set
            {
                if ((this._tfIDNrDec != value))
                {
                    this.SendPropertyChanging();
                    this._tfIDNrDec = value;
                    this.SendPropertyChanged("tfIDNrDec");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Because this method is virtual, a subclass can change how or whether change
        /// notifications are raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no handler attached, the check skips the call, so setters behave the same on an
            // untracked User.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A new args object is built on each call because it carries the changed
                // property's name, unlike the shared changing args.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
