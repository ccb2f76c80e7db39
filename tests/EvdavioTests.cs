/*
 * Unit tests for the Evdavio DataTable helpers. Querry filters, finds, joins and shuffles rows;
 * CurrentRow reports the neighbours of a key; Modify inserts, updates, moves and deletes rows;
 * Calculation aggregates a column. Every test builds its tables through Table, so each row has the
 * given id, the name "n" plus that id, and a mark set on even ids. Results are compared through
 * Ids, which reads t_id in row order.
 */
using System;
using System.Data;
using System.Linq;
using Evdavio;
using Xunit;

namespace Tests
{
	public class EvdavioTests
	{
		// t_id (primary key), t_name, t_mark; rows with the given ids, in that order
		static DataTable Table(params long[] ids)
		{
			DataTable table = new DataTable("t");
			table.Columns.Add("t_id", typeof(long));
			table.Columns.Add("t_name", typeof(string));
			table.Columns.Add("t_mark", typeof(bool));
			table.PrimaryKey = new DataColumn[] { table.Columns["t_id"] };
			foreach (long id in ids)
			{
				table.Rows.Add(id, "n" + id, id % 2 == 0);
			}
			// AcceptChanges leaves the rows Unchanged, so a later Delete marks a row Deleted
			// instead of removing it outright, and Ids relies on that state to skip it.
			table.AcceptChanges();
			return table;
		}

		/// <summary>
		/// No AcceptChanges follows here, so the single row stays Added.
		/// </summary>
		static DataTable Source(long id, string name)
		{
			DataTable source = Table();
			source.Rows.Add(id, name, false);
			return source;
		}

		static long[] Ids(DataTable table)
		{
			// Deleted rows stay in Rows until changes are accepted, and reading their fields
			// throws, so they are filtered out before t_id is read.
			return table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => Convert.ToInt64(r["t_id"])).ToArray();
		}

