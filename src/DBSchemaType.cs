using UnityEngine;

/// <summary>
/// Column type codes for SQLScehma.SQLBuildScehma; the values are the codes GetFieldType maps.
/// </summary>
public enum DBSchemaType
{
	TYPE_INT	= 1,
	TYPE_REAL	= 2,
	TYPE_TEXT	= 3,
	TYPE_BLOB	= 4,
}
