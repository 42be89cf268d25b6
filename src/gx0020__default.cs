/*
 * Builds the SQL for a customer lookup on the Customer table. Cursor 0 returns one page of rows,
 * filtered by a minimum id and by optional name, last name, phone and email patterns. Cursor 1
 * counts the rows that match the same filters. getDynamicStatement sends each cursor number to its
 * builder, which returns the SQL text and a leftOut array that marks, by parameter position, each
 * filter it skipped. The shared static definitions give the parameter lists those positions refer
 * to, and getResults copies each fetched row into the caller's buffers.
 */
using System;
using System.Text;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Db;
using GeneXus.Utils;
using GeneXus.Web.Security;
using GeneXus.Web;
namespace GeneXus.Programs {
	public class gx0020__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
	{
		/// <summary>
		/// Built once, on the first getCursors call, and shared by every instance. Its index is the
		/// cursor number used by getDynamicStatement and getResults.
		/// </summary>
		private static GeneXus.Data.NTier.ADO.CursorDef[] def;
		protected  Object[] conditional_H000U2(GeneXus.Application.IGxContext context, string AV7cCustomerName ,
		                                       string AV8cCustomerLastName ,
		                                       string AV9cCustomerPhone ,
		                                       string AV10cCustomerEMail ,
		                                       string A8CustomerName ,
		                                       string A9CustomerLastName ,
		                                       string A11CustomerPhone ,
		                                       string A12CustomerEMail ,
		                                       short AV6cCustomerId )
		{
			StringBuilder sWhereString = new StringBuilder();
			string scmdbuf;
			// Eight slots, one for each ParDef of H000U2. Slot 0 (customer id) and slots 5 to 7
			// (paging) are never set, so those parameters are always bound.
			short[] leftOut = new short[8];
			// The column order here fixes the ordinals read in getResults case 0: email is 1,
			// phone 2, last name 3, name 4 and id 5.
			scmdbuf = " CustomerEMail, CustomerPhone, CustomerLastName, CustomerName, CustomerId";
			scmdbuf = scmdbuf + " FROM Customer";
			string sOrderString = "";
			// The id bound is always added, so the WHERE clause is never empty.
			AddWhere(sWhereString, "(CustomerId >= :AV6cCustomerId)");
			// The value is trimmed before the test, so a blank value like "   " counts as empty:
			// no LIKE clause is added and slot 1, which matches the lV7cCustomerName parameter, is
			// flagged as left out.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV7cCustomerName)) )
			{
				AddWhere(sWhereString, "(CustomerName like :lV7cCustomerName)");
			}
			else
			{
				leftOut[1] = 1;
			}
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV8cCustomerLastName)) )
			{
				AddWhere(sWhereString, "(CustomerLastName like :lV8cCustomerLastName)");
			}
			else
			{
				leftOut[2] = 1;
			}
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV9cCustomerPhone)) )
			{
				AddWhere(sWhereString, "(CustomerPhone like :lV9cCustomerPhone)");
			}
			else
			{
				leftOut[3] = 1;
			}
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV10cCustomerEMail)) )
			{
				AddWhere(sWhereString, "(CustomerEMail like :lV10cCustomerEMail)");
			}
			else
			{
				leftOut[4] = 1;
			}
			// Ordering by id keeps the pages stable, so OFFSET skips the same rows each time.
			sOrderString += " ORDER BY CustomerId";
			string sDynamicFilter;
			// GXPagingTo2 appears twice in this text, which is why it is listed twice in the
			// parameter definitions. With From 20 and To 10 the query returns rows 21 to 30. With
			// To 0 or less the limit becomes 1e9, so every remaining row is returned.
			sDynamicFilter = "SELECT "+ scmdbuf+ sWhereString+ sOrderString+ " OFFSET :GXPagingFrom2 LIMIT CASE WHEN :GXPagingTo2 > 0 THEN :GXPagingTo2 ELSE 1e9 END";
			return new Object[] {sDynamicFilter, leftOut} ;
		}

		protected  Object[] conditional_H000U3(GeneXus.Application.IGxContext context, string AV7cCustomerName ,
		                                       string AV8cCustomerLastName ,
		                                       string AV9cCustomerPhone ,
		                                       string AV10cCustomerEMail ,
		                                       string A8CustomerName ,
		                                       string A9CustomerLastName ,
		                                       string A11CustomerPhone ,
		                                       string A12CustomerEMail ,
		                                       short AV6cCustomerId )
		{
			StringBuilder sWhereString = new StringBuilder();
			string scmdbuf;
			// Five slots, matching the five ParDefs of H000U3. There are no paging slots because
			// the count has no OFFSET or LIMIT.
			short[] leftOut = new short[5];
			// There is no ORDER BY or paging here, since only the total is needed, for example to
			// size the pages of cursor 0.
			scmdbuf = "SELECT COUNT(*) FROM Customer";
			AddWhere(sWhereString, "(CustomerId >= :AV6cCustomerId)");
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV7cCustomerName)) )
			{
				AddWhere(sWhereString, "(CustomerName like :lV7cCustomerName)");
			}
			else
			{
				leftOut[1] = 1;
			}
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV8cCustomerLastName)) )
			{
				AddWhere(sWhereString, "(CustomerLastName like :lV8cCustomerLastName)");
			}
			else
			{
				leftOut[2] = 1;
			}
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV9cCustomerPhone)) )
			{
				AddWhere(sWhereString, "(CustomerPhone like :lV9cCustomerPhone)");
			}
			else
			{
				leftOut[3] = 1;
			}
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV10cCustomerEMail)) )
			{
				AddWhere(sWhereString, "(CustomerEMail like :lV10cCustomerEMail)");
			}
			else
			{
				leftOut[4] = 1;
			}
			string sDynamicFilter;
			sDynamicFilter = scmdbuf+ sWhereString;
			return new Object[] {sDynamicFilter, leftOut} ;
		}

		/// <summary>
		/// dynConstraints must hold eight strings followed by a boxed short at index 8. A different
		/// boxed type there throws an InvalidCastException at the cast.
		/// </summary>
		public override Object [] getDynamicStatement(int cursor, GeneXus.Application.IGxContext context, Object [] dynConstraints)
		{
			switch ( cursor )
			{
				case 0 :
					return conditional_H000U2(context, (string)dynConstraints[0] , (string)dynConstraints[1] , (string)dynConstraints[2] , (string)dynConstraints[3] , (string)dynConstraints[4] , (string)dynConstraints[5] , (string)dynConstraints[6] , (string)dynConstraints[7] , (short)dynConstraints[8] );
				case 1 :
					return conditional_H000U3(context, (string)dynConstraints[0] , (string)dynConstraints[1] , (string)dynConstraints[2] , (string)dynConstraints[3] , (string)dynConstraints[4] , (string)dynConstraints[5] , (string)dynConstraints[6] , (string)dynConstraints[7] , (short)dynConstraints[8] );
				default :
					// Any other cursor number falls back to the base class.
					return base.getDynamicStatement(cursor, context, dynConstraints);
			}
		}

		private void cursorDefinitions()
		{
			// The check keeps later calls from rebuilding the array.
			if ( def == null )
			{
				 // Each ParDef position lines up with the leftOut slots of its builder, so
				 // reordering either one breaks the binding.
				 def = new GeneXus.Data.NTier.ADO.CursorDef[] {
					 new CursorDef("H000U2", "scmdbuf", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {
					new ParDef("AV6cCustomerId", GXType.Int32, 4, 0)
					, new ParDef("lV7cCustomerName",GXType.Char,20,0)
					, new ParDef("lV8cCustomerLastName",GXType.Char,20,0)
					, new ParDef("lV9cCustomerPhone",GXType.Char,20,0)
					, new ParDef("lV10cCustomerEMail",GXType.VarChar,100,0)
					, new ParDef("GXPagingFrom2", GXType.Int64, 9, 0)
					, new ParDef("GXPagingTo2", GXType.Int64, 9, 0)
					, new ParDef("GXPagingTo2", GXType.Int64, 9, 0)
					}, 11, GxCacheFrequency.OFF, false, false)
					,new CursorDef("H000U3", "scmdbuf", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {
					new ParDef("AV6cCustomerId", GXType.Int32, 4, 0)
					, new ParDef("lV7cCustomerName",GXType.Char,20,0)
					, new ParDef("lV8cCustomerLastName",GXType.Char,20,0)
					, new ParDef("lV9cCustomerPhone",GXType.Char,20,0)
					, new ParDef("lV10cCustomerEMail",GXType.VarChar,100,0)
					}
					, 1, GxCacheFrequency.OFF, false, false)
				};
			}
		}

		public GeneXus.Data.NTier.ADO.CursorDef[] getCursors( )
		{
			cursorDefinitions();
			return def ;
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
						// The email is read as variable length and the other text columns as fixed
						// 20-character strings, matching their ParDef types. Each buffer is a
						// one-element array that is overwritten for every row.
						case 0 :
							((string[]) buf[0])[0] = rslt.getVarchar(1);
							((string[]) buf[1])[0] = rslt.getString(2, 20);
							((string[]) buf[2])[0] = rslt.getString(3, 20);
							((string[]) buf[3])[0] = rslt.getString(4, 20);
							((short[]) buf[4])[0] = rslt.getShort(5);
							return;
						case 1 :
							((long[]) buf[0])[0] = rslt.getLong(1);
							return;
			}
		}

		void  GeneXus.Data.NTier.IDataStoreHelper.setParameters( int cursor ,
		                                                         IFieldSetter stmt ,
		                                                         Object[] parms )
		{
			// The base class binds the values, using the parameter definitions and the leftOut
			// flags from the cursor's builder.
			base.setParameters( cursor, stmt, parms);
		}

		public gx0020__default() : base()
		{
		}

	}

}
