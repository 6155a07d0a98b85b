/*
 * Keeps a per-company stock ledger for articles in two tables: a transaction log and inventory
 * snapshot rows that hold the amount and moving average price after each step. Public IOlf methods
 * convert string and double input and call private workers, which open an OleDbConnection and do
 * their writes inside one database transaction. On failure the public methods pass the exception
 * to SetError and return false. Each stock change writes a snapshot row and a transaction row.
 * RecalculateInventoryIfNeccessary then deletes later snapshots, replays later transactions in
 * date and id order, and copies the final amount and average onto the article row.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using BELRATIA;
using BELRATIA.Common;
using BELRATIA.Data.Query;
using BELRATIA.Exceptions;
using GarveVik.Common;
using GarveVik.Forms;

#endregion

namespace GarveVik.Operations.Olf
{
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.None )]
	[System.Runtime.InteropServices.ComVisible( true )]
	// ReSharper disable once InconsistentNaming
	internal class COlf : COperation, IOlf
	{
		/// <summary>
		/// Starts at -1 and is overwritten by PerformOlfTransaction and UpdateOlfInventory with the
		/// id from GetLastAddedId. The field keeps that id even when the database transaction is
		/// later rolled back.
		/// </summary>
		private int _LastTransactionId = -1;
		/// <summary>
		/// Same life cycle as _LastTransactionId, but holds the id of the snapshot row written for
		/// the caller's own change, not the snapshot rows rebuilt during replay.
		/// </summary>
		private int _LastInventoryId = -1;

		#region Constructor

		internal COlf( COperator Operator )
			: base( Operator )
		{
		}

		#endregion

		#region Olf

		#region Inner Class: COlfTransaction

		// ReSharper disable once InconsistentNaming
		private class COlfTransaction
		{
			#region Properties

			/// <summary>
			/// One transaction-table row buffered by RecalculateInventoryIfNeccessary, so the
			/// replay can insert and update after the reader is closed. Id is the row whose
			/// tfInventoryId is repointed to its rebuilt snapshot.
			/// </summary>
			public int Id { get; set; }

			public double Amount { get; set; }

			/// <summary>
			/// Null when the stored tfPricePerArticle is null. A SetInventory row with a null price
			/// keeps the running average during replay.
			/// </summary>
			public decimal? PricePerArticle { get; set; }

			/// <summary>
			/// Cast straight from the stored integer, so it depends on ETransactionType values
			/// matching what AddOlfTransactionRow wrote.
			/// </summary>
			public ETransactionType TransactionType { get; set; }

			public bool IsInventory { get; set; }

			/// <summary>
			/// Becomes the date of the snapshot row rebuilt for this transaction.
			/// </summary>
			public DateTime Date { get; set; }

			#endregion
		}

		#endregion

		/// <summary>
		/// Owns a short-lived connection that is disposed as soon as the schema steps finish.
		/// </summary>
		private void CreateOlfTablesIfNeccessary()
		{
			using ( var Connection = new OleDbConnection( ConnectionString ) )
			{
				Connection.Open();
				this.CreateOlfTablesIfNeccessary( Connection );
			}
		}

		/// <summary>
		/// Each step sits in its own try block with an empty catch, so a failing step does not stop
		/// the ones after it. For example, adding a column that already exists fails and is
		/// skipped. The tables are created before the ALTER statements, and OLF_Inventory exists
		/// before the foreign key that references it.
		/// </summary>
		private void CreateOlfTablesIfNeccessary( IDbConnection Connection )
		{
			try
			{
				try
				{
					// Probe query: the condition 1=0 returns no rows, so it only throws when the
					// table cannot be queried, and then the catch creates it.
					new CQuerySelect( Connection )
						.AddTable( CConstants.TableOlfTransactions )
						.AddColumn( "1" )
						.AddCondition( "1=0" )
						.ExecuteNonQuery();
				}
				catch
				{
					// Base schema of the transaction log. The columns added by the ALTER
					// statements below are not part of this CREATE, so a fresh table gets them
					// through those later steps too.
					new CQueryCreateTable( Connection, CConstants.TableOlfTransactions )
						.AddColumn( "tfId", DatabaseSyntax.AutoIncrement + " PRIMARY KEY NOT NULL" )
						.AddColumn( "tfCompanyId", DatabaseSyntax.Int32 + " NOT NULL" )
						.AddColumn( "tfDocumentNr", DatabaseSyntax.Int32 )
						.AddColumn( "tfArticleNr", DatabaseSyntax.String( 30 ) + " NOT NULL" )
						.AddColumn( "tfAmount", DatabaseSyntax.Double + " NOT NULL" )
						.AddColumn( "tfPricePerArticle", DatabaseSyntax.Money )
						.AddColumn( "tfTransactionType", DatabaseSyntax.Int32 + " NOT NULL" )
						.AddColumn( "tfIsInventory", DatabaseSyntax.Bool + " NOT NULL" )
						.AddColumn( "tfDate", DatabaseSyntax.DateTime + " NOT NULL" )
						.ExecuteNonQuery();
				}
			}
			catch
			{
			}

			// Same probe-then-create pattern for the snapshot table. It runs even if creating the
			// transaction table failed, because that failure is swallowed by the outer catch.
			try
			{
				try
				{
					new CQuerySelect( Connection )
						.AddTable( CConstants.TableOlfInventory )
						.AddColumn( "1" )
						.AddCondition( "1=0" )
						.ExecuteNonQuery();
				}
				catch
				{
					new CQueryCreateTable( Connection, CConstants.TableOlfInventory )
						.AddColumn( "tfId", DatabaseSyntax.AutoIncrement + " PRIMARY KEY NOT NULL" )
						.AddColumn( "tfCompanyId", DatabaseSyntax.Int32 + " NOT NULL" )
						.AddColumn( "tfArticleNr", DatabaseSyntax.String( 30 ) + " NOT NULL" )
						.AddColumn( "tfAmount", DatabaseSyntax.Double + " NOT NULL" )
						.AddColumn( "tfAveragePrice", DatabaseSyntax.Money )
						.AddColumn( "tfDate", DatabaseSyntax.DateTime + " NOT NULL" )
						.ExecuteNonQuery();
				}
			}
			catch
			{
			}

			try
			{
				// DatabaseSyntax.Switch chooses between the two strings according to the database
				// syntax in use, so one ALTER text serves both.
				var ColumnKeyword = DatabaseSyntax.Switch( "COLUMN ", "" );
				// The DEFAULT 0 gives rows that already exist a value, so the NOT NULL constraint
				// can hold when the column is added.
				new CQuery( Connection, "ALTER TABLE OLF_Transactions ADD " + ColumnKeyword + "tfType " + DatabaseSyntax.Int32 +
				                        " NOT NULL DEFAULT " + 0 ).ExecuteNonQuery();
			}
			catch
			{
			}

			try
			{
				var ColumnKeyword = DatabaseSyntax.Switch( "COLUMN ", "" );
				new CQuery( Connection, "ALTER TABLE OLF_Transactions ADD " + ColumnKeyword + "tfReason " + DatabaseSyntax.String() )
					.ExecuteNonQuery();
			}
			catch
			{
			}

			try
			{
				var ColumnKeyword = DatabaseSyntax.Switch( "COLUMN ", "" );
				// The column and its foreign key share one try block, so the key is only attempted
				// after the column was added. ON DELETE SET NULL clears tfInventoryId when
				// RecalculateInventoryIfNeccessary deletes a snapshot, before the replay sets it
				// again.
				new CQuery( Connection, "ALTER TABLE OLF_Transactions ADD " + ColumnKeyword + "tfInventoryId " + DatabaseSyntax.Int32 )
					.ExecuteNonQuery();
				new CQuery( Connection,
					"ALTER TABLE OLF_Transactions ADD FOREIGN KEY (tfInventoryId) REFERENCES OLF_Inventory (tfId) ON UPDATE CASCADE ON DELETE SET NULL" )
					.ExecuteNonQuery();
			}
			catch
			{
			}

			try
			{
				var ColumnKeyword = DatabaseSyntax.Switch( "COLUMN ", "" );
				// Same pattern as tfInventoryId: when the referenced user row is deleted, tfUserId
				// becomes null.
				new CQuery( Connection, "ALTER TABLE OLF_Transactions ADD " + ColumnKeyword + "tfUserId " + DatabaseSyntax.String( 20 ) )
					.ExecuteNonQuery();
				new CQuery( Connection,
					"ALTER TABLE OLF_Transactions ADD FOREIGN KEY (tfUserId) REFERENCES regAnvandare (tfId) ON UPDATE CASCADE ON DELETE SET NULL" )
					.ExecuteNonQuery();
			}
			catch
			{
			}

			try
			{
				var ColumnKeyword = DatabaseSyntax.Switch( "COLUMN ", "" );
				// The order columns are nullable. AddOlfTransactionRow leaves them unset when the
				// caller passes no order data.
				new CQuery( Connection, "ALTER TABLE OLF_Transactions ADD " + ColumnKeyword + "tfOrderNr " + DatabaseSyntax.Int64 )
					.ExecuteNonQuery();
			}
			catch
			{
			}

			try
			{
				var ColumnKeyword = DatabaseSyntax.Switch( "COLUMN ", "" );
				new CQuery( Connection, "ALTER TABLE OLF_Transactions ADD " + ColumnKeyword + "tfOrderTax " + DatabaseSyntax.Double )
					.ExecuteNonQuery();
			}
			catch
			{
			}

			try
			{
				var ColumnKeyword = DatabaseSyntax.Switch( "COLUMN ", "" );
				new CQuery( Connection, "ALTER TABLE OLF_Transactions ADD " + ColumnKeyword + "tfOrderPrice " + DatabaseSyntax.Money )
					.ExecuteNonQuery();
			}
			catch
			{
			}

			try
			{
				var ColumnKeyword = DatabaseSyntax.Switch( "COLUMN ", "" );
				new CQuery( Connection, "ALTER TABLE OLF_Transactions ADD " + ColumnKeyword + "tfOrderDiscount " + DatabaseSyntax.Money )
					.ExecuteNonQuery();
			}
			catch
			{
			}

			try
			{
				var ColumnKeyword = DatabaseSyntax.Switch( "COLUMN ", "" );
				new CQuery( Connection, "ALTER TABLE OLF_Transactions ADD " + ColumnKeyword + "tfOrderSum " + DatabaseSyntax.Money )
					.ExecuteNonQuery();
			}
			catch
			{
			}
		}

		/// <summary>
		/// The ShowNewInventoryDialog flag is checked first, so it wins when both flags are set;
		/// with neither set, the CInventory form is used. Any dialog result other than OK reports
		/// Cancelled as true.
		/// </summary>
		private void DisplayOlfInventoryDialog( string UserId, ref bool Cancelled )
		{
			if ( CConstants.ShowNewInventoryDialog )
			{
				var Form = new CInventoryNEW();
				Cancelled = ( Form.ShowDialog( this, UserId ) != DialogResult.OK );
			}
			else if ( CConstants.ShowOldInventoryDialog )
			{
				var Form = new CInventoryOLD();
				Cancelled = ( Form.ShowDialog( this, UserId ) != DialogResult.OK );
			}
			else
			{
				var Form = new CInventory();
				Cancelled = ( Form.ShowDialog( this, UserId ) != DialogResult.OK );
			}
		}

		/// <summary>
		/// Connection-owning overload: the connection lives only for this one call and its database
		/// transaction.
		/// </summary>
		private void PerformOlfTransaction( ETransactionType TransactionType,
			DateTime DateTime,
			string UserId,
			int DocumentNr,
			string Reason,
			string ArticleNr,
			double Amount,
			decimal PricePerArticle,
			long? OrderNr,
			double? OrderTax,
			decimal? OrderPrice,
			decimal? OrderDiscount,
			decimal? OrderSum,
			EType Type,
			EReserveType ReserveType )
		{
			using ( var Connection = new OleDbConnection( ConnectionString ) )
			{
				Connection.Open();
				this.PerformOlfTransaction( Connection,
					TransactionType,
					DateTime,
					UserId,
					DocumentNr,
					Reason,
					ArticleNr,
					Amount,
					PricePerArticle,
					OrderNr,
					OrderTax,
					OrderPrice,
					OrderDiscount,
					OrderSum,
					Type,
					ReserveType );
			}
		}

		/// <summary>
		/// Validates the input, adds the movement to the snapshot in force at DateTime, stores both
		/// rows, replays every later transaction and, if asked, adjusts the article's reservation.
		/// All of this runs in one database transaction, and any exception rolls back everything
		/// before being rethrown.
		/// </summary>
		private void PerformOlfTransaction( IDbConnection Connection,
			ETransactionType TransactionType,
			DateTime DateTime,
			string UserId,
			int DocumentNr,
			string Reason,
			string ArticleNr,
			double Amount,
			decimal PricePerArticle,
			long? OrderNr,
			double? OrderTax,
			decimal? OrderPrice,
			decimal? OrderDiscount,
			decimal? OrderSum,
			EType Type,
			EReserveType ReserveType )
		{
			using ( var Transaction = Connection.BeginTransaction() )
				try
				{
					var CurrentAmount = 0.0;
					var CurrentAveragePrice = 0.0m;
					var LastAmount = 0.0;
					var LastAveragePrice = 0.0m;

					// Setting an absolute stock level needs different rows, so that type is
					// rejected here and has to go through UpdateOlfInventory.
					if ( TransactionType == ETransactionType.SetInventory )
					{
						throw new CSilentException( "Transaktionstypen " + ETransactionType.SetInventory +
						                            " stöds inte i PerformOlfTransaction, anropa UpdateOlfInventory istället!" );
					}

					// A zero movement would add a row that changes nothing, so it is rejected
					// before any query runs.
					if ( Amount == 0.0 )
					{
						throw new CSilentException( "Felaktigt antal artiklar, får inte vara 0!" );
					}

					// Zero is allowed as a price; only negative prices are rejected.
					if ( PricePerArticle < 0.0m )
					{
						throw new CSilentException( "Felaktigt artikelpris, måste vara 0 eller större (ni angav \"" +
						                            PricePerArticle.ToString( "0.00", BELRATIA.CConstants.NumberFormat ) + "\")!" );
					}

					// A negative add is turned into a positive subtract, e.g. Add -5 becomes
					// Subtract 5. Every later step therefore sees a positive Amount, and the
					// stored row and the reservation adjustment use that sign. A negative subtract
					// is rejected outright.
					if ( Amount < 0.0 )
					{
						switch ( TransactionType )
						{
							case ETransactionType.AddToInventory:
								Amount = -Amount;
								TransactionType = ETransactionType.SubtractFromInventory;
								break;
							default:
								throw new
									CSilentException( "Borttagning med negativt antal artiklar kan ge felaktigt lagerpris och tillåts därför inte!" );
						}
					}

					// Throws if the company has no article with this number, which aborts and
					// rolls back before any row is written.
					AssertArticleExists( Transaction, ArticleNr );

					// Reads the snapshot in force at DateTime inside the same transaction. If no
					// snapshot exists, it starts from amount 0 and average 0.
					GetOlfArticleInfo( Transaction, Connection, DateTime, ArticleNr, out LastAmount, out LastAveragePrice );

					// Example: last state 10 at 20.00, add 5 at 26.00, gives (10*20 + 5*26)/15 =
					// 15 at 22.00. Subtracting 4 instead passes -4 and gives 6, still at 20.00.
					switch ( TransactionType )
					{
						case ETransactionType.AddToInventory:
							CalculateAmountAndPrice( LastAmount,
								LastAveragePrice,
								Amount,
								PricePerArticle,
								out CurrentAmount,
								out CurrentAveragePrice );
							break;
						case ETransactionType.SubtractFromInventory:
							CalculateAmountAndPrice( LastAmount,
								LastAveragePrice,
								-Amount,
								PricePerArticle,
								out CurrentAmount,
								out CurrentAveragePrice );
							break;
					}

					// The snapshot is written first so its id can be stored in the transaction
					// row's tfInventoryId.
					_LastInventoryId = AddOlfInventoryRow( Transaction, DateTime, ArticleNr, CurrentAmount, CurrentAveragePrice );
					_LastTransactionId = AddOlfTransactionRow( Transaction,
						DateTime,
						UserId,
						DocumentNr,
						Reason,
						ArticleNr,
						Amount,
						PricePerArticle,
						OrderNr,
						OrderTax,
						OrderPrice,
						OrderDiscount,
						OrderSum,
						TransactionType,
						Type,
						_LastInventoryId );
					// The new rows carry tfDate equal to DateTime. Snapshots are deleted and
					// transactions replayed only when strictly later, so the new snapshot stays
					// and this transaction is not applied twice.
					RecalculateInventoryIfNeccessary( Transaction, DateTime, ArticleNr, CurrentAmount, CurrentAveragePrice );

					// Changes tfReserveratAntal by the normalised Amount, with the sign the caller
					// chose. Any other reserve type leaves the reservation untouched.
					switch ( ReserveType )
					{
						case EReserveType.AddAmountToArticleReservation:
							UpdateOlfArticleReservation( Transaction, ArticleNr, Amount );
							break;
						case EReserveType.SubtractAmountFromArticleReservation:
							UpdateOlfArticleReservation( Transaction, ArticleNr, -Amount );
							break;
					}

					// When the operator's RollbackTransaction flag is set, every write is undone
					// even on success. The id fields still hold the ids assigned inside the
					// rolled-back transaction.
					if ( Operator.RollbackTransaction )
					{
						Transaction.Rollback();
					}
					else
					{
						Transaction.Commit();
					}
				}
				catch
				{
					Transaction.Rollback();
					throw;
				}
		}

		/// <summary>
		/// Connection-owning overload of the set-stock worker.
		/// </summary>
		private void UpdateOlfInventory( DateTime DateTime,
			string UserId,
			int DocumentNr,
			string Reason,
			string ArticleNr,
			double Amount,
			decimal? AveragePrice )
		{
			using ( var Connection = new OleDbConnection( ConnectionString ) )
			{
				Connection.Open();
				this.UpdateOlfInventory( Connection,
					DateTime,
					UserId,
					DocumentNr,
					Reason,
					ArticleNr,
					Amount,
					AveragePrice );
			}
		}

		/// <summary>
		/// Sets the stock of an article to an absolute Amount at DateTime, and optionally sets its
		/// average price. It records this as a SetInventory transaction and replays everything
		/// after it, all inside one database transaction.
		/// </summary>
		private void UpdateOlfInventory( IDbConnection Connection,
			DateTime DateTime,
			string UserId,
			int DocumentNr,
			string Reason,
			string ArticleNr,
			double Amount,
			decimal? AveragePrice )
		{
			using ( var Transaction = Connection.BeginTransaction() )
				try
				{
					var CurrentAmount = 0.0;
					var CurrentAveragePrice = 0.0m;

					// Zero is a valid target stock; only negative amounts are rejected.
					if ( Amount < 0.0 )
					{
						throw new CSilentException( "Felaktigt antal artiklar, måste vara 0 eller större (ni angav \"" + Amount + "\")!" );
					}

					// A null AveragePrice means the average in force at DateTime is kept. Only an
					// explicit negative price is rejected.
					if ( AveragePrice.HasValue && AveragePrice.Value < 0.0m )
					{
						throw new
							CSilentException( "Felaktigt artikelpris, måste vara 0 eller större (ni angav \"" + AveragePrice + "\")!" );
					}

					AssertArticleExists( Transaction, ArticleNr );

					// Reads the state at DateTime. CurrentAveragePrice is used below whenever no
					// new price is given.
					GetOlfArticleInfo( Transaction, Connection, DateTime, ArticleNr, out CurrentAmount, out CurrentAveragePrice );

					var Differs = true;

					// Because Differs is true and || short-circuits, the block always runs, even
					// when the amount and price are unchanged. AveragePrice.Value is therefore
					// never read when the price is null.
					if ( Differs ||
					     ( Amount != CurrentAmount ) ||
					     ( AveragePrice.Value != CurrentAveragePrice ) )
					{
						// Example: the state at DateTime is 12 at 18.00 and the call has Amount 7
						// and a null price. The snapshot becomes 7 at 18.00.
						_LastInventoryId = AddOlfInventoryRow( Transaction,
							DateTime,
							ArticleNr,
							Amount,
							AveragePrice ?? CurrentAveragePrice );
						// Passing -1 as the document number makes AddOlfTransactionRow leave
						// tfDocumentNr unset. A null price is stored as null, and during replay
						// that keeps the running average. EType.Inventory stores tfIsInventory as
						// true.
						_LastTransactionId = AddOlfTransactionRow( Transaction,
							DateTime,
							UserId,
							-1,
							Reason,
							ArticleNr,
							Amount,
							AveragePrice,
							null,
							null,
							null,
							null,
							null,
							ETransactionType.SetInventory,
							EType.Inventory,
							_LastInventoryId );
						RecalculateInventoryIfNeccessary( Transaction,
							DateTime,
							ArticleNr,
							Amount,
							AveragePrice ?? CurrentAveragePrice );
					}

					if ( Operator.RollbackTransaction )
					{
						Transaction.Rollback();
					}
					else
					{
						Transaction.Commit();
					}
				}
				catch ( Exception ex )
				{
					Transaction.Rollback();
					throw ex;
				}
		}

		/// <summary>
		/// Connection-owning overload of the single-article rebuild.
		/// </summary>
		private void RecalculateOlfInventoryForArticle( string ArticleNr, DateTime? DateTime )
		{
			using ( var Connection = new OleDbConnection( ConnectionString ) )
			{
				Connection.Open();
				RecalculateOlfInventoryForArticle( Connection, ArticleNr, DateTime );
			}
		}

		/// <summary>
		/// Rebuilds snapshots and article totals for one article after an optional date, inside one
		/// database transaction.
		/// </summary>
		private void RecalculateOlfInventoryForArticle( IDbConnection Connection, string ArticleNr, DateTime? DateTime )
		{
			using ( var Transaction = Connection.BeginTransaction() )
				try
				{
					var CurrentAmount = 0.0;
					var CurrentAveragePrice = 0.0m;

					// With a date, replay starts from the snapshot in force at that date. Without
					// one, it starts from 0 and 0, and RecalculateInventoryIfNeccessary deletes
					// all the article's snapshots and replays its whole history. The null
					// connection argument is fine here because a non-null transaction is always
					// used for the query.
					if ( DateTime.HasValue )
					{
						GetOlfArticleInfo( Transaction, null, DateTime.Value, ArticleNr, out CurrentAmount, out CurrentAveragePrice );
					}

					RecalculateInventoryIfNeccessary( Transaction, DateTime, ArticleNr, CurrentAmount, CurrentAveragePrice );

					if ( Operator.RollbackTransaction )
					{
						Transaction.Rollback();
					}
					else
					{
						Transaction.Commit();
					}
				}
				catch
				{
					Transaction.Rollback();
					throw;
				}
		}

		private void RecalculateOlfInventoryForAllArticles( DateTime? DateTime )
		{
			using ( var Connection = new OleDbConnection( ConnectionString ) )
			{
				Connection.Open();
				RecalculateOlfInventoryForAllArticles( Connection, DateTime );
			}
		}

		/// <summary>
		/// All articles are rebuilt in one database transaction, so a failure on any article undoes
		/// the rebuild for every article.
		/// </summary>
		private void RecalculateOlfInventoryForAllArticles( IDbConnection Connection, DateTime? DateTime )
		{
			using ( var Transaction = Connection.BeginTransaction() )
				try
				{
					// Each article starts from its own state at the date, or from 0 and 0 when
					// there is no date. Nothing carries over between articles.
					foreach ( var ArticleNr in this.GetAllArticleNrs( Transaction ) )
					{
						var CurrentAmount = 0.0;
						var CurrentAveragePrice = 0.0m;

						if ( DateTime.HasValue )
						{
							GetOlfArticleInfo( Transaction,
								null,
								DateTime.Value,
								ArticleNr,
								out CurrentAmount,
								out CurrentAveragePrice );
						}

						RecalculateInventoryIfNeccessary( Transaction, DateTime, ArticleNr, CurrentAmount, CurrentAveragePrice );
					}

					if ( Operator.RollbackTransaction )
					{
						Transaction.Rollback();
					}
					else
					{
						Transaction.Commit();
					}
				}
				catch
				{
					Transaction.Rollback();
					throw;
				}
		}

		/// <summary>
		/// Connection-owning overload of the latest-state lookup.
		/// </summary>
		private void GetCurrentOlfArticleInfo( string ArticleNr, out double Amount, out decimal AveragePrice )
		{
			using ( var Connection = new OleDbConnection( ConnectionString ) )
			{
				Connection.Open();
				GetCurrentOlfArticleInfo( Connection, ArticleNr, out Amount, out AveragePrice );
			}
		}

		/// <summary>
		/// Returns the newest snapshot regardless of date. The tfId DESC ordering picks the row
		/// written last among snapshots with the same date. If the article has no snapshot row, the
		/// result is 0 and 0.
		/// </summary>
		private void GetCurrentOlfArticleInfo( IDbConnection Connection, string ArticleNr, out double Amount, out decimal AveragePrice )
		{
			Amount = 0.0;
			AveragePrice = 0;

			var QueryGetArticleInfo = new CQuerySelect( Connection )
				.AddTable( CConstants.TableOlfInventory )
				.AddColumn( "tfAmount" )
				.AddColumn( "tfAveragePrice" )
				.AddCondition( "tfCompanyId = " + CompanyId )
				.AddCondition( "tfArticleNr = '" + ArticleNr.Replace( "'", "''" ) + "'" )
				.AddOrder( "tfDate DESC" )
				.AddOrder( "tfId DESC" );
			QueryGetArticleInfo.Limit = 1;

			using ( var Reader = QueryGetArticleInfo.ExecuteReader() )
			{
				if ( Reader.Read() )
				{
					Amount = CConverter.Instance.ObjectToDouble( Reader["tfAmount"], 0.0 );
					AveragePrice = CConverter.Instance.ObjectToDecimal( Reader["tfAveragePrice"], 0 );
				}
			}
		}

		/// <summary>
		/// Connection-owning overload. The null transaction makes the query run on the connection.
		/// </summary>
		private void GetOlfArticleInfo( DateTime DateTime, string ArticleNr, out double Amount, out decimal AveragePrice )
		{
			using ( var Connection = new OleDbConnection( ConnectionString ) )
			{
				Connection.Open();
				GetOlfArticleInfo( null, Connection, DateTime, ArticleNr, out Amount, out AveragePrice );
			}
		}

		/// <summary>
		/// Returns the newest snapshot dated at or before DateTime, in the transaction when one is
		/// given and otherwise on the connection. For example, with snapshots on 1 March (10 units)
		/// and 5 March (15 units), a query for 3 March gives 10. Dates are compared as yyyy-MM-dd
		/// HH:mm:ss text, so precision ends at whole seconds.
		/// </summary>
		private void GetOlfArticleInfo( IDbTransaction Transaction,
			IDbConnection Connection,
			DateTime DateTime,
			string ArticleNr,
			out double Amount,
			out decimal AveragePrice )
		{
			Amount = 0.0;
			AveragePrice = 0;

			var QueryGetArticleInfo = Transaction != null
				? new CQuerySelect( Transaction )
				: new CQuerySelect( Connection );
			QueryGetArticleInfo
				.AddTable( CConstants.TableOlfInventory )
				.AddColumn( "tfAmount" )
				.AddColumn( "tfAveragePrice" )
				.AddCondition( "tfCompanyId = " + CompanyId )
				.AddCondition( "tfArticleNr = '" + ArticleNr.Replace( "'", "''" ) + "'" )
				.AddCondition( "tfDate <= '" + DateTime.ToString( "yyyy-MM-dd HH:mm:ss" ) + "'" )
				.AddOrder( "tfDate DESC" )
				.AddOrder( "tfId DESC" );
			QueryGetArticleInfo.Limit = 1;

			using ( var Reader = QueryGetArticleInfo.ExecuteReader() )
			{
				if ( Reader.Read() )
				{
					Amount = CConverter.Instance.ObjectToDouble( Reader["tfAmount"], 0.0 );
					AveragePrice = CConverter.Instance.ObjectToDecimal( Reader["tfAveragePrice"], 0 );
				}
			}
		}

		/// <summary>
		/// Counts matching article rows for the current company. A count of zero, or a scalar the
		/// converter turns into 0, throws a CSilentException.
		/// </summary>
		private void AssertArticleExists( IDbTransaction Transaction, string ArticleNr )
		{
			var QueryExists = new CQuerySelect( Transaction )
				.AddTable( CConstants.TableArticles )
				.AddColumn( "COUNT(*)" )
				.AddCondition( "tfFtgID = " + CompanyId )
				.AddCondition( "tfID = '" + ArticleNr.Replace( "'", "''" ) + "'" );

			var Count = CConverter.Instance.ObjectToInt( QueryExists.ExecuteScalar(), 0 );

			if ( Count <= 0 )
			{
				throw new CSilentException( "Det finns ingen artikel för företag " + CompanyId + " med art.nr \"" + ArticleNr + "\"!" );
			}
		}

		/// <summary>
		/// Writes one log row and returns its id. Optional columns are left out when the value is
		/// missing: a negative document number, a null price, an empty reason or user, or null
		/// order values. GetLastAddedId runs on the same transaction right after the insert, so it
		/// reads the id of this row.
		/// </summary>
		private int AddOlfTransactionRow( IDbTransaction Transaction,
			DateTime DateTime,
			string UserId,
			int DocumentNr,
			string Reason,
			string ArticleNr,
			double Amount,
			decimal? PricePerArticle,
			long? OrderNr,
			double? OrderTax,
			decimal? OrderPrice,
			decimal? OrderDiscount,
			decimal? OrderSum,
			ETransactionType TransactionType,
			EType Type,
			int? InventoryId )
		{
			var Query = new CQueryInsert( Transaction, CConstants.TableOlfTransactions );
			Query.NamedParameters = false;
			Query.AddValue( "tfCompanyId", CompanyId );
			if ( DocumentNr >= 0 )
			{
				Query.AddValue( "tfDocumentNr", DocumentNr );
			}
			Query.AddValue( "tfArticleNr", ArticleNr );
			Query.AddValue( "tfAmount", Amount );
			if ( PricePerArticle.HasValue )
			{
				Query.AddValue( "tfPricePerArticle", PricePerArticle.Value );
			}
			Query.AddValue( "tfTransactionType", (int)TransactionType );
			Query.AddValue( "tfIsInventory", Type == EType.Inventory );
			Query.AddValue( "tfDate", DateTime.ToString( "yyyy-MM-dd HH:mm:ss" ) );
			Query.AddValue( "tfType", (int)Type );
			if ( !string.IsNullOrEmpty( Reason ) )
			{
				Query.AddValue( "tfReason", Reason );
			}
			if ( InventoryId.HasValue )
			{
				Query.AddValue( "tfInventoryId", InventoryId.Value.ToString() );
			}
			if ( !string.IsNullOrEmpty( UserId ) )
			{
				Query.AddValue( "tfUserId", UserId );
			}
			if ( OrderNr.HasValue )
			{
				Query.AddValue( "tfOrderNr", OrderNr.Value );
			}
			if ( OrderTax.HasValue )
			{
				Query.AddValue( "tfOrderTax", OrderTax.Value );
			}
			if ( OrderPrice.HasValue )
			{
				Query.AddValue( "tfOrderPrice", OrderPrice.Value );
			}
			if ( OrderDiscount.HasValue )
			{
				Query.AddValue( "tfOrderDiscount", OrderDiscount.Value );
			}
			if ( OrderSum.HasValue )
			{
				Query.AddValue( "tfOrderSum", OrderSum.Value );
			}
			Query.ExecuteNonQuery();
			return CCommon.Instance.GetLastAddedId( Transaction );
		}

		/// <summary>
		/// Writes one snapshot row and returns its id. A null average leaves tfAveragePrice unset,
		/// so GetOlfArticleInfo reads it back through its 0 fallback.
		/// </summary>
		private int AddOlfInventoryRow( IDbTransaction Transaction, DateTime DateTime, string ArticleNr, double Amount, decimal? AveragePrice )
		{
			var Query = new CQueryInsert( Transaction, CConstants.TableOlfInventory );
			Query.NamedParameters = false;
			Query.AddValue( "tfCompanyId", CompanyId );
			Query.AddValue( "tfArticleNr", ArticleNr );
			Query.AddValue( "tfAmount", Amount );
			if ( AveragePrice.HasValue )
			{
				Query.AddValue( "tfAveragePrice", AveragePrice.Value );
			}
			Query.AddValue( "tfDate", DateTime.ToString( "yyyy-MM-dd HH:mm:ss" ) );
			Query.ExecuteNonQuery();

			return CCommon.Instance.GetLastAddedId( Transaction );
		}

		/// <summary>
		/// Rebuilds the ledger for one article after DateTime, or over all history when DateTime is
		/// null. It starts from CurrentAmount and CurrentAveragePrice, which the caller takes from
		/// the state at that date. At the end the result is written to the article row.
		/// </summary>
		private void RecalculateInventoryIfNeccessary( IDbTransaction Transaction,
			DateTime? DateTime,
			string ArticleNr,
			double CurrentAmount,
			decimal CurrentAveragePrice )
		{
			var TransactionList = new List<COlfTransaction>();

			// Deletes every snapshot of the article dated after DateTime, or all of its snapshots
			// when there is no date. The replay below writes them again.
			var DeleteQuery = new CQueryDelete( Transaction, CConstants.TableOlfInventory );
			DeleteQuery.AddCondition( "tfCompanyId = " + CompanyId );
			DeleteQuery.AddCondition( "tfArticleNr = '" + ArticleNr.Replace( "'", "''" ) + "'" );
			if ( DateTime.HasValue )
			{
				DeleteQuery.AddCondition( "tfDate > '" + DateTime.Value.ToString( "yyyy-MM-dd HH:mm:ss" ) + "'" );
			}
			DeleteQuery.ExecuteNonQuery();

			// Transactions are read in ascending date and then id order, the reverse of the order
			// the lookups use. A rebuilt snapshot therefore ends up as the newest one for its
			// date.
			var QueryGetLater = new CQuerySelect( Transaction );
			QueryGetLater.AddTable( CConstants.TableOlfTransactions )
				.AddColumn( "tfId" )
				.AddColumn( "tfAmount" )
				.AddColumn( "tfPricePerArticle" )
				.AddColumn( "tfTransactionType" )
				.AddColumn( "tfIsInventory" )
				.AddColumn( "tfDate" )
				.AddCondition( "tfCompanyId = " + CompanyId )
				.AddCondition( "tfArticleNr = '" + ArticleNr.Replace( "'", "''" ) + "'" );
			if ( DateTime.HasValue )
			{
				QueryGetLater.AddCondition( "tfDate > '" + DateTime.Value.ToString( "yyyy-MM-dd HH:mm:ss" ) + "'" );
			}
			QueryGetLater.AddOrder( "tfDate ASC" );
			QueryGetLater.AddOrder( "tfId ASC" );

			// The rows are buffered into a list, so the reader is closed before the inserts and
			// updates that follow on the same transaction.
			using ( var Reader = QueryGetLater.ExecuteReader() )
			{
				while ( Reader.Read() )
				{
					TransactionList.Add( new COlfTransaction
					{
						Id = CConverter.Instance.ObjectToInt( Reader["tfId"], -1 ),
						Amount = CConverter.Instance.ObjectToDouble( Reader["tfAmount"], 0.0 ),
						PricePerArticle = CConverter.Instance.ObjectToDecimal( Reader["tfPricePerArticle"] ),
						TransactionType = (ETransactionType)CConverter.Instance.ObjectToInt( Reader["tfTransactionType"], 0 ),
						IsInventory = ( CConverter.Instance.ObjectToInt( Reader["tfIsInventory"], 0 ) > 0 ),
						Date = CConverter.Instance.ObjectToDateTime( Reader["tfDate"], System.DateTime.Now )
					} );
				}
			}

			// Example: start at 10 at 20.00, then a SetInventory of 8 with a null price gives 8 at
			// 20.00. An Add of 2 at 30.00 then gives (160 + 60)/10 = 10 at 22.00. A transaction
			// type outside the three cases leaves the values as they were, but still gets a
			// snapshot.
			foreach ( var OlfTransaction in TransactionList )
			{
				var PreviousAmount = CurrentAmount;
				var PreviousAveragePrice = CurrentAveragePrice;

				var Id = OlfTransaction.Id;
				var Amount = OlfTransaction.Amount;
				var PricePerArticle = OlfTransaction.PricePerArticle;
				var TransactionType = OlfTransaction.TransactionType;
				var IsInventory = OlfTransaction.IsInventory;
				var Date = OlfTransaction.Date;

				switch ( TransactionType )
				{
					// The stored amount replaces the running amount. The average is replaced only
					// when the row has a price.
					case ETransactionType.SetInventory:
						CurrentAmount = Amount;
						if ( PricePerArticle.HasValue )
						{
							CurrentAveragePrice = PricePerArticle.Value;
						}
						break;
					case ETransactionType.AddToInventory:
						CalculateAmountAndPrice( PreviousAmount,
							PreviousAveragePrice,
							Amount,
							PricePerArticle,
							out CurrentAmount,
							out CurrentAveragePrice );
						break;
					case ETransactionType.SubtractFromInventory:
						CalculateAmountAndPrice( PreviousAmount,
							PreviousAveragePrice,
							-Amount,
							PricePerArticle,
							out CurrentAmount,
							out CurrentAveragePrice );
						break;
				}

				// The rebuilt snapshot takes the transaction's own date, and the update points the
				// transaction row at it again.
				var InventoryId = AddOlfInventoryRow( Transaction, Date, ArticleNr, CurrentAmount, CurrentAveragePrice );

				var UpdateQuery = new CQueryUpdate( Transaction, CConstants.TableOlfTransactions );
				UpdateQuery.NamedParameters = false;
				UpdateQuery.AddValue( "tfInventoryId", InventoryId );
				UpdateQuery.AddCondition( "tfId = " + Id );
				UpdateQuery.ExecuteNonQuery();
			}

			// Runs even when nothing later was found, so the article row then gets the starting
			// values passed in.
			this.UpdateOlfArticle( Transaction, ArticleNr, CurrentAmount, CurrentAveragePrice );
		}

		/// <summary>
		/// Copies the final amount and average into the article row's tfLagersaldo and
		/// tfSnittInpris for the current company.
		/// </summary>
		private void UpdateOlfArticle( IDbTransaction Transaction, string ArticleNr, double Amount, decimal AveragePrice )
		{
			var Query = new CQueryUpdate( Transaction, CConstants.TableArticles );
			Query.NamedParameters = false;
			Query.AddValue( "tfLagersaldo", Amount );
			Query.AddValue( "tfSnittInpris", AveragePrice );
			Query.AddCondition( "tfFtgID = " + CompanyId );
			Query.AddCondition( "tfID = '" + ArticleNr.Replace( "'", "''" ) + "'" );
			Query.ExecuteNonQuery();
		}

		/// <summary>
		/// Uses a raw SQL expression, so the change is applied relative to the stored value within
		/// the same statement. A negative RelativeAmount produces "+ -n" and reduces the
		/// reservation.
		/// </summary>
		private void UpdateOlfArticleReservation( IDbTransaction Transaction, string ArticleNr, double RelativeAmount )
		{
			var Query = new CQueryUpdate( Transaction, CConstants.TableArticles );
			Query.NamedParameters = false;
			// The number is formatted with the library's NumberFormat rather than the current
			// culture's, so the SQL text does not depend on the machine's culture.
			Query.AddRawValue( "tfReserveratAntal", "tfReserveratAntal + " + RelativeAmount.ToString( BELRATIA.CConstants.NumberFormat ) );
			Query.AddCondition( "tfFtgID = " + CompanyId );
			Query.AddCondition( "tfID = '" + ArticleNr.Replace( "'", "''" ) + "'" );
			Query.ExecuteNonQuery();
		}

		/// <summary>
		/// Collects every article number of the current company into a list, skipping empty ones.
		/// The reader is closed before the caller runs its per-article queries.
		/// </summary>
		private IEnumerable<string> GetAllArticleNrs( IDbTransaction Transaction )
		{
			var Result = new List<string>();

			var Query = new CQuerySelect( Transaction );
			Query.AddTable( CConstants.TableArticles );
			Query.AddColumn( "tfID" );
			Query.AddCondition( "tfFtgID = " + CompanyId );

			using ( var Reader = Query.ExecuteReader() )
			{
				while ( Reader.Read() )
				{
					var ArticleNr = CConverter.Instance.ObjectToString( Reader["tfID"], "" );

					if ( !string.IsNullOrEmpty( ArticleNr ) )
					{
						Result.Add( ArticleNr );
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// The new amount is always the sum. The average changes only when stock is added and the
		/// result is positive. For example, last -2 at 15.00 plus 5 at 20.00 gives 3 at 20.00,
		/// because a non-positive previous amount makes the lot price replace the average. Removals
		/// keep the previous average.
		/// </summary>
		private void CalculateAmountAndPrice( double LastAmount,
			decimal LastAveragePrice,
			double Amount,
			decimal? PricePerArticle,
			out double NewAmount,
			out decimal NewAveragePrice )
		{
			NewAmount = LastAmount + Amount;

			if ( ( Amount > 0.0 ) &&
			     ( NewAmount > 0.0 ) )
			{
				// A missing or negative price falls back to the previous average, so such a lot
				// does not move the average.
				var LotPrice = NullIfNegative( PricePerArticle ) ?? LastAveragePrice;

				if ( LastAmount > 0 )
				{
					NewAveragePrice = ( (decimal)LastAmount * LastAveragePrice + (decimal)Amount * LotPrice ) /
					                  (decimal)NewAmount;
				}
				else
				{
					NewAveragePrice = LotPrice;
				}
			}
			else
			{
				NewAveragePrice = LastAveragePrice;
			}
		}

		/// <summary>
		/// Null and negative values give null, so zero is kept as a real price.
		/// </summary>
		private decimal? NullIfNegative( decimal? Value )
		{
			if ( !Value.HasValue )
			{
				return null;
			}
			return ( Value.Value >= 0.0m ) ? Value : null;
		}

		#endregion

		#region IOlf

		#region Properties

		/// <summary>
		/// Id of the last transaction row written by a perform or update call, or -1 before any
		/// such call.
		/// </summary>
		public int LastTransactionId
		{
			get
			{
				return _LastTransactionId;
			}
		}

		/// <summary>
		/// Id of the last snapshot row written for the caller's own change, or -1 before any such
		/// call.
		/// </summary>
		public int LastInventoryId
		{
			get
			{
				return _LastInventoryId;
			}
		}

		#endregion

		#region Functions

		/// <summary>
		/// Schema failures inside CreateOlfTablesIfNeccessary are swallowed step by step. A false
		/// result here mainly comes from opening the connection.
		/// </summary>
		public bool CreateTablesIfNeccessary()
		{
			try
			{
				CreateOlfTablesIfNeccessary();
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// Cancelled is only meaningful when this returns true. If the dialog throws, it may keep
		/// the caller's value.
		/// </summary>
		public bool DisplayInventoryDialog( string UserId, ref bool Cancelled )
		{
			try
			{
				DisplayOlfInventoryDialog( UserId, ref Cancelled );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// The date string is converted with System.DateTime.Now passed as the fallback. Casting
		/// the double price to decimal throws for values decimal cannot hold, and that failure also
		/// ends up in SetError.
		/// </summary>
		public bool PerformTransaction( ETransactionType TransactionType,
			String DateTime,
			String UserId,
			int DocumentNr,
			String Reason,
			String ArticleNr,
			double Amount,
			double PricePerArticle,
			EType Type,
			EReserveType ReserveType )
		{
			try
			{
				PerformOlfTransaction( TransactionType,
					CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					UserId,
					DocumentNr,
					Reason,
					ArticleNr,
					Amount,
					(decimal)PricePerArticle,
					null,
					null,
					null,
					null,
					null,
					Type,
					ReserveType );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// Same as PerformTransaction, but the order values are always passed as non-null, so every
		/// order column is filled. OrderNr is converted from text with StringToLong.
		/// </summary>
		public bool PerformTransaction2( ETransactionType TransactionType,
			String DateTime,
			String UserId,
			int DocumentNr,
			String Reason,
			String ArticleNr,
			double Amount,
			double PricePerArticle,
			String OrderNr,
			double OrderTax,
			double OrderPrice,
			double OrderDiscount,
			double OrderSum,
			EType Type,
			EReserveType ReserveType )
		{
			try
			{
				PerformOlfTransaction( TransactionType,
					CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					UserId,
					DocumentNr,
					Reason,
					ArticleNr,
					Amount,
					(decimal)PricePerArticle,
					CConverter.Instance.StringToLong( OrderNr ),
					OrderTax,
					(decimal)OrderPrice,
					(decimal)OrderDiscount,
					(decimal)OrderSum,
					Type,
					ReserveType );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// Fixed to AddToInventory. A negative Amount still becomes a subtraction inside
		/// PerformOlfTransaction.
		/// </summary>
		public bool AddToInventory( String DateTime,
			String UserId,
			int DocumentNr,
			String Reason,
			String ArticleNr,
			double Amount,
			double PricePerArticle,
			EType Type,
			EReserveType ReserveType )
		{
			try
			{
				PerformOlfTransaction( ETransactionType.AddToInventory,
					CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					UserId,
					DocumentNr,
					Reason,
					ArticleNr,
					Amount,
					(decimal)PricePerArticle,
					null,
					null,
					null,
					null,
					null,
					Type,
					ReserveType );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// Add variant that also records the order columns.
		/// </summary>
		public bool AddToInventory2( String DateTime,
			String UserId,
			int DocumentNr,
			String Reason,
			String ArticleNr,
			double Amount,
			double PricePerArticle,
			String OrderNr,
			double OrderTax,
			double OrderPrice,
			double OrderDiscount,
			double OrderSum,
			EType Type,
			EReserveType ReserveType )
		{
			try
			{
				PerformOlfTransaction( ETransactionType.AddToInventory,
					CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					UserId,
					DocumentNr,
					Reason,
					ArticleNr,
					Amount,
					(decimal)PricePerArticle,
					CConverter.Instance.StringToLong( OrderNr ),
					OrderTax,
					(decimal)OrderPrice,
					(decimal)OrderDiscount,
					(decimal)OrderSum,
					Type,
					ReserveType );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// Passes price 0, which CalculateAmountAndPrice ignores for removals. The log row stores 0
		/// as tfPricePerArticle.
		/// </summary>
		public bool SubtractFromInventory( String DateTime,
			String UserId,
			int DocumentNr,
			String Reason,
			String ArticleNr,
			double Amount,
			EType Type,
			EReserveType ReserveType )
		{
			try
			{
				PerformOlfTransaction( ETransactionType.SubtractFromInventory,
					CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					UserId,
					DocumentNr,
					Reason,
					ArticleNr,
					Amount,
					0,
					null,
					null,
					null,
					null,
					null,
					Type,
					ReserveType );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// Subtract variant that also records the order columns.
		/// </summary>
		public bool SubtractFromInventory2( String DateTime,
			String UserId,
			int DocumentNr,
			String Reason,
			String ArticleNr,
			double Amount,
			String OrderNr,
			double OrderTax,
			double OrderPrice,
			double OrderDiscount,
			double OrderSum,
			EType Type,
			EReserveType ReserveType )
		{
			try
			{
				PerformOlfTransaction( ETransactionType.SubtractFromInventory,
					CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					UserId,
					DocumentNr,
					Reason,
					ArticleNr,
					Amount,
					0,
					CConverter.Instance.StringToLong( OrderNr ),
					OrderTax,
					(decimal)OrderPrice,
					(decimal)OrderDiscount,
					(decimal)OrderSum,
					Type,
					ReserveType );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// Always passes a price, so the average is always set to AveragePrice.
		/// </summary>
		public bool UpdateInventory( String DateTime,
			String UserId,
			int DocumentNr,
			String Reason,
			String ArticleNr,
			double Amount,
			double AveragePrice )
		{
			try
			{
				UpdateOlfInventory( CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					UserId,
					DocumentNr,
					Reason,
					ArticleNr,
					Amount,
					(decimal)AveragePrice );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// When UpdateAveragePrice is false, a null price is passed: the average in force at the
		/// date is kept, and the log row's price is stored as null.
		/// </summary>
		public bool UpdateInventory2( String DateTime,
			String UserId,
			int DocumentNr,
			String Reason,
			String ArticleNr,
			double Amount,
			double AveragePrice,
			bool UpdateAveragePrice )
		{
			try
			{
				UpdateOlfInventory( CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					UserId,
					DocumentNr,
					Reason,
					ArticleNr,
					Amount,
					UpdateAveragePrice ? (decimal)AveragePrice : (decimal?)null );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// The converted date is nullable. A null date rebuilds the article's whole history from 0
		/// and 0.
		/// </summary>
		public bool RecalculateInventoryForArticle( string ArticleNr, string DateTime )
		{
			try
			{
				RecalculateOlfInventoryForArticle( ArticleNr, CConverter.Instance.StringToDateTime( DateTime ) );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// Same date handling as RecalculateInventoryForArticle, applied to every article of the
		/// company in one database transaction.
		/// </summary>
		public bool RecalculateInventoryForAllArticles( string DateTime )
		{
			try
			{
				RecalculateOlfInventoryForAllArticles( CConverter.Instance.StringToDateTime( DateTime ) );
				return true;
			}
			catch ( Exception ex )
			{
				SetError( ex );
				return false;
			}
		}

		/// <summary>
		/// Reads the newest snapshot regardless of date. On failure the ref argument keeps the
		/// caller's value.
		/// </summary>
		public bool GetCurrentArticleAmount( string ArticleNr, ref double Amount )
		{
			try
			{
				double TmpAmount;
				decimal TmpAveragePrice;
				GetCurrentOlfArticleInfo( ArticleNr, out TmpAmount, out TmpAveragePrice );
				Amount = TmpAmount;
				return true;
			}
			catch ( Exception e )
			{
				SetError( e );
			}
			return false;
		}

		/// <summary>
		/// The decimal average is converted to double for the caller.
		/// </summary>
		public bool GetCurrentArticleAveragePrice( string ArticleNr, ref double AveragePrice )
		{
			try
			{
				double TmpAmount;
				decimal TmpAveragePrice;
				GetCurrentOlfArticleInfo( ArticleNr, out TmpAmount, out TmpAveragePrice );
				AveragePrice = (double)TmpAveragePrice;
				return true;
			}
			catch ( Exception e )
			{
				SetError( e );
			}
			return false;
		}

		/// <summary>
		/// Both values come from the same single snapshot row.
		/// </summary>
		public bool GetCurrentArticleAmountAndAveragePrice( string ArticleNr, ref double Amount, ref double AveragePrice )
		{
			try
			{
				double TmpAmount;
				decimal TmpAveragePrice;
				GetCurrentOlfArticleInfo( ArticleNr, out TmpAmount, out TmpAveragePrice );
				Amount = TmpAmount;
				AveragePrice = (double)TmpAveragePrice;
				return true;
			}
			catch ( Exception e )
			{
				SetError( e );
			}
			return false;
		}

		/// <summary>
		/// Reads the snapshot in force at the given date, with the current time used when the date
		/// string cannot be converted.
		/// </summary>
		public bool GetArticleAmount( String DateTime, String ArticleNr, ref double Amount )
		{
			try
			{
				double TmpAmount;
				decimal TmpAveragePrice;
				GetOlfArticleInfo( CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					ArticleNr,
					out TmpAmount,
					out TmpAveragePrice );
				Amount = TmpAmount;
				return true;
			}
			catch ( Exception e )
			{
				SetError( e );
			}
			return false;
		}

		/// <summary>
		/// Dated counterpart of GetCurrentArticleAveragePrice.
		/// </summary>
		public bool GetArticleAveragePrice( String DateTime, String ArticleNr, ref double AveragePrice )
		{
			try
			{
				double TmpAmount;
				decimal TmpAveragePrice;
				GetOlfArticleInfo( CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					ArticleNr,
					out TmpAmount,
					out TmpAveragePrice );
				AveragePrice = (double)TmpAveragePrice;
				return true;
			}
			catch ( Exception e )
			{
				SetError( e );
			}
			return false;
		}

		/// <summary>
		/// Dated counterpart of GetCurrentArticleAmountAndAveragePrice. Both ref values come from
		/// one snapshot row.
		/// </summary>
		public bool GetArticleAmountAndAveragePrice( String DateTime, String ArticleNr, ref double Amount, ref double AveragePrice )
		{
			try
			{
				double TmpAmount;
				decimal TmpAveragePrice;
				GetOlfArticleInfo( CConverter.Instance.StringToDateTime( DateTime, System.DateTime.Now ),
					ArticleNr,
					out TmpAmount,
					out TmpAveragePrice );
				Amount = TmpAmount;
				AveragePrice = (double)TmpAveragePrice;
				return true;
			}
			catch ( Exception e )
			{
				SetError( e );
			}
			return false;
		}

		#endregion

		#endregion
	}
}
