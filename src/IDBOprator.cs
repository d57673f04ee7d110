
/// <summary>
/// Table handler contract: names its table, supplies a schema, and reads or updates rows through
/// SQLiteQuery.
/// </summary>
public interface IDBOprator
{
    string GetTableName();

    bool InitializeData(out SQLScehma scehma);

    bool UpdateData(SQLiteQuery qr, int nKeyValue);

    bool ReadData(SQLiteQuery qr);
};
