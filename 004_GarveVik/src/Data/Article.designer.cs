using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace GarveVik.Data
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="regArtiklar")]
	internal partial class Article : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _tfArtID;
		
		private string _tfID;
		
		private int _tfFtgID;
		
		private System.Nullable<System.DateTime> _tfUpplDatum;
		
		private string _tfStreckKod;
		
		private bool _tfStrukturartikel;
		
		private string _tfBenamning;
		
		private string _tfGruppKod;
		
		private string _tfEnhetsKod;
		
		private string _tfRabattKod;
		
		private System.Nullable<decimal> _tfUtPris;
		
		private System.Nullable<decimal> _tfInPris;
		
		private string _tfKontKod;
		
		private string _tfLevKod;
		
		private string _tfLevArtNr;
		
		private string _tfLevKod2;
		
		private string _tfLevArtNr2;
		
		private System.Nullable<int> _tfLagerplatsNr;
		
		private System.Nullable<float> _tfVikt;
		
		private string _tfInfo;
		
		private System.Nullable<float> _tfLagersaldo;
		
		private System.Nullable<float> _tfBestPunkt;
		
		private System.Nullable<float> _tfLagerMax;
		
		private System.Nullable<float> _tfMinbest;
		
		private System.Nullable<float> _tfReserveratAntal;
		
		private System.Nullable<float> _tfBestAntal;
		
		private System.Nullable<float> _tfTempBest;
		
		private bool _tfAngeFarg;
		
		private bool _tfAngeStorlek;
		
		private string _tfProvisionsKod;
		
		private System.Nullable<float> _tfAntIbunt;
		
		private bool _tfLoneRegistreras;
		
		private System.Nullable<int> _tfLoneArt;
		
		private System.Nullable<decimal> _tfGrundNettoPris;
		
		private System.Nullable<short> _tfLevDagar;
		
		private System.Nullable<byte> _tfArtTyp;
		
		private System.Nullable<int> _tfLevID1;
		
		private System.Nullable<int> _tfLevID2;
		
		private bool _tfInaktiverad;
		
		private string _tfLagerplats;
		
		private bool _tfVisaInklMoms;
		
		private string _tfLnkArtID;
		
		private System.Nullable<int> _tfLnkFtgID;
		
		private string _tfStorlek;
		
		private string _tfFarg;
		
		private string _tfHuvudArtID;
		
		private string _tfFraktArtID;
		
		private string _tfBild;
		
		private System.Nullable<int> _tfLayout;
		
		private string _tfNr;
		
		private byte _tfFraktArtEnhetsTyp;
		
		private string _tfGruppKod2;
		
		private string _tfGruppKod3;
		
		private string _tfGruppKod4;
		
		private string _tfUpplAv;
		
		private System.Nullable<System.DateTime> _tfRedDatum;
		
		private string _tfRedAv;
		
		private System.Nullable<decimal> _tfInPris2;
		
		private short _tfPrisMetod;
		
		private short _tfWebbstatus;
		
		private System.Nullable<float> _tfMaxProcentRabatt;

        public Article()
        {
            OnCreated();
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtID", AutoSync=AutoSync.Always, DbType="BigInt NOT NULL IDENTITY", IsDbGenerated=true)]
		public long tfArtID
		{
			get
			{
				return this._tfArtID;
			}
			set
			{
				if ((this._tfArtID != value))
				{
					this.OntfArtIDChanging(value);
					this.SendPropertyChanging();
					this._tfArtID = value;
					this.SendPropertyChanged("tfArtID");
					this.OntfArtIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfID", DbType="NVarChar(30) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string tfID
		{
			get
			{
				return this._tfID;
			}
			set
			{
				if ((this._tfID != value))
				{
					this.OntfIDChanging(value);
					this.SendPropertyChanging();
					this._tfID = value;
					this.SendPropertyChanged("tfID");
					this.OntfIDChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfUpplDatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfUpplDatum
		{
			get
			{
				return this._tfUpplDatum;
			}
			set
			{
				if ((this._tfUpplDatum != value))
				{
					this.OntfUpplDatumChanging(value);
					this.SendPropertyChanging();
					this._tfUpplDatum = value;
					this.SendPropertyChanged("tfUpplDatum");
					this.OntfUpplDatumChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfStreckKod", DbType="NVarChar(30)")]
		public string tfStreckKod
		{
			get
			{
				return this._tfStreckKod;
			}
			set
			{
				if ((this._tfStreckKod != value))
				{
					this.OntfStreckKodChanging(value);
					this.SendPropertyChanging();
					this._tfStreckKod = value;
					this.SendPropertyChanged("tfStreckKod");
					this.OntfStreckKodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfStrukturartikel", DbType="Bit NOT NULL")]
		public bool tfStrukturartikel
		{
			get
			{
				return this._tfStrukturartikel;
			}
			set
			{
				if ((this._tfStrukturartikel != value))
				{
					this.OntfStrukturartikelChanging(value);
					this.SendPropertyChanging();
					this._tfStrukturartikel = value;
					this.SendPropertyChanged("tfStrukturartikel");
					this.OntfStrukturartikelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBenamning", DbType="NVarChar(60)")]
		public string tfBenamning
		{
			get
			{
				return this._tfBenamning;
			}
			set
			{
				if ((this._tfBenamning != value))
				{
					this.OntfBenamningChanging(value);
					this.SendPropertyChanging();
					this._tfBenamning = value;
					this.SendPropertyChanged("tfBenamning");
					this.OntfBenamningChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfGruppKod", DbType="NVarChar(6)")]
		public string tfGruppKod
		{
			get
			{
				return this._tfGruppKod;
			}
			set
			{
				if ((this._tfGruppKod != value))
				{
					this.OntfGruppKodChanging(value);
					this.SendPropertyChanging();
					this._tfGruppKod = value;
					this.SendPropertyChanged("tfGruppKod");
					this.OntfGruppKodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfEnhetsKod", DbType="NVarChar(5)")]
		public string tfEnhetsKod
		{
			get
			{
				return this._tfEnhetsKod;
			}
			set
			{
				if ((this._tfEnhetsKod != value))
				{
					this.OntfEnhetsKodChanging(value);
					this.SendPropertyChanging();
					this._tfEnhetsKod = value;
					this.SendPropertyChanged("tfEnhetsKod");
					this.OntfEnhetsKodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfRabattKod", DbType="NVarChar(5)")]
		public string tfRabattKod
		{
			get
			{
				return this._tfRabattKod;
			}
			set
			{
				if ((this._tfRabattKod != value))
				{
					this.OntfRabattKodChanging(value);
					this.SendPropertyChanging();
					this._tfRabattKod = value;
					this.SendPropertyChanged("tfRabattKod");
					this.OntfRabattKodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfUtPris", DbType="Money")]
		public System.Nullable<decimal> tfUtPris
		{
			get
			{
				return this._tfUtPris;
			}
			set
			{
				if ((this._tfUtPris != value))
				{
					this.OntfUtPrisChanging(value);
					this.SendPropertyChanging();
					this._tfUtPris = value;
					this.SendPropertyChanged("tfUtPris");
					this.OntfUtPrisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInPris", DbType="Money")]
		public System.Nullable<decimal> tfInPris
		{
			get
			{
				return this._tfInPris;
			}
			set
			{
				if ((this._tfInPris != value))
				{
					this.OntfInPrisChanging(value);
					this.SendPropertyChanging();
					this._tfInPris = value;
					this.SendPropertyChanged("tfInPris");
					this.OntfInPrisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKontKod", DbType="NVarChar(6)")]
		public string tfKontKod
		{
			get
			{
				return this._tfKontKod;
			}
			set
			{
				if ((this._tfKontKod != value))
				{
					this.OntfKontKodChanging(value);
					this.SendPropertyChanging();
					this._tfKontKod = value;
					this.SendPropertyChanged("tfKontKod");
					this.OntfKontKodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLevKod", DbType="NVarChar(20)")]
		public string tfLevKod
		{
			get
			{
				return this._tfLevKod;
			}
			set
			{
				if ((this._tfLevKod != value))
				{
					this.OntfLevKodChanging(value);
					this.SendPropertyChanging();
					this._tfLevKod = value;
					this.SendPropertyChanged("tfLevKod");
					this.OntfLevKodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLevArtNr", DbType="NVarChar(30)")]
		public string tfLevArtNr
		{
			get
			{
				return this._tfLevArtNr;
			}
			set
			{
				if ((this._tfLevArtNr != value))
				{
					this.OntfLevArtNrChanging(value);
					this.SendPropertyChanging();
					this._tfLevArtNr = value;
					this.SendPropertyChanged("tfLevArtNr");
					this.OntfLevArtNrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLevKod2", DbType="NVarChar(20)")]
		public string tfLevKod2
		{
			get
			{
				return this._tfLevKod2;
			}
			set
			{
				if ((this._tfLevKod2 != value))
				{
					this.OntfLevKod2Changing(value);
					this.SendPropertyChanging();
					this._tfLevKod2 = value;
					this.SendPropertyChanged("tfLevKod2");
					this.OntfLevKod2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLevArtNr2", DbType="NVarChar(30)")]
		public string tfLevArtNr2
		{
			get
			{
				return this._tfLevArtNr2;
			}
			set
			{
				if ((this._tfLevArtNr2 != value))
				{
					this.OntfLevArtNr2Changing(value);
					this.SendPropertyChanging();
					this._tfLevArtNr2 = value;
					this.SendPropertyChanged("tfLevArtNr2");
					this.OntfLevArtNr2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLagerplatsNr", DbType="Int")]
		public System.Nullable<int> tfLagerplatsNr
		{
			get
			{
				return this._tfLagerplatsNr;
			}
			set
			{
				if ((this._tfLagerplatsNr != value))
				{
					this.OntfLagerplatsNrChanging(value);
					this.SendPropertyChanging();
					this._tfLagerplatsNr = value;
					this.SendPropertyChanged("tfLagerplatsNr");
					this.OntfLagerplatsNrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfVikt", DbType="Real")]
		public System.Nullable<float> tfVikt
		{
			get
			{
				return this._tfVikt;
			}
			set
			{
				if ((this._tfVikt != value))
				{
					this.OntfViktChanging(value);
					this.SendPropertyChanging();
					this._tfVikt = value;
					this.SendPropertyChanged("tfVikt");
					this.OntfViktChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInfo", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string tfInfo
		{
			get
			{
				return this._tfInfo;
			}
			set
			{
				if ((this._tfInfo != value))
				{
					this.OntfInfoChanging(value);
					this.SendPropertyChanging();
					this._tfInfo = value;
					this.SendPropertyChanged("tfInfo");
					this.OntfInfoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLagersaldo", DbType="Real")]
		public System.Nullable<float> tfLagersaldo
		{
			get
			{
				return this._tfLagersaldo;
			}
			set
			{
				if ((this._tfLagersaldo != value))
				{
					this.OntfLagersaldoChanging(value);
					this.SendPropertyChanging();
					this._tfLagersaldo = value;
					this.SendPropertyChanged("tfLagersaldo");
					this.OntfLagersaldoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBestPunkt", DbType="Real")]
		public System.Nullable<float> tfBestPunkt
		{
			get
			{
				return this._tfBestPunkt;
			}
			set
			{
				if ((this._tfBestPunkt != value))
				{
					this.OntfBestPunktChanging(value);
					this.SendPropertyChanging();
					this._tfBestPunkt = value;
					this.SendPropertyChanged("tfBestPunkt");
					this.OntfBestPunktChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLagerMax", DbType="Real")]
		public System.Nullable<float> tfLagerMax
		{
			get
			{
				return this._tfLagerMax;
			}
			set
			{
				if ((this._tfLagerMax != value))
				{
					this.OntfLagerMaxChanging(value);
					this.SendPropertyChanging();
					this._tfLagerMax = value;
					this.SendPropertyChanged("tfLagerMax");
					this.OntfLagerMaxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMinbest", DbType="Real")]
		public System.Nullable<float> tfMinbest
		{
			get
			{
				return this._tfMinbest;
			}
			set
			{
				if ((this._tfMinbest != value))
				{
					this.OntfMinbestChanging(value);
					this.SendPropertyChanging();
					this._tfMinbest = value;
					this.SendPropertyChanged("tfMinbest");
					this.OntfMinbestChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfReserveratAntal", DbType="Real")]
		public System.Nullable<float> tfReserveratAntal
		{
			get
			{
				return this._tfReserveratAntal;
			}
			set
			{
				if ((this._tfReserveratAntal != value))
				{
					this.OntfReserveratAntalChanging(value);
					this.SendPropertyChanging();
					this._tfReserveratAntal = value;
					this.SendPropertyChanged("tfReserveratAntal");
					this.OntfReserveratAntalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBestAntal", DbType="Real")]
		public System.Nullable<float> tfBestAntal
		{
			get
			{
				return this._tfBestAntal;
			}
			set
			{
				if ((this._tfBestAntal != value))
				{
					this.OntfBestAntalChanging(value);
					this.SendPropertyChanging();
					this._tfBestAntal = value;
					this.SendPropertyChanged("tfBestAntal");
					this.OntfBestAntalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfTempBest", DbType="Real")]
		public System.Nullable<float> tfTempBest
		{
			get
			{
				return this._tfTempBest;
			}
			set
			{
				if ((this._tfTempBest != value))
				{
					this.OntfTempBestChanging(value);
					this.SendPropertyChanging();
					this._tfTempBest = value;
					this.SendPropertyChanged("tfTempBest");
					this.OntfTempBestChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAngeFarg", DbType="Bit NOT NULL")]
		public bool tfAngeFarg
		{
			get
			{
				return this._tfAngeFarg;
			}
			set
			{
				if ((this._tfAngeFarg != value))
				{
					this.OntfAngeFargChanging(value);
					this.SendPropertyChanging();
					this._tfAngeFarg = value;
					this.SendPropertyChanged("tfAngeFarg");
					this.OntfAngeFargChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAngeStorlek", DbType="Bit NOT NULL")]
		public bool tfAngeStorlek
		{
			get
			{
				return this._tfAngeStorlek;
			}
			set
			{
				if ((this._tfAngeStorlek != value))
				{
					this.OntfAngeStorlekChanging(value);
					this.SendPropertyChanging();
					this._tfAngeStorlek = value;
					this.SendPropertyChanged("tfAngeStorlek");
					this.OntfAngeStorlekChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfProvisionsKod", DbType="NVarChar(5)")]
		public string tfProvisionsKod
		{
			get
			{
				return this._tfProvisionsKod;
			}
			set
			{
				if ((this._tfProvisionsKod != value))
				{
					this.OntfProvisionsKodChanging(value);
					this.SendPropertyChanging();
					this._tfProvisionsKod = value;
					this.SendPropertyChanged("tfProvisionsKod");
					this.OntfProvisionsKodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAntIbunt", DbType="Real")]
		public System.Nullable<float> tfAntIbunt
		{
			get
			{
				return this._tfAntIbunt;
			}
			set
			{
				if ((this._tfAntIbunt != value))
				{
					this.OntfAntIbuntChanging(value);
					this.SendPropertyChanging();
					this._tfAntIbunt = value;
					this.SendPropertyChanged("tfAntIbunt");
					this.OntfAntIbuntChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLoneRegistreras", DbType="Bit NOT NULL")]
		public bool tfLoneRegistreras
		{
			get
			{
				return this._tfLoneRegistreras;
			}
			set
			{
				if ((this._tfLoneRegistreras != value))
				{
					this.OntfLoneRegistrerasChanging(value);
					this.SendPropertyChanging();
					this._tfLoneRegistreras = value;
					this.SendPropertyChanged("tfLoneRegistreras");
					this.OntfLoneRegistrerasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLoneArt", DbType="Int")]
		public System.Nullable<int> tfLoneArt
		{
			get
			{
				return this._tfLoneArt;
			}
			set
			{
				if ((this._tfLoneArt != value))
				{
					this.OntfLoneArtChanging(value);
					this.SendPropertyChanging();
					this._tfLoneArt = value;
					this.SendPropertyChanged("tfLoneArt");
					this.OntfLoneArtChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfGrundNettoPris", DbType="Money")]
		public System.Nullable<decimal> tfGrundNettoPris
		{
			get
			{
				return this._tfGrundNettoPris;
			}
			set
			{
				if ((this._tfGrundNettoPris != value))
				{
					this.OntfGrundNettoPrisChanging(value);
					this.SendPropertyChanging();
					this._tfGrundNettoPris = value;
					this.SendPropertyChanged("tfGrundNettoPris");
					this.OntfGrundNettoPrisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLevDagar", DbType="SmallInt")]
		public System.Nullable<short> tfLevDagar
		{
			get
			{
				return this._tfLevDagar;
			}
			set
			{
				if ((this._tfLevDagar != value))
				{
					this.OntfLevDagarChanging(value);
					this.SendPropertyChanging();
					this._tfLevDagar = value;
					this.SendPropertyChanged("tfLevDagar");
					this.OntfLevDagarChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfArtTyp", DbType="TinyInt")]
		public System.Nullable<byte> tfArtTyp
		{
			get
			{
				return this._tfArtTyp;
			}
			set
			{
				if ((this._tfArtTyp != value))
				{
					this.OntfArtTypChanging(value);
					this.SendPropertyChanging();
					this._tfArtTyp = value;
					this.SendPropertyChanged("tfArtTyp");
					this.OntfArtTypChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLevID1", DbType="Int")]
		public System.Nullable<int> tfLevID1
		{
			get
			{
				return this._tfLevID1;
			}
			set
			{
				if ((this._tfLevID1 != value))
				{
					this.OntfLevID1Changing(value);
					this.SendPropertyChanging();
					this._tfLevID1 = value;
					this.SendPropertyChanged("tfLevID1");
					this.OntfLevID1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLevID2", DbType="Int")]
		public System.Nullable<int> tfLevID2
		{
			get
			{
				return this._tfLevID2;
			}
			set
			{
				if ((this._tfLevID2 != value))
				{
					this.OntfLevID2Changing(value);
					this.SendPropertyChanging();
					this._tfLevID2 = value;
					this.SendPropertyChanged("tfLevID2");
					this.OntfLevID2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInaktiverad", DbType="Bit NOT NULL")]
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
					this.OntfInaktiveradChanging(value);
					this.SendPropertyChanging();
					this._tfInaktiverad = value;
					this.SendPropertyChanged("tfInaktiverad");
					this.OntfInaktiveradChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLagerplats", DbType="NVarChar(10)")]
		public string tfLagerplats
		{
			get
			{
				return this._tfLagerplats;
			}
			set
			{
				if ((this._tfLagerplats != value))
				{
					this.OntfLagerplatsChanging(value);
					this.SendPropertyChanging();
					this._tfLagerplats = value;
					this.SendPropertyChanged("tfLagerplats");
					this.OntfLagerplatsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfVisaInklMoms", DbType="Bit NOT NULL")]
		public bool tfVisaInklMoms
		{
			get
			{
				return this._tfVisaInklMoms;
			}
			set
			{
				if ((this._tfVisaInklMoms != value))
				{
					this.OntfVisaInklMomsChanging(value);
					this.SendPropertyChanging();
					this._tfVisaInklMoms = value;
					this.SendPropertyChanged("tfVisaInklMoms");
					this.OntfVisaInklMomsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLnkArtID", DbType="NVarChar(30)")]
		public string tfLnkArtID
		{
			get
			{
				return this._tfLnkArtID;
			}
			set
			{
				if ((this._tfLnkArtID != value))
				{
					this.OntfLnkArtIDChanging(value);
					this.SendPropertyChanging();
					this._tfLnkArtID = value;
					this.SendPropertyChanged("tfLnkArtID");
					this.OntfLnkArtIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLnkFtgID", DbType="Int")]
		public System.Nullable<int> tfLnkFtgID
		{
			get
			{
				return this._tfLnkFtgID;
			}
			set
			{
				if ((this._tfLnkFtgID != value))
				{
					this.OntfLnkFtgIDChanging(value);
					this.SendPropertyChanging();
					this._tfLnkFtgID = value;
					this.SendPropertyChanged("tfLnkFtgID");
					this.OntfLnkFtgIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfStorlek", DbType="NVarChar(5)")]
		public string tfStorlek
		{
			get
			{
				return this._tfStorlek;
			}
			set
			{
				if ((this._tfStorlek != value))
				{
					this.OntfStorlekChanging(value);
					this.SendPropertyChanging();
					this._tfStorlek = value;
					this.SendPropertyChanged("tfStorlek");
					this.OntfStorlekChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFarg", DbType="NVarChar(5)")]
		public string tfFarg
		{
			get
			{
				return this._tfFarg;
			}
			set
			{
				if ((this._tfFarg != value))
				{
					this.OntfFargChanging(value);
					this.SendPropertyChanging();
					this._tfFarg = value;
					this.SendPropertyChanged("tfFarg");
					this.OntfFargChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfHuvudArtID", DbType="NVarChar(30)")]
		public string tfHuvudArtID
		{
			get
			{
				return this._tfHuvudArtID;
			}
			set
			{
				if ((this._tfHuvudArtID != value))
				{
					this.OntfHuvudArtIDChanging(value);
					this.SendPropertyChanging();
					this._tfHuvudArtID = value;
					this.SendPropertyChanged("tfHuvudArtID");
					this.OntfHuvudArtIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFraktArtID", DbType="NVarChar(30)")]
		public string tfFraktArtID
		{
			get
			{
				return this._tfFraktArtID;
			}
			set
			{
				if ((this._tfFraktArtID != value))
				{
					this.OntfFraktArtIDChanging(value);
					this.SendPropertyChanging();
					this._tfFraktArtID = value;
					this.SendPropertyChanged("tfFraktArtID");
					this.OntfFraktArtIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBild", DbType="NVarChar(255)")]
		public string tfBild
		{
			get
			{
				return this._tfBild;
			}
			set
			{
				if ((this._tfBild != value))
				{
					this.OntfBildChanging(value);
					this.SendPropertyChanging();
					this._tfBild = value;
					this.SendPropertyChanged("tfBild");
					this.OntfBildChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfLayout", DbType="Int")]
		public System.Nullable<int> tfLayout
		{
			get
			{
				return this._tfLayout;
			}
			set
			{
				if ((this._tfLayout != value))
				{
					this.OntfLayoutChanging(value);
					this.SendPropertyChanging();
					this._tfLayout = value;
					this.SendPropertyChanged("tfLayout");
					this.OntfLayoutChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfNr", DbType="Char(10) NOT NULL", CanBeNull=false)]
		public string tfNr
		{
			get
			{
				return this._tfNr;
			}
			set
			{
				if ((this._tfNr != value))
				{
					this.OntfNrChanging(value);
					this.SendPropertyChanging();
					this._tfNr = value;
					this.SendPropertyChanged("tfNr");
					this.OntfNrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFraktArtEnhetsTyp", DbType="TinyInt NOT NULL")]
		public byte tfFraktArtEnhetsTyp
		{
			get
			{
				return this._tfFraktArtEnhetsTyp;
			}
			set
			{
				if ((this._tfFraktArtEnhetsTyp != value))
				{
					this.OntfFraktArtEnhetsTypChanging(value);
					this.SendPropertyChanging();
					this._tfFraktArtEnhetsTyp = value;
					this.SendPropertyChanged("tfFraktArtEnhetsTyp");
					this.OntfFraktArtEnhetsTypChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfGruppKod2", DbType="NVarChar(6)")]
		public string tfGruppKod2
		{
			get
			{
				return this._tfGruppKod2;
			}
			set
			{
				if ((this._tfGruppKod2 != value))
				{
					this.OntfGruppKod2Changing(value);
					this.SendPropertyChanging();
					this._tfGruppKod2 = value;
					this.SendPropertyChanged("tfGruppKod2");
					this.OntfGruppKod2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfGruppKod3", DbType="NVarChar(6)")]
		public string tfGruppKod3
		{
			get
			{
				return this._tfGruppKod3;
			}
			set
			{
				if ((this._tfGruppKod3 != value))
				{
					this.OntfGruppKod3Changing(value);
					this.SendPropertyChanging();
					this._tfGruppKod3 = value;
					this.SendPropertyChanged("tfGruppKod3");
					this.OntfGruppKod3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfGruppKod4", DbType="NVarChar(6)")]
		public string tfGruppKod4
		{
			get
			{
				return this._tfGruppKod4;
			}
			set
			{
				if ((this._tfGruppKod4 != value))
				{
					this.OntfGruppKod4Changing(value);
					this.SendPropertyChanging();
					this._tfGruppKod4 = value;
					this.SendPropertyChanged("tfGruppKod4");
					this.OntfGruppKod4Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfUpplAv", DbType="NVarChar(20)")]
		public string tfUpplAv
		{
			get
			{
				return this._tfUpplAv;
			}
			set
			{
				if ((this._tfUpplAv != value))
				{
					this.OntfUpplAvChanging(value);
					this.SendPropertyChanging();
					this._tfUpplAv = value;
					this.SendPropertyChanged("tfUpplAv");
					this.OntfUpplAvChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfRedDatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfRedDatum
		{
			get
			{
				return this._tfRedDatum;
			}
			set
			{
				if ((this._tfRedDatum != value))
				{
					this.OntfRedDatumChanging(value);
					this.SendPropertyChanging();
					this._tfRedDatum = value;
					this.SendPropertyChanged("tfRedDatum");
					this.OntfRedDatumChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfRedAv", DbType="NVarChar(20)")]
		public string tfRedAv
		{
			get
			{
				return this._tfRedAv;
			}
			set
			{
				if ((this._tfRedAv != value))
				{
					this.OntfRedAvChanging(value);
					this.SendPropertyChanging();
					this._tfRedAv = value;
					this.SendPropertyChanged("tfRedAv");
					this.OntfRedAvChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInPris2", DbType="Money")]
		public System.Nullable<decimal> tfInPris2
		{
			get
			{
				return this._tfInPris2;
			}
			set
			{
				if ((this._tfInPris2 != value))
				{
					this.OntfInPris2Changing(value);
					this.SendPropertyChanging();
					this._tfInPris2 = value;
					this.SendPropertyChanged("tfInPris2");
					this.OntfInPris2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfPrisMetod", DbType="SmallInt NOT NULL")]
		public short tfPrisMetod
		{
			get
			{
				return this._tfPrisMetod;
			}
			set
			{
				if ((this._tfPrisMetod != value))
				{
					this.OntfPrisMetodChanging(value);
					this.SendPropertyChanging();
					this._tfPrisMetod = value;
					this.SendPropertyChanged("tfPrisMetod");
					this.OntfPrisMetodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfWebbstatus", DbType="SmallInt NOT NULL")]
		public short tfWebbstatus
		{
			get
			{
				return this._tfWebbstatus;
			}
			set
			{
				if ((this._tfWebbstatus != value))
				{
					this.OntfWebbstatusChanging(value);
					this.SendPropertyChanging();
					this._tfWebbstatus = value;
					this.SendPropertyChanged("tfWebbstatus");
					this.OntfWebbstatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMaxProcentRabatt", DbType="Real")]
		public System.Nullable<float> tfMaxProcentRabatt
		{
			get
			{
				return this._tfMaxProcentRabatt;
			}
			set
			{
				if ((this._tfMaxProcentRabatt != value))
				{
					this.OntfMaxProcentRabattChanging(value);
					this.SendPropertyChanging();
					this._tfMaxProcentRabatt = value;
					this.SendPropertyChanged("tfMaxProcentRabatt");
					this.OntfMaxProcentRabattChanged();
				}
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Extensibility Method Definitions

        partial void OnCreated();

        partial void OntfArtIDChanging(long value);

        partial void OntfArtIDChanged();

        partial void OntfIDChanging(string value);

        partial void OntfIDChanged();

        partial void OntfFtgIDChanging(int value);

        partial void OntfFtgIDChanged();

        partial void OntfUpplDatumChanging(System.Nullable<System.DateTime> value);

        partial void OntfUpplDatumChanged();

        partial void OntfStreckKodChanging(string value);

        partial void OntfStreckKodChanged();

        partial void OntfStrukturartikelChanging(bool value);

        partial void OntfStrukturartikelChanged();

        partial void OntfBenamningChanging(string value);

        partial void OntfBenamningChanged();

        partial void OntfGruppKodChanging(string value);

        partial void OntfGruppKodChanged();

        partial void OntfEnhetsKodChanging(string value);

        partial void OntfEnhetsKodChanged();

        partial void OntfRabattKodChanging(string value);

        partial void OntfRabattKodChanged();

        partial void OntfUtPrisChanging(System.Nullable<decimal> value);

        partial void OntfUtPrisChanged();

        partial void OntfInPrisChanging(System.Nullable<decimal> value);

        partial void OntfInPrisChanged();

        partial void OntfKontKodChanging(string value);

        partial void OntfKontKodChanged();

        partial void OntfLevKodChanging(string value);

        partial void OntfLevKodChanged();

        partial void OntfLevArtNrChanging(string value);

        partial void OntfLevArtNrChanged();

        partial void OntfLevKod2Changing(string value);

        partial void OntfLevKod2Changed();

        partial void OntfLevArtNr2Changing(string value);

        partial void OntfLevArtNr2Changed();

        partial void OntfLagerplatsNrChanging(System.Nullable<int> value);

        partial void OntfLagerplatsNrChanged();

        partial void OntfViktChanging(System.Nullable<float> value);

        partial void OntfViktChanged();

        partial void OntfInfoChanging(string value);

        partial void OntfInfoChanged();

        partial void OntfLagersaldoChanging(System.Nullable<float> value);

        partial void OntfLagersaldoChanged();

        partial void OntfBestPunktChanging(System.Nullable<float> value);

        partial void OntfBestPunktChanged();

        partial void OntfLagerMaxChanging(System.Nullable<float> value);

        partial void OntfLagerMaxChanged();

        partial void OntfMinbestChanging(System.Nullable<float> value);

        partial void OntfMinbestChanged();

        partial void OntfReserveratAntalChanging(System.Nullable<float> value);

        partial void OntfReserveratAntalChanged();

        partial void OntfBestAntalChanging(System.Nullable<float> value);

        partial void OntfBestAntalChanged();

        partial void OntfTempBestChanging(System.Nullable<float> value);

        partial void OntfTempBestChanged();

        partial void OntfAngeFargChanging(bool value);

        partial void OntfAngeFargChanged();

        partial void OntfAngeStorlekChanging(bool value);

        partial void OntfAngeStorlekChanged();

        partial void OntfProvisionsKodChanging(string value);

        partial void OntfProvisionsKodChanged();

        partial void OntfAntIbuntChanging(System.Nullable<float> value);

        partial void OntfAntIbuntChanged();

        partial void OntfLoneRegistrerasChanging(bool value);

        partial void OntfLoneRegistrerasChanged();

        partial void OntfLoneArtChanging(System.Nullable<int> value);

        partial void OntfLoneArtChanged();

        partial void OntfGrundNettoPrisChanging(System.Nullable<decimal> value);

        partial void OntfGrundNettoPrisChanged();

        partial void OntfLevDagarChanging(System.Nullable<short> value);

        partial void OntfLevDagarChanged();

        partial void OntfArtTypChanging(System.Nullable<byte> value);

        partial void OntfArtTypChanged();

        partial void OntfLevID1Changing(System.Nullable<int> value);

        partial void OntfLevID1Changed();

        partial void OntfLevID2Changing(System.Nullable<int> value);

        partial void OntfLevID2Changed();

        partial void OntfInaktiveradChanging(bool value);

        partial void OntfInaktiveradChanged();

        partial void OntfLagerplatsChanging(string value);

        partial void OntfLagerplatsChanged();

        partial void OntfVisaInklMomsChanging(bool value);

        partial void OntfVisaInklMomsChanged();

        partial void OntfLnkArtIDChanging(string value);

        partial void OntfLnkArtIDChanged();

        partial void OntfLnkFtgIDChanging(System.Nullable<int> value);

        partial void OntfLnkFtgIDChanged();

        partial void OntfStorlekChanging(string value);

        partial void OntfStorlekChanged();

        partial void OntfFargChanging(string value);

        partial void OntfFargChanged();

        partial void OntfHuvudArtIDChanging(string value);

        partial void OntfHuvudArtIDChanged();

        partial void OntfFraktArtIDChanging(string value);

        partial void OntfFraktArtIDChanged();

        partial void OntfBildChanging(string value);

        partial void OntfBildChanged();

        partial void OntfLayoutChanging(System.Nullable<int> value);

        partial void OntfLayoutChanged();

        partial void OntfNrChanging(string value);

        partial void OntfNrChanged();

        partial void OntfFraktArtEnhetsTypChanging(byte value);

        partial void OntfFraktArtEnhetsTypChanged();

        partial void OntfGruppKod2Changing(string value);

        partial void OntfGruppKod2Changed();

        partial void OntfGruppKod3Changing(string value);

        partial void OntfGruppKod3Changed();

        partial void OntfGruppKod4Changing(string value);

        partial void OntfGruppKod4Changed();

        partial void OntfUpplAvChanging(string value);

        partial void OntfUpplAvChanged();

        partial void OntfRedDatumChanging(System.Nullable<System.DateTime> value);

        partial void OntfRedDatumChanged();

        partial void OntfRedAvChanging(string value);

        partial void OntfRedAvChanged();

        partial void OntfInPris2Changing(System.Nullable<decimal> value);

        partial void OntfInPris2Changed();

        partial void OntfPrisMetodChanging(short value);

        partial void OntfPrisMetodChanged();

        partial void OntfWebbstatusChanging(short value);

        partial void OntfWebbstatusChanged();

        partial void OntfMaxProcentRabattChanging(System.Nullable<float> value);

        partial void OntfMaxProcentRabattChanged();

        #endregion
    }
}
