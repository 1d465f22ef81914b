using UnityEngine;
using System.Collections.Generic;

/// ***********************************************
///
/// FILE NAME   : Table_Data.cs
///
/// <summary>
/// Game tables read from the text assets in Resources/Table
/// </summary>
///
/// ************************************************
public class Table_Data
{
    #region Variables
    /// <summary> Sword level table: Level, Attack, Stamina, CriticalDmg, CriticalRate </summary>
    public static List<string[]> m_lstSWORD_LEVEL = Req_Load_Table( "Table/SWORD_LEVEL" );
    /// <summary> Jewel damage table: Level, Damage </summary>
    public static List<string[]> m_lstJEWEL_Damage = Req_Load_Table( "Table/JEWEL_Damage" );
    /// <summary> Monster table: ID, Name </summary>
    public static List<string[]> m_lstMonster = Req_Load_Table( "Table/Monster" );
    #endregion
    #region Property
    /// <summary>
    /// Request a table's rows: the header line is skipped, one row a line, columns split by ','
    /// </summary>
    public static List<string[]> Req_Load_Table( string strPath )
    {
        List<string[]> lstRow = new List<string[]>();
        string[] arrLine = Resources.Load<TextAsset>( strPath ).text.Split( '\n' );
        for( int iIndex = 1; iIndex < arrLine.Length; iIndex++ )
        {
            string strLine = arrLine[ iIndex ].Trim();
            if( strLine.Length > 0 ) lstRow.Add( strLine.Split( ',' ) );
        }
        return lstRow;
    }
    #endregion
}