		[Fact]
		public void QuerrySelectsFindsAndIndexes()
		{
			DataTable table = Table(1, 2, 3, 4);
			// Table(1,2,3,4) marks the even ids, so t_mark=true keeps 2 and 4.
			Assert.Equal(new long[] { 2, 4 }, Ids(Querry.Select(table, "t_mark=true")));
			DataTable index = Querry.SelectIndex(table, "t_id>1");
			Assert.Equal(new[] { "t_id" }, index.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
			Assert.Equal(new long[] { 2, 3, 4 }, Ids(index));
			Assert.Equal(4, Querry.SelectIndex(table, string.Empty).Rows.Count);
			Assert.Equal("n3", Querry.Find(table, new object[] { 3L }).Rows[0]["t_name"]);
			Assert.Equal(0, Querry.Find(table, new object[] { 9L }).Rows.Count);
		}

		[Fact]
		public void QuerryJoinsOnAKeyOfAnotherName()
		{
			DataTable master = Table(1, 2);
			DataTable transact = new DataTable("q");
			transact.Columns.Add("q_id", typeof(long));
			transact.Columns.Add("q_t", typeof(long));
			transact.Rows.Add(1L, 2L);
			transact.Rows.Add(2L, 2L);
			transact.Rows.Add(3L, 5L);
			DataTable joined = Querry.Join(master, "t_id", transact, "q_t");
			// The transact rows drive the result. Their q_t values 2, 2 and 5 each give a row:
			// both 2s pick up master row n2, and 5 has no master match, so it gets DBNull.
			Assert.Equal(new object[] { "n2", "n2", DBNull.Value }, joined.Rows.Cast<DataRow>().Select(r => r["t_name"]));
			Assert.Equal(new object[] { 2L, 2L, 5L }, joined.Rows.Cast<DataRow>().Select(r => r["q_t"]));
		}

		[Fact]
		public void RandomIndexGivesEveryKeyOnce()
		{
			DataTable index = Querry.GetRandomTableIndex(Table(1, 2, 3, 5, 8), "t_id");
			// The order is random, so the ids are sorted before comparing, which checks that each
			// key appears exactly once.
			Assert.Equal(new long[] { 1, 2, 3, 5, 8 }, Ids(index).OrderBy(i => i).ToArray());
		}

		[Fact]
		public void CurrentRowWalksTheKeys()
		{
			DataTable table = Table(4, 7, 9);
			CurrentRow first = new CurrentRow(table, "4");
			Assert.Equal("4", first.BofKeyColumnValue);
			Assert.Equal("9", first.EofKeyColumnValue);
			// The first key has no previous key and reports "0"; the last key reports "0" for next
			// in the same way.
			Assert.Equal("0", first.PreviousKeyColumnValue);
			Assert.Equal("7", first.NextKeyColumnValue);
			Assert.True(first.IsCurrentColumnBof);
			Assert.False(first.IsCurrentColumnEof);
			CurrentRow middle = new CurrentRow(table, "7", true);
			Assert.Equal("4", middle.PreviousKeyColumnValue);
			Assert.Equal("9", middle.NextKeyColumnValue);
			Assert.False(middle.IsCurrentColumnBof || middle.IsCurrentColumnEof);
			CurrentRow last = new CurrentRow(table, "9");
			Assert.Equal("0", last.NextKeyColumnValue);
			Assert.True(last.IsCurrentColumnEof);
			Assert.Equal(3, last.RowCount);
			Assert.Equal("t_id", last.KeyColumnName);
		}

		[Fact]
		public void ModifyInsertsBeforeAfterAndAtTheEnd()
		{
			DataTable table = Table(1, 2, 3);
			// true places the source row before key 2 and false places it after. Each result holds
			// a single 9, so these calls do not leave rows behind in table itself.
			Assert.Equal(new long[] { 1, 9, 2, 3 }, Ids(Modify.Insert(table, Source(9, "x"), "2", true)));
			Assert.Equal(new long[] { 9, 1, 2, 3 }, Ids(Modify.Insert(table, Source(9, "x"), "1", true)));
			Assert.Equal(new long[] { 1, 2, 9, 3 }, Ids(Modify.Insert(table, Source(9, "x"), "2", false)));
			// The appended row gets id 4 after 1..3 and id 1 on an empty table, so the source id 0
			// is not kept.
			Assert.Equal(new long[] { 1, 2, 3, 4 }, Ids(Modify.InsertEof(table, Source(0, "x"))));
			Assert.Equal(new long[] { 1 }, Ids(Modify.InsertEof(Table(), Source(0, "x"))));
		}

		[Fact]
		public void ModifyUpdatesMovesAndDeletes()
		{
			DataTable table = Table(1, 2, 3);
			DataTable updated = Modify.Update(table, "t_id=2", Source(2, "new"));
			Assert.Equal("new", updated.Rows.Find(2L)["t_name"]);
			// Without the flag, Update returns a changed copy and leaves table as it was; passing
			// false writes into table itself.
			Assert.Equal("n2", table.Rows.Find(2L)["t_name"]);
			Modify.Update(table, "t_id=2", Source(2, "in place"), false);
			Assert.Equal("in place", table.Rows.Find(2L)["t_name"]);

			// false sends key 2 to the end (1,3,2) and true sends it to the front (2,1,3).
			Assert.Equal(new long[] { 1, 3, 2 }, Ids(Modify.Move(Table(1, 2, 3), Source(2, "n2"), false)));
			Assert.Equal(new long[] { 2, 1, 3 }, Ids(Modify.Move(Table(1, 2, 3), Source(2, "n2"), true)));

			Assert.Equal(new long[] { 1, 3 }, Ids(Modify.Delete(table, "t_id=2")));
			// Delete returned the reduced rows, but table still holds all 3.
			Assert.Equal(3, Ids(table).Length);
		}

		[Fact]
		public void CalculationComputesOverAColumn()
		{
			DataTable table = Table(2, 4, 9);
			Assert.Equal("9", Calculation.GetMaxValue(table, "t_id", ""));
			Assert.Equal("2", Calculation.GetMinValue(table, "t_id", ""));
			// 2+4+9 gives 15; results come back as strings.
			Assert.Equal("15", Calculation.GetSumValue(table, "t_id", ""));
			Assert.Equal("2", Calculation.GetCountValue(table, "t_id", "t_mark=true"));
			// The maximum over an empty table is null, not an empty string.
			Assert.Null(Calculation.GetMaxValue(Table(), "t_id", ""));
		}

		[Fact]
		public void ModifyRefusesWhatItCannotDo()
		{
			DataTable twoRows = Table(7, 8);
			// Assert.Throws matches the exact type, so each call must throw Exception itself. The
			// refused cases are a two-row source, a filter that matches nothing, and moving the
			// only row to the front.
			Assert.Throws<Exception>(() => Modify.Insert(Table(1), twoRows, "1", true));
			Assert.Throws<Exception>(() => Modify.Update(Table(1), "t_id=1", twoRows));
			Assert.Throws<Exception>(() => Modify.Update(Table(1), "t_id=5", Source(5, "x")));
			Assert.Throws<Exception>(() => Modify.Move(Table(1), Source(1, "x"), true));
		}
	}
}
