/*
 * Checks the example host's list and count, and the helper's dynamic statement, against a live
 * PostgreSQL database. Each test gets a fresh connection, its constructor clears Customer and
 * inserts five known rows, and Dispose closes the connection.
 */
using System;
using System.Linq;
using GeneXus.Programs;
using Gx0020Example;
using Npgsql;
using Xunit;
namespace Gx0020Tests {
	// Runs the cursors the way the example host joins them, on rows of its own in the database that
	// .ci/run prepares; the customers are put in out of number order.
	public class Gx0020Tests : IDisposable
	{
		NpgsqlConnection conn = Gx0020Host.connect();

		public Gx0020Tests( )
		{
			new NpgsqlCommand("DELETE FROM Customer", conn).ExecuteNonQuery();
			// Each row is split on spaces into the five column values, so no value may contain a
			// space.
			foreach ( string row in new[] {"5 Jock Hall 555-4000 jock@d.com", "1 John Smith 555-1000 john@a.com", "4 Johnny Brown 555-3000 johnny@c.com", "2 Joan Smith 555-2000 joan@b.com", "3 Mary Jones 555-1001 mary@a.com"} )
			{
				NpgsqlCommand insert = new NpgsqlCommand("INSERT INTO Customer VALUES ($1::smallint, $2, $3, $4, $5)", conn);
				foreach ( string value in row.Split(' ') )
				{
					insert.Parameters.Add(new NpgsqlParameter { Value = value });
				}
				insert.ExecuteNonQuery();
			}
		}

		public void Dispose( )
		{
			conn.Dispose();
		}

		string ids( short minId , string[] filters , long from , long to )
		{
			// Keeps only each line's first field, the customer number.
			return String.Join(",", Gx0020Host.list(conn, minId, filters, from, to).Select(line => line.Split(' ')[0]));
		}

		[Fact]
		public void listGivesThePageOfMatchingCustomersInNumberOrder( )
		{
			// Names starting "Jo" with number 2 or more are 2, 4 and 5; skipping one row leaves 4
			// and 5.
			Assert.Equal(new[] {"4 Johnny Brown 555-3000 johnny@c.com", "5 Jock Hall 555-4000 jock@d.com"}, Gx0020Host.list(conn, 2, new[] {"Jo", "", "", ""}, 1, 2));
		}

		[Fact]
		public void countGivesAllMatchingCustomersNotThePage( )
		{
			// The offset and page size play no part in the count, so 2, 4 and 5 give 3.
			Assert.Equal(3, Gx0020Host.count(conn, 2, new[] {"Jo", "", "", ""}));
		}

		[Fact]
		public void blankFiltersAddNoConditionAndAreLeftOut( )
		{
			foreach ( int cursor in new[] {0, 1} )
			{
				foreach ( string b in new[] {"", "   "} )
				{
					Object[] stmt = new gx0020__default().getDynamicStatement(cursor, null, new Object[] {b, "Smi", b, b, "", "", "", "", (short)0});
					Assert.Contains("(CustomerLastName like :lV8cCustomerLastName)", (string)stmt[0]);
					Assert.DoesNotContain("CustomerName like", (string)stmt[0]);
					Assert.DoesNotContain("CustomerPhone like", (string)stmt[0]);
					Assert.DoesNotContain("CustomerEMail like", (string)stmt[0]);
					// Flags follow the parameter order: number, name, last name, phone, e-mail; 1
					// means left out.
					Assert.Equal(new short[] {0, 1, 0, 1, 1}, ((short[])stmt[1])[0..5]);
				}
			}
		}

		[Fact]
		public void lastNamePhoneAndEMailFiltersNarrowTheList( )
		{
			Assert.Equal("1,2", ids(0, new[] {"", "Smi", "", ""}, 0, 0));
			// "555-10%" matches 555-1000 and 555-1001.
			Assert.Equal("1,3", ids(0, new[] {"", "", "555-10", ""}, 0, 0));
			Assert.Equal("3", ids(0, new[] {"", "", "", "mary"}, 0, 0));
		}

		[Fact]
		public void toOfZeroOrLessGivesEveryRowFromTheOffsetOn( )
		{
			Assert.Equal("3,4,5", ids(0, new[] {"", "", "", ""}, 2, 0));
		}
	}
}
