/*
 * Tests DBHelper against the configured database: each ExecuteNonQuery overload, transactions, the
 * success and new-id helpers, and errors from ExecuteTable. Each test uses a fresh GUID name, so
 * rows left by earlier runs never match its queries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ha;
using Xunit;

public class DBHelperTests
{
    static string NewName() => Guid.NewGuid().ToString("N");

    static int CountTeachers(string name) =>
        DBHelper.ExecuteTable(CommandType.Text, "select * from teacher where name=@name", new SqlParameter("@name", name)).Rows.Count;

    [Fact]
    public void ExecuteNonQueryOnConfiguredDatabaseConnectionStringAndOpenConnection()
    {
        string name = NewName();
        const string insert = "insert into teacher (name,pwd) values(@name,'p')";
        // The three overloads, taking the configured string, an explicit DBConfig.ConString and an
        // open connection, each insert one row with the same name, which is why 3 rows are read
        // back below.
        Assert.Equal(1, DBHelper.ExecuteNonQuery(CommandType.Text, insert, new SqlParameter("@name", name)));
        Assert.Equal(1, DBHelper.ExecuteNonQuery(DBConfig.ConString, CommandType.Text, insert, new SqlParameter("@name", name)));
        using (var conn = new SqlConnection(DBConfig.ConString))
        {
            conn.Open();
            Assert.Equal(1, DBHelper.ExecuteNonQuery(conn, CommandType.Text, insert, new SqlParameter("@name", name)));
        }
        DataTable table = DBHelper.ExecuteTable(CommandType.Text, "select * from teacher where name=@name", new SqlParameter("@name", name));
        // Rows[0] is any of the three rows; all of them share pwd 'p'.
        Assert.Equal(3, table.Rows.Count);
        Assert.Equal("p", table.Rows[0]["pwd"]);
    }

    [Fact]
    public void TransactionCommitKeepsTheRowAndRollbackUndoesIt()
    {
        string kept = NewName(), undone = NewName();
        using (var conn = new SqlConnection(DBConfig.ConString))
        {
            conn.Open();
            using (var trans = conn.BeginTransaction())
            {
                // The transaction overload runs inside trans, so the row stays or goes with Commit
                // or Rollback on the same connection.
                DBHelper.ExecuteNonQuery(trans, CommandType.Text, "insert into teacher (name) values(@name)", new SqlParameter("@name", kept));
                trans.Commit();
            }
            using (var trans = conn.BeginTransaction())
            {
                DBHelper.ExecuteNonQuery(trans, CommandType.Text, "insert into teacher (name) values(@name)", new SqlParameter("@name", undone));
                trans.Rollback();
            }
        }
        Assert.Equal(1, CountTeachers(kept));
        Assert.Equal(0, CountTeachers(undone));
    }

    [Fact]
    public void ExecuteIsSuccessAndExecuteIsSuccessToGiveTheNewId()
    {
        string name = NewName();
        Assert.True(DBHelper.ExecuteIsSuccess(CommandType.Text, "insert into teacher (name) values(@name)", new SqlParameter("@name", name)));
        Assert.Equal(1, CountTeachers(name));

        // Only @name is passed, yet the batch's @id, set from SCOPE_IDENTITY, is expected back as
        // the new row's id, which the select below confirms.
        int id = DBHelper.ExecuteIsSuccessTo(CommandType.Text, "insert into teacher (name) values(@name);select @id=SCOPE_IDENTITY()", new SqlParameter("@name", name));
        Assert.True(id > 0);
        DataTable row = DBHelper.ExecuteTable(CommandType.Text, "select * from teacher where id=@id", new SqlParameter("@id", id));
        Assert.Equal(name, row.Rows[0]["name"]);

        // A failing insert gives 0 instead of throwing, so 0 marks failure.
        Assert.Equal(0, DBHelper.ExecuteIsSuccessTo(CommandType.Text, "insert into teacher (nosuch) values(1);select @id=SCOPE_IDENTITY()"));
    }

    [Fact]
    public void AColumnThatDoesNotExistThrowsSqlException()
    {
        // Unlike ExecuteIsSuccessTo, ExecuteTable lets the SqlException out to the caller.
        Assert.Throws<SqlException>(() => DBHelper.ExecuteTable(CommandType.Text, "select nosuch from teacher"));
    }
}
