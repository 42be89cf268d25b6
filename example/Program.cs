// The host's part: runs the helper's list (H000U2) and count (H000U3) cursors against PostgreSQL.
// Arguments: minimum customer number, name, last name, phone, e-mail, from, to.
using System;
using System.Collections.Generic;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using GeneXus.Utils;
using Npgsql;
namespace Gx0020Example {
	public class Gx0020Host
	{
		static IDataStoreHelper helper = new gx0020__default();

		// The one setting: a connection string in GX0020_DB, else the local database that .ci/run makes.
		public static NpgsqlConnection connect( )
		{
			NpgsqlConnection conn = new NpgsqlConnection(Environment.GetEnvironmentVariable("GX0020_DB") ?? "Host=localhost;Username=gx;Password=gx;Database=gx0020");
			conn.Open();
			return conn;
		}

		static GxCommand open( NpgsqlConnection conn , int cursor , short minId , string[] filters , long from , long to )
		{
			Object[] stmt = helper.getDynamicStatement(cursor, null, new Object[] {filters[0], filters[1], filters[2], filters[3], "", "", "", "", minId});
			GxCommand cmd = new GxCommand(conn, helper.getCursors()[cursor], stmt);
			Object[] parms = new Object[] {minId, "", "", "", "", from, to, to};
			for ( int i = 0 ; i < 4 ; i++ )
			{
				parms[i + 1] = StringUtil.RTrim(filters[i]) + "%";
			}
			helper.setParameters(cursor, cmd, cursor == 0 ? parms : parms[0..5]);
			return cmd;
		}

		// One line a customer of the page: number, name, last name, phone, e-mail.
		public static List<string> list( NpgsqlConnection conn , short minId , string[] filters , long from , long to )
		{
			List<string> lines = new List<string>();
			using ( GxCommand cmd = open(conn, 0, minId, filters, from, to) )
			{
				Object[] buf = new Object[] {new string[1], new string[1], new string[1], new string[1], new short[1]};
				while ( cmd.next() )
				{
					helper.getResults(0, cmd, buf);
					lines.Add(((short[])buf[4])[0] + " " + ((string[])buf[3])[0].TrimEnd() + " " + ((string[])buf[2])[0].TrimEnd() + " " + ((string[])buf[1])[0].TrimEnd() + " " + ((string[])buf[0])[0].TrimEnd());
				}
			}
			return lines;
		}

		public static long count( NpgsqlConnection conn , short minId , string[] filters )
		{
			using ( GxCommand cmd = open(conn, 1, minId, filters, 0, 0) )
			{
				long[] total = new long[1];
				cmd.next();
				helper.getResults(1, cmd, new Object[] {total});
				return total[0];
			}
		}

		public static void Main( string[] args )
		{
			short minId = short.Parse(args[0]);
			string[] filters = args[1..5];
			using ( NpgsqlConnection conn = connect() )
			{
				foreach ( string line in list(conn, minId, filters, long.Parse(args[5]), long.Parse(args[6])) )
				{
					Console.WriteLine(line);
				}
				Console.WriteLine(count(conn, minId, filters));
			}
		}
	}
}
