/*
 * Collects a table schema as two parallel lists of field names and SQL type names, which
 * SQLBuildScehma appends together.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SQLScehma
{
    public String TableName;
    public List<string> ListFieldType = new List<string>();
    public List<string> ListFieldName = new List<string>();

    public void SQLBuildScehma(String strFieldName, byte btFiledType)
    {
        ListFieldName.Add(strFieldName);
        ListFieldType.Add(GetFieldType(btFiledType));
    }

    /// <summary>
    /// Codes 1 to 4 map to INTEGER, REAL, TEXT and BLOB; any other code gives "none".
    /// </summary>
    String GetFieldType(byte btFiledType)
    {
        switch (btFiledType)
        { 
            case 1:  return "INTEGER";
            case 2:  return "REAL";
            case 4:  return "BLOB";  
            case 3:  return "TEXT";
        }

        return "none";
    }
}
