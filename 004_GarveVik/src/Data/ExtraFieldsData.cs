/*
 * Maps one regExtraFields_Data row for LINQ to SQL and links it to a parent ExtraField through
 * tfFieldID and tfFtgID. Each setter acts only on a real change, raising PropertyChanging before
 * the write and PropertyChanged after it. The ExtraField setter moves the row between parents'
 * ExtraFieldsDatas collections and copies the parent's keys into the foreign-key fields.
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
	/// The primary key is the three columns tfFieldID, tfDataID and tfFtgID together, and two of
	/// them also form the foreign key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="regExtraFields_Data")]
	internal class ExtraFieldsData : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _tfFieldID;
		
		private string _tfDataID;
		
		private int _tfFtgID;
		
		private string _tfValue;
		
		private EntityRef<ExtraField> _ExtraField;

		public ExtraFieldsData()
		{
			// A default EntityRef holds no entity and reports nothing loaded or assigned, so the
			// key setters may run until ExtraField is set or loaded.
			this._ExtraField = default(EntityRef<ExtraField>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFieldID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfFieldID
		{
			get
			{
				return this._tfFieldID;
			}
			set
			{
				if ((this._tfFieldID != value))
				{
					// Once the parent is loaded or assigned, the key must change through
					// ExtraField. A direct write here throws, so the key and the reference cannot
					// disagree.
					if (this._ExtraField.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._tfFieldID = value;
					this.SendPropertyChanged("tfFieldID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfDataID", DbType="NVarChar(30) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string tfDataID
		{
			get
			{
				return this._tfDataID;
			}
			set
			{
				if ((this._tfDataID != value))
				{
					this.SendPropertyChanging();
					this._tfDataID = value;
					this.SendPropertyChanged("tfDataID");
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
					if (this._ExtraField.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._tfFtgID = value;
					this.SendPropertyChanged("tfFtgID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfValue", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string tfValue
		{
			get
			{
				return this._tfValue;
			}
			set
			{
				if ((this._tfValue != value))
				{
					this.SendPropertyChanging();
					this._tfValue = value;
					this.SendPropertyChanged("tfValue");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ExtraField_ExtraFieldsData", Storage="_ExtraField", ThisKey="tfFieldID,tfFtgID", OtherKey="tfID,tfFtgID", IsForeignKey=true)]
		public ExtraField ExtraField
		{
			get
			{
				return this._ExtraField.Entity;
			}
			set
			{
				ExtraField previousValue = this._ExtraField.Entity;
				// The second test lets a first assignment through even when it repeats the current
				// value, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._ExtraField.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if Remove calls back into
						// this setter it finds no previous entity left to detach.
						this._ExtraField.Entity = null;
						previousValue.ExtraFieldsDatas.Remove(this);
					}
					this._ExtraField.Entity = value;
					if ((value != null))
					{
						value.ExtraFieldsDatas.Add(this);
						// These fields are written directly, which skips the key guard and their
						// own notifications. For a parent with tfID 7 and tfFtgID 2, tfFieldID
						// becomes 7 and tfFtgID becomes 2.
						this._tfFieldID = value.tfID;
						this._tfFtgID = value.tfFtgID;
					}
					else
					{
						// Detaching resets both keys to 0.
						this._tfFieldID = default(int);
						this._tfFtgID = default(int);
					}
					this.SendPropertyChanged("ExtraField");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Every changing notification passes the one shared args instance with an empty
				// name, so handlers cannot tell which property is about to change.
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
