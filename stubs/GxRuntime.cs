// Stand-in for the data-layer runtime that hosts the generated data-store helpers: only the types and
// members that src/ uses, plus GxCommand, which runs one cursor through Npgsql. Not the real runtime.
using System;
using System.Text;
using Npgsql;
using GeneXus.Data;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Application {
	public interface IGxContext
	{
	}
}
namespace GeneXus.Db {
}
namespace GeneXus.Web.Security {
}
namespace GeneXus.Utils {
	public class StringUtil
	{
		public static string RTrim( string s )
		{
			return s == null ? "" : s.TrimEnd(' ');
		}
	}
}
namespace GeneXus.Data {
	public enum GXType { Int32, Int64, Char, VarChar }
	public enum GxErrorMask { GX_NOMASK, GX_MASKLOOPLOCK }
	public enum GxCacheFrequency { OFF }
	public interface IFieldSetter
	{
		void setParameter( int index ,
		                   Object value );
	}
	public interface IFieldGetter
	{
		string getVarchar( int col );
		string getString( int col ,
		                  int length );
		short getShort( int col );
		long getLong( int col );
	}
}
namespace GeneXus.Data.NTier.ADO {
	public class ParDef
	{
		public string Name;
		public ParDef( string name ,
		               GXType type ,
		               int length ,
		               int scale )
		{
			Name = name;
		}
	}
	public class CursorDef
	{
		public Object[] Parms;
		public CursorDef( string name , string stmt , bool hold , GxErrorMask errMask , bool hasNested , IDataStoreHelper parent , Object[] parms , int fetchSize , GxCacheFrequency cache , bool blobs , bool updates )
		{
			Parms = parms;
		}
	}
}
namespace GeneXus.Data.NTier {
	public interface IDataStoreHelper
	{
		GeneXus.Data.NTier.ADO.CursorDef[] getCursors( );
		Object[] getDynamicStatement( int cursor , GeneXus.Application.IGxContext context , Object[] dynConstraints );
		void setParameters( int cursor , IFieldSetter stmt , Object[] parms );
		void getResults( int cursor , IFieldGetter rslt , Object[] buf );
	}
	public class DataStoreHelperBase
	{
		// The first condition opens the WHERE clause, each further one is joined with "and".
		public void AddWhere( StringBuilder sWhereString ,
		                      string cond )
		{
			sWhereString.Append(sWhereString.Length == 0 ? " WHERE " : " and ").Append(cond);
		}

		public virtual Object[] getDynamicStatement( int cursor , GeneXus.Application.IGxContext context , Object[] dynConstraints )
		{
			throw new ArgumentException("No dynamic statement for cursor " + cursor);
		}

		// Values come in ParDef order; the command binds each under its ParDef's name.
		public void setParameters( int cursor , IFieldSetter stmt , Object[] parms )
		{
			for ( int i = 0 ; i < parms.Length ; i++ )
			{
				stmt.setParameter(i, parms[i]);
			}
		}
	}
}
namespace GeneXus.Data.ADO {
	// One cursor on an open connection: its SQL and left-out flags from getDynamicStatement, its ParDefs
	// from the cursor definition.
	public class GxCommand : IFieldSetter, IFieldGetter, IDisposable
	{
		NpgsqlCommand cmd;
		NpgsqlDataReader reader;
		CursorDef def;
		short[] leftOut;

		public GxCommand( NpgsqlConnection conn ,
		                  CursorDef def ,
		                  Object[] dynamicStatement )
		{
			cmd = new NpgsqlCommand((string)dynamicStatement[0], conn);
			this.def = def;
			leftOut = (short[])dynamicStatement[1];
		}

		// A parameter whose condition was left out of the SQL is not bound.
		public void setParameter( int index ,
		                          Object value )
		{
			if ( leftOut[index] == 0 )
			{
				cmd.Parameters.AddWithValue(((ParDef)def.Parms[index]).Name, value);
			}
		}

		public bool next( )
		{
			if ( reader == null )
			{
				reader = cmd.ExecuteReader();
			}
			return reader.Read();
		}

		public string getVarchar( int col )
		{
			return reader.GetString(col - 1);
		}

		public string getString( int col ,
		                         int length )
		{
			return reader.GetString(col - 1);
		}

		public short getShort( int col )
		{
			return reader.GetInt16(col - 1);
		}

		public long getLong( int col )
		{
			return reader.GetInt64(col - 1);
		}

		public void Dispose( )
		{
			reader?.Dispose();
			cmd.Dispose();
		}
	}
}
