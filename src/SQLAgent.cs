/////////////////////////////////////////////////////////////////
/// Name : SQLAgent.cs
///
/// 각 파일을 읽기위한 OPERATOR가 있다.
///
////////////////////////////////////////////////////////////////

using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class SQLAgent
{
    /// <summary>
    /// The open connection. It is null before Initialize and after CloseDB, and some helpers return
    /// false while it is null.
    /// </summary>
    private SQLiteDB m_DB = null;
    private string m_DBRootPath = null;
    private string m_DBFilePath = null;
    /// <summary>
    /// Schema per table name, filled by InitialzeData or DeleteData. ReadStart and UpdateData
    /// refuse tables that are missing from here.
    /// </summary>
    private Dictionary<string, SQLScehma> m_dicScehma = new Dictionary<string, SQLScehma>();	

    // 생성자
    public SQLAgent() 
    {
    }

    // 소멸자
    ~SQLAgent() 
    {
        // The finalizer closes the database if it is still open.
        CloseDB();
    }

    // 데이타 베이스 닫기..
    public void CloseDB() 
    {
        if (m_DB != null) 
        {
            m_DB.Close();
            m_DB = null;
        }
    }

    // 데이타 베이스 열기..
    private void OpenDB() 
    {
        // Closing first means a repeated Initialize releases the previous connection before the
        // new file is opened.
        CloseDB();

        m_DB = new SQLiteDB();
        m_DB.Open(m_DBFilePath);
		Debug.Log("m_DBFilePath=" + m_DBFilePath);
        // Key is applied right after Open, before any query runs on the connection.
        m_DB.Key("DB_ENCRYPTION_KEY_PLACEHOLDER");
    }
	
    // 서버에서 받을 키값으로 데이터베이스의 경로와 파일명을 변경 해 주자.
    // 서버에서 받은 키값은 nUniqueKey !!
    // 
    // 초기화..
    public void Initialize( int nUniqueKey ) {

        // Registered schemas are dropped here. Each operator must go through InitialzeData again
        // after every Initialize before ReadStart or UpdateData will accept it.
        m_dicScehma.Clear();	

        // 경로 만들기..
        m_DBRootPath = string.Format("{0}/garlania/fb2015/", UnityToApp.getLocalDataPath());

        // The folder is created when missing, because the database file is placed inside it.
        if (!Directory.Exists(m_DBRootPath)) {
            Directory.CreateDirectory(m_DBRootPath);
        }

        // 파일 이름..
		m_DBFilePath = string.Format("{0}/garlania/fb2015/$743083{1}7173027", UnityToApp.getLocalDataPath(), nUniqueKey.ToString());	//서버에 저장되지 않는 로컬 캐쉬 파일입니당

        // The file path embeds nUniqueKey, so each key value opens its own database file in the
        // same folder.
        OpenDB();
    }

    // 테이블이 존재하나..
    private bool IsExistTable(string tableName) 
    {
        // Returns true only when the table exists and holds at least one row. A failing query,
        // such as one on a missing table, is caught and returns false.
        if (m_DB == null) return false;

        SQLiteQuery qr = null;
        try
        {
            string szSqlQuery = string.Format("SELECT * FROM {0};", tableName);
            qr = new SQLiteQuery(m_DB, szSqlQuery);
            return qr.Step();
        }
        catch (Exception)
        {
            return false;
        }
        finally
        {
            if (qr != null)
                qr.Release();
            qr = null;
        }
    }

    // 특정 row가 존재 하는지..
    // id = xxx 문제는 키워드가 있을뿐이다
    private bool IsExistRows(string tableName, string where) 
    {
        if (m_DB == null)
        {
            return false;
        }

        SQLiteQuery qr = null;
        // The where text is inserted as given; for example, "id = 3" becomes "SELECT * FROM T
        // where id = 3;". The result is true when at least one row matched.
        string szSqlQuery = string.Format("SELECT * FROM {0} where {1};", tableName, where);
        qr = new SQLiteQuery(m_DB, szSqlQuery);

        bool bFlag = qr.Step();

        qr.Release();
        qr = null;        

        return bFlag;
    }

    // 테이블 삭제
    private bool DeleteDBTable(SQLScehma newScehma) 
    {
        // IF EXISTS makes dropping an absent table a no-op. The schema entry stays registered.
        string szSqlQuery = string.Format("DROP TABLE IF EXISTS {0};", newScehma.TableName);
        SQLiteQuery qr = new SQLiteQuery(m_DB, szSqlQuery);
        bool bFlag = qr.Step();
        qr.Release();
        qr = null;
        return bFlag;
    }

    // 테이블 생성
    private bool CreateDBTable(SQLScehma newScehma) 
    {
        if (m_DB == null) 
            return false;

        // Names and types are paired by index, so lists of different lengths stop creation with
        // false.
        if (newScehma.ListFieldName.Count != newScehma.ListFieldType.Count) 
            return false;


        bool bFlag = false;
        // With fields a and b this builds "CREATE TABLE IF NOT EXISTS T (id INTEGER PRIMARY KEY,a
        // <typeA>, b <typeB>);". An existing table of that name is left as it is, even if its
        // columns differ.
        string szSqlQuery = string.Format("CREATE TABLE IF NOT EXISTS {0} (id INTEGER PRIMARY KEY,", newScehma.TableName);    

        for (int ix = 0; ix < newScehma.ListFieldName.Count; ++ix) 
        {
            szSqlQuery = szSqlQuery + newScehma.ListFieldName[ix] + " " + newScehma.ListFieldType[ix];
            if (ix + 1 < newScehma.ListFieldName.Count)
                szSqlQuery = szSqlQuery  + ", ";
        }

        szSqlQuery = szSqlQuery + ");";
        SQLiteQuery qr = new SQLiteQuery(m_DB, szSqlQuery);
        bFlag = qr.Step();

        qr.Release();
        qr = null;

        return bFlag;
    }

    // 스키마 확인..
    private bool FindFromSchema(string strName, out SQLScehma pData) 
    {
        if (m_dicScehma.TryGetValue(strName, out pData))
            return true;

        return false;
    }

    // 끝..
    public void ReadEnd(SQLiteQuery qr) 
    {
        if (qr != null) 
            qr.Release();
        // This only clears the local parameter; the caller's variable still refers to the released
        // query.
        qr = null;
    }

    // 시작..
    public SQLiteQuery ReadStart(IDBOprator x, int nKeyValue = -1, string strFieldName = "id") 
    {
        SQLScehma pSchema = null;
        if (!FindFromSchema(x.GetTableName(), out pSchema))
            return null;

        SQLiteQuery qr = null;
        String szSqlQuery = null;

        // A positive key adds "WHERE strFieldName=key", while zero or the default -1 selects every
        // row. Columns come in schema order without id; for example, key 5 on fields a,b gives
        // "SELECT a,b FROM T WHERE id=5".
        if (nKeyValue > 0) 
        {
            szSqlQuery = "SELECT ";
            for (int ix = 0; ix < pSchema.ListFieldName.Count; ++ix) 
            {
                szSqlQuery = szSqlQuery + pSchema.ListFieldName[ix];
                if (ix + 1 < pSchema.ListFieldName.Count)
                    szSqlQuery = szSqlQuery  + ",";
            }

            szSqlQuery = szSqlQuery + string.Format(" FROM {0} WHERE {1}={2}", x.GetTableName(), strFieldName, nKeyValue);
        } 
        else 
        {
            szSqlQuery = "SELECT ";
            for (int  ix = 0; ix < pSchema.ListFieldName.Count; ++ix) 
            {
                szSqlQuery = szSqlQuery + pSchema.ListFieldName[ix];
                if (ix + 1 < pSchema.ListFieldName.Count)
                    szSqlQuery = szSqlQuery  + ",";
            }

            szSqlQuery = szSqlQuery + string.Format(" FROM {0}", x.GetTableName());
        }

        // The query is returned before any Step. The operators' ReadData methods step it, and
        // ReadEnd releases it.
        qr = new SQLiteQuery(m_DB, szSqlQuery);

        return qr;
    }

    // 수행
    public bool ExecuteQuery(String strQuery, byte[] arrValue)
    {
        SQLiteQuery qr = new SQLiteQuery(m_DB, strQuery);
        // The byte array is bound as the query's first parameter.
        qr.Bind(arrValue);
        bool bFlag = qr.Step();
        qr.Release();
        qr = null;

        return bFlag;
    }
	
    // 수정(add 또함)
    public bool UpdateData(IDBOprator x, int nKeyValue = 1) 
    {
        SQLScehma pSchema = null;
        if (!FindFromSchema(x.GetTableName(), out pSchema))
            return false;

        SQLiteQuery qr = null;
        string szSqlQuery = null;

        // Works as an upsert on id: an existing row is updated, otherwise a row with that id is
        // inserted. For fields a,b this gives "UPDATE T SET a=?,b=? WHERE id=?" or "INSERT INTO T
        // (a,b ,  id) VALUES (?,? , ?)". Both end with the id placeholder, which is why operators
        // bind nKeyValue last.
        if (IsExistRows(x.GetTableName(), "id = " + nKeyValue)) 
        {
            szSqlQuery = string.Format("UPDATE {0} SET ", x.GetTableName());
            for (int ix = 0; ix < pSchema.ListFieldName.Count; ++ix) 
            {
                szSqlQuery = szSqlQuery + pSchema.ListFieldName[ix] + "=?";
                if (ix + 1 < pSchema.ListFieldName.Count)
                    szSqlQuery = szSqlQuery  + ",";
            }

            szSqlQuery = szSqlQuery + " WHERE id=?";

            qr = new SQLiteQuery(m_DB, szSqlQuery);			
            // The result comes from the operator's UpdateData; the Step result is not checked.
            bool bFlag = x.UpdateData(qr, nKeyValue);
            qr.Step();
            qr.Release();
            qr = null;
            return bFlag;
        }

        szSqlQuery = string.Format("INSERT INTO {0} (", x.GetTableName());
        for (int ix = 0; ix < pSchema.ListFieldName.Count; ++ix) 
        {
            szSqlQuery = szSqlQuery + pSchema.ListFieldName[ix];
            if (ix + 1 < pSchema.ListFieldName.Count)
                szSqlQuery = szSqlQuery  + ",";
        }

        if (pSchema.ListFieldName.Count > 0)
            szSqlQuery = szSqlQuery  + " , ";

        szSqlQuery = szSqlQuery  + " id) VALUES (";

        for (int ix = 0; ix < pSchema.ListFieldName.Count; ++ix) 
        {
            szSqlQuery = szSqlQuery + "?";
            if (ix + 1 < pSchema.ListFieldName.Count)
                szSqlQuery = szSqlQuery  + ",";
        }

        if (pSchema.ListFieldName.Count > 0)
            szSqlQuery = szSqlQuery + " , ";

        szSqlQuery = szSqlQuery + "?)";

        qr = new SQLiteQuery(m_DB, szSqlQuery);
        bool bSuccess = x.UpdateData(qr, nKeyValue);
        qr.Step();
        qr.Release();

        qr = null;

        return bSuccess;
    }

    // 삭제
    public bool DeleteData(IDBOprator x) {
        SQLScehma pSchema = null;
        if (!FindFromSchema(x.GetTableName(), out pSchema)) 
        {
            // An unregistered table has its schema registered here first so that the DROP has a
            // table name. InitialzeData can later recreate the table from that entry.
            x.InitializeData(out pSchema);
            m_dicScehma.Add(x.GetTableName(), pSchema);
        }

        return DeleteDBTable(pSchema);
    }

    // 사전 준비 작업.. 데이타 등록하기..
    public bool InitialzeData(IDBOprator x) 
    {
        SQLScehma pSchema = null;
        // The first schema registered for a table name is kept. A changed schema from the same
        // operator is ignored until Initialize clears the dictionary.
        if (!FindFromSchema(x.GetTableName(), out pSchema)) 
        {
            x.InitializeData(out pSchema);
            m_dicScehma.Add(x.GetTableName(), pSchema);
        }

        return CreateDBTable(pSchema);
    }
}
